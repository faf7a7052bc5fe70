// The console start: plays the part of Unity's player (scenes, keyboard, mouse and clock) for the scripts in src/.
using System;
using System.Globalization;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Program
{
    /// <summary>
    /// Scene index 0 is Login and 1 is World, so Load(0) here and the logout button's
    /// loadSceneFader(0) both open the login scene; the Player entry is the factory that
    /// PhotonNetwork.Instantiate calls by that name.
    /// </summary>
    static Program()
    {
        SceneManager.scenes = new Action[] { Scenes.Login, Scenes.World };
        PhotonNetwork.prefabs["Player"] = Scenes.Player;
    }

    public static void Main()
    {
        // Application.Quit raises quitting, which ends the process; otherwise Main ends when
        // standard input runs out.
        Application.quitting += () => Environment.Exit(0);
        Load(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        // One frame runs so that the new scene's scripts get Awake and Start before the next
        // command is read.
        Engine.Frame();
    }

    /// <summary>
    /// The first word picks the command, and a blank line gives null and does nothing; any
    /// exception, such as an unknown key name or a missing word, prints its message and releases
    /// held keys.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "hold":
                    Input.keysHeld.Add(Enum.Parse<KeyCode>(words[1]));
                    // For example, "hold UpArrow 1.5" keeps UpArrow held for about 45 frames of
                    // 1/30 s, then lets go.
                    Wait(words[2]);
                    Input.keysHeld.Clear();
                    break;
                case "click":
                    Input.mouseDown = true;
                    Engine.Frame();
                    break;
                case "press":
                    GameObject.Find(words[1]).GetComponent<Button>().onClick.Invoke();
                    Engine.Frame();
                    break;
                case "type":
                    InputField field = GameObject.Find(words[1]).GetComponent<InputField>();
                    field.Select();
                    // Words after the field name are joined with single spaces, so "type Name a
                    // b" sets "a b".
                    field.text = string.Join(" ", words.Skip(2));
                    Engine.Frame();
                    break;
                case "wait":
                    Wait(words[1]);
                    break;
                case "remote":
                    PhotonNetwork.JoinRemotePlayer(words[1]);
                    Engine.Frame();
                    break;
                case "show":
                    Show(words.Length > 1 ? words[1] : null);
                    break;
                default:
                    Input.keysDown.AddRange(words.Select(Enum.Parse<KeyCode>));
                    Engine.Frame();
                    break;
            }
        }
        catch (Exception e)
        {
            Input.keysHeld.Clear();
            Console.WriteLine(e.Message);
        }
    }

    static void Wait(string seconds)
    {
        // Invariant culture makes "0.5" parse as half a second in any locale; zero or negative
        // seconds run no frame.
        for (float end = Time.time + float.Parse(seconds, CultureInfo.InvariantCulture); Time.time < end;)
        {
            Engine.Frame();
        }
    }

    static void Show(string name)
    {
        // The list is copied first; each line holds name, position and rotation, then whatever
        // Value gives for each component, with nulls dropped.
        foreach (GameObject shown in Engine.objects.Where(o => o.activeInHierarchy && (name == null || o.name == name)).ToList())
        {
            Console.WriteLine(string.Join(" ", new object[] { shown.name, shown.transform.position, shown.transform.rotation }
                .Concat(shown.components.Select(Value)).Where(s => s != null)));
        }
    }

    /// <summary>
    /// Components with no case here give null and are not printed; for example, a Slider at 0.5
    /// prints "value 0.50".
    /// </summary>
    static object Value(Component component)
    {
        switch (component)
        {
            case Text text: return "\"" + text.text + "\"";
            case InputField field: return "\"" + field.text + "\"";
            case Slider slider: return "value " + slider.value.ToString("F2", CultureInfo.InvariantCulture);
            case Image image: return "alpha " + image.color.a.ToString("F2", CultureInfo.InvariantCulture);
            case SpriteRenderer sprite: return sprite.enabled ? "shown" : "hidden";
            case VideoPlayer video: return video.url + (video.isPlaying ? " playing " + video.time.ToString("F1", CultureInfo.InvariantCulture) : "");
            case Animator animator: return "speed " + animator.speed.ToString("F2", CultureInfo.InvariantCulture) + string.Concat(animator.parameters.Select(p => " " + p.Key + "=" + p.Value));
            default: return null;
        }
    }
}
