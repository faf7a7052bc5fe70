/*
 * Loads the world scene, build index 1, and drives it with Program.Run text commands: waits, key
 * holds and presses, clicks, button presses and remote joins. It then checks which named objects
 * GameObject.Find sees, their positions, and state read from GameManager. The constructor clears
 * PhotonNetwork's private room list and current room through reflection, so every test starts with
 * no rooms. World lets 0.1 seconds pass after loading so setup has run. FillGauge puts the local
 * player one unit along negative z from a big baby and waits for its gauge to fill.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class WorldTests
{
    public WorldTests()
    {
        ((IList)typeof(PhotonNetwork).GetField("rooms", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        typeof(PhotonNetwork).GetField("room", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    static string Position(string name)
    {
        return GameObject.Find(name).transform.position.ToString();
    }

    static GameManager World()
    {
        Program.Load(1);
        Run("wait 0.1");
        return GameManager.GetInstance();
    }

    static void FillGauge(GameManager game, int bigBaby)
    {
        game.localPlayer.transform.position = game.bigbabies[bigBaby].transform.position - Vector3.forward;
        Run("wait 10.2");
    }

    [Fact]
    public void PlayerSpawnsAtTheFirstFreePointAndTheCameraFollows()
    {
        // Bob is in the room before the world loads, so Spawn0 and Spawn1 are both taken once the
        // local player spawns at (-24, 0, 0).
        PhotonNetwork.JoinRemotePlayer("Bob");
        World();
        Assert.Equal("(-24.0, 0.0, 0.0)", Position("Player"));
        Assert.False(Shown("Spawn0") || Shown("Spawn1"));
        Assert.Equal(Position("KeyboardSpot1"), Position("Keyboard"));
        Assert.Equal(Position("PlayerCameraRoot"), Position("Main Camera"));
        // Alpha below 1 shows the fade-in has begun.
        Assert.True(GameObject.Find("Fader").GetComponent<Image>().color.a < 1);
        // A third player takes Spawn2, so Spawn3 stays shown as the next free point.
        Run("remote Cy");
        Assert.False(Shown("Spawn2"));
        Assert.True(Shown("Spawn3"));
    }

    [Fact]
    public void WalkingToABigBabyFillsItsGaugeByQuarters()
    {
        World();
        Run("hold UpArrow 3.5");
        Assert.Equal("Big Baby A", GameObject.Find("BbName").GetComponent<Text>().text);
        // The first gauge point lights after 1 second and each further one after 2.5 more, so all
        // five are lit 1 + 4 × 2.5 = 11 seconds after the walk.
        for (int lit = 1; lit <= 5; lit++)
        {
            Run(lit == 1 ? "wait 1" : "wait 2.5");
            Assert.Equal(lit, Enumerable.Range(1, 5).Count(i => Shown("GP" + i)));
        }
        Assert.Equal("Click", GameObject.Find("BbName").GetComponent<Text>().text);
        Assert.Equal(0, GameObject.Find("BigBaby0").GetComponent<Animator>().speed);
        Assert.True(Shown("ClueButton0"));
        // Walking away for a second hides both the gauge and the big baby's name.
        Run("hold DownArrow 1");
        Assert.False(Shown("Gauge") || Shown("BbName"));
    }

    [Fact]
    public void ClickingAFullBigBabyCollectsItsClue()
    {
        GameManager game = World();
        FillGauge(game, 0);
        Run("click", "wait 0.2");
        Assert.True(GameObject.Find("Video0").GetComponent<VideoPlayer>().isPlaying);
        Assert.Equal("collected", GameObject.Find("BbName").GetComponent<Text>().text);
        // Closing the clue and clicking again does not reopen it, because the gauge was already
        // collected.
        Run("press Close0", "click", "wait 0.2");
        Assert.False(Shown("Clue0") || game.isClueShow);
        // The inventory entry and marker A appear only after several more seconds.
        Run("wait 7");
        Assert.True(game.cluesInInventory[0].activeSelf);
        Assert.True(GameObject.Find("Marker_A").GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void OtherCluesShowAfterTheTransition()
    {
        GameManager game = World();
        FillGauge(game, 1);
        // Unlike clue 0, whose video plays within 0.2 seconds, clue 1 first shows a transition: at
        // 5.5 seconds the clue is still hidden and its video plays by 6.5.
        Run("click", "wait 5.5");
        Assert.True(Shown("Transition"));
        Assert.False(Shown("Clue1"));
        Run("wait 1");
        Assert.True(GameObject.Find("Video1").GetComponent<VideoPlayer>().isPlaying);
    }

    [Theory]
    [InlineData(8, "AntiPosition")]
    [InlineData(9, "PaperPosition")]
    public void PaperAndAntiserumCluesMoveTheCameraToTheirView(int bigBaby, string view)
    {
        GameManager game = World();
        FillGauge(game, bigBaby);
        Transform root = game.localPlayer.transform.GetChild(0);
        Vector3 target = GameObject.Find(view).transform.position;
        float before = Vector3.Distance(root.position, target);
        Run("click", "wait 1");
        Assert.True(Shown("Clue" + bigBaby));
        Assert.False(root.GetComponent<Wave>().enabled);
        Assert.True(Vector3.Distance(root.position, target) < before - 5);
        Run("press Close" + bigBaby);
        Assert.True(root.GetComponent<Wave>().enabled);
    }

    [Fact]
    public void TheLastClueAppearsAfterTenAndItsVideoEndsTheGame()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        GameManager game = World();
        // The private isClueDone array is edited directly. Marking only index 9 leaves BigBaby10
        // hidden, while marking all of them lights the last clue indicator.
        bool[] done = (bool[])typeof(GameManager).GetField("isClueDone", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        done[9] = true;
        Run("wait 0.1");
        Assert.False(Shown("BigBaby10"));
        System.Array.Fill(done, true);
        Run("wait 0.1");
        Assert.True(GameObject.Find("LastClueIndicator").GetComponent<SpriteRenderer>().enabled);
        FillGauge(game, 10);
        // Video 10 is playing at 6.2 seconds, and Application.quitting fires only within the next
        // 10 seconds, once the video has run.
        Run("click", "wait 6.2");
        Assert.True(GameObject.Find("Video10").GetComponent<VideoPlayer>().isPlaying);
        Assert.False(quit);
        Run("wait 10");
        Assert.True(quit);
    }

    [Fact]
    public void MinimapMarkersShowWhenPingedPassedOrFound()
    {
        GameManager game = World();
        SpriteRenderer marker = GameObject.Find("Marker_R").GetComponent<SpriteRenderer>();
        Assert.False(marker.enabled);
        // A ping with R shows the marker enlarged, and after 2.1 seconds it hides with its scale
        // back to 1, compared to two decimal places.
        Run("R");
        Assert.True(marker.enabled);
        Assert.True(marker.transform.localScale.x > 1);
        Run("wait 2.1");
        Assert.False(marker.enabled);
        Assert.Equal(1f, marker.transform.localScale.x, 2);
        // Standing at (-24, 0, 6) shows the marker, and going back to the origin hides it again
        // after 2.1 seconds.
        game.localPlayer.transform.position = new Vector3(-24, 0, 6);
        Run("wait 0.1");
        Assert.True(marker.enabled);
        game.localPlayer.transform.position = Vector3.zero;
        Run("wait 2.1");
        Assert.False(marker.enabled);
        // After big baby 1 is marked done, the marker shows again with no ping or nearby player.
        game.bigbabies[1].isClueDone = true;
        Run("wait 3");
        Assert.True(marker.enabled);
        Run("D");
        Assert.True(GameObject.Find("Marker_D").GetComponent<SpriteRenderer>().enabled);
    }

    /// <summary>
    /// Runs up to 20 frames and reports whether the key's object is shown in any of them, so a
    /// blinking highlight is caught in one of its visible frames.
    /// </summary>
    static bool Blinks(string key)
    {
        for (int i = 0; i < 20; i++)
        {
            Engine.Frame();
            if (Shown(key))
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void KeyboardTutorialTakesItsKeysInOrder()
    {
        World();
        string[] keys = { "UpArrow", "DownArrow", "LeftArrow", "RightArrow", "A", "C", "D", "E", "G", "I", "L", "M", "R", "T", "Z", "Space" };
        for (int i = 0; i < keys.Length; i++)
        {
            // Pressing the following key first must not advance the tutorial: key i still blinks.
            // For the last key, (15 + 1) % 16 = 0 presses UpArrow again. Only the expected key
            // stops the blink.
            Run(keys[(i + 1) % keys.Length]);
            Assert.True(Blinks(keys[i].Replace("Arrow", "")));
            Run(keys[i]);
            Assert.False(Blinks(keys[i].Replace("Arrow", "")));
        }
        // Once all 16 keys are taken, TEXT blinks and Q closes the keyboard.
        Assert.True(Blinks("TEXT"));
        Run("Q");
        Assert.False(Shown("Keyboard"));
    }

    [Fact]
    public void OpenInventoryKeepsClicksFromCollecting()
    {
        GameManager game = World();
        FillGauge(game, 2);
        // Space opens the inventory before the click, so the full gauge is not collected and Clue2
        // stays hidden.
        Run("Space", "click", "wait 0.2");
        Assert.True(Shown("Inventory"));
        Assert.False(Shown("Clue2"));
        Run("Space");
        Assert.False(Shown("Inventory"));
    }

    [Fact]
    public void ObserverKeysTurnItOnlineAndOffline()
    {
        World();
        // Alpha9 turns the observer online and Alpha0 turns it offline. Each is checked on the
        // body objects and on an observer animator's isOnline parameter.
        Run("Alpha9");
        Assert.True(Shown("BodyOnline") && !Shown("BodyOffline"));
        Assert.Equal(true, GameObject.Find("ObserverMe").GetComponent<Animator>().parameters["isOnline"]);
        Run("Alpha0");
        Assert.True(!Shown("BodyOnline") && Shown("BodyOffline"));
        Assert.Equal(false, GameObject.Find("ObserverU").GetComponent<Animator>().parameters["isOnline"]);
    }

    [Fact]
    public void NameTagsFaceTheCamera()
    {
        GameManager game = World();
        // Turning the player 45 degrees makes the camera rotation differ from identity, so an
        // equal name tag rotation shows that the tag follows the camera.
        game.localPlayer.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 1), Vector3.up);
        Run("wait 0.1");
        Assert.Equal(Camera.main.transform.rotation.ToString(), GameObject.Find("NameTag").transform.rotation.ToString());
        Assert.NotEqual(Quaternion.identity.ToString(), Camera.main.transform.rotation.ToString());
    }

    [Fact]
    public void AlertAndNoticeCloseWithTheirButtons()
    {
        World();
        Run("press AlertOK", "press NoticeOK");
        Assert.False(Shown("Alert") || Shown("Notice"));
    }

    [Fact]
    public void LogoutLeavesTheRoomAndReturnsToLogin()
    {
        World();
        // Logout disconnects and empties the player list at once. The fader passes alpha 0.4
        // within 0.5 seconds, and by 1.1 seconds the login scene is back.
        Run("press Logout");
        Assert.False(PhotonNetwork.IsConnected);
        Assert.Empty(PhotonNetwork.PlayerList);
        Run("wait 0.5");
        Assert.True(GameObject.Find("Fader").GetComponent<Image>().color.a > 0.4f);
        Run("wait 0.6");
        Assert.True(Shown("LoginManager"));
    }
}
