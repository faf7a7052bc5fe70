// Stand-in for the Unity engine's frame loop, clock, input, physics triggers and the small engine classes the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static List<Routine> routines = new List<Routine>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeTime;
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            // Only Awake, Start, Update and the two trigger messages are sent; Unity also sends
            // OnEnable, LateUpdate and others.
            foreach (MonoBehaviour script in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.awoken && !s.started && s.isActiveAndEnabled))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && s.isActiveAndEnabled))
            {
                Send(script, "Update");
            }
            Triggers();
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (Time.frameCount > routine.frame && Time.time >= routine.resumeTime && !Step(routine))
                {
                    routines.Remove(routine);
                }
            }
            foreach (GameObject gone in destroyed)
            {
                gone.SetActive(false);
                Remove(gone);
            }
            destroyed.Clear();
            Input.keysDown.Clear();
            Input.mouseDown = false;
            Time.frameCount++;
            if (SceneManagement.SceneManager.pending >= 0)
            {
                SceneManagement.SceneManager.LoadScene(SceneManagement.SceneManager.pending);
            }
        }

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
        }

        private static void Remove(GameObject gone)
        {
            objects.Remove(gone);
            foreach (Transform child in gone.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        private static void Triggers()
        {
            // Every collider is treated as a sphere, and any overlapping pair gets OnTriggerStay
            // with no Rigidbody needed and no OnTriggerEnter, unlike Unity.
            List<Collider> colliders = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Vector3.Distance(colliders[i].transform.position, colliders[j].transform.position) <= colliders[i].radius + colliders[j].radius)
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                Send(a.gameObject, "OnTriggerStay", b);
                Send(b.gameObject, "OnTriggerStay", a);
            }
            foreach ((Collider a, Collider b) in touching.Except(now))
            {
                Send(a.gameObject, "OnTriggerExit", b);
                Send(b.gameObject, "OnTriggerExit", a);
            }
            touching = now;
        }

        private static void Send(GameObject target, string message, Collider other)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, other);
            }
        }

        private static void Send(MonoBehaviour script, string message, params object[] args)
        {
            try
            {
                script.GetType().GetMethod(message, flags)?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Step(routine))
            {
                routines.Add(routine);
            }
        }

        private static bool Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            routine.frame = Time.frameCount;
            // Any yield other than WaitForSeconds, WaitForEndOfFrame included, resumes in the next
            // frame; Unity resumes WaitForEndOfFrame later in the same frame.
            routine.resumeTime = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step here; Unity's deltaTime changes from frame to frame.
        /// </summary>
        public const float deltaTime = 1f / 30;
        public static float time;
        public static int frameCount;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public enum KeyCode
    {
        Tab = 9, Return = 13, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        public static List<KeyCode> keysDown = new List<KeyCode>();
        public static List<KeyCode> keysHeld = new List<KeyCode>();
        public static bool mouseDown;

        public static string inputString
        {
            // Gives only letters, digits and space, with letters in lower case since A maps to 97;
            // Unity's inputString also carries backspace and return.
            get { return string.Concat(keysDown.Where(k => k == KeyCode.Space || (k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9) || (k >= KeyCode.A && k <= KeyCode.Z)).Select(k => (char)k)); }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return keysDown.Contains(key) || keysHeld.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 ever reports a press here, unlike Unity, where buttons 1 and 2 can
            // also report one.
            return button == 0 && mouseDown;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static string streamingAssetsPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets"); } }

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Mathf
    {
        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.isActiveAndEnabled); }
        }
    }

    public class Collider : Component
    {
        /// <summary>
        /// Every collider has a radius here; in Unity, radius belongs to SphereCollider and
        /// CapsuleCollider, not Collider.
        /// </summary>
        public float radius = 0.5f;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
    }

    public class SpriteRenderer : Behaviour
    {
    }

    public class RenderTexture : Object
    {
        public void Release()
        {
        }
    }
}
