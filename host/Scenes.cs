// The start's scenes: what Unity's scene files would hold, wired as the editor would wire them, and the Player prefab.
using System.Linq;
using System.Reflection;
using Cinemachine;
using Photon.Pun;
using StarterAssets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Scenes
{
    /// <summary>
    /// One letter per big baby, index 0 to 10: it names the big baby, its marker and the
    /// GameManager field cluesID_ it fills, e.g. index 0 gives "Big Baby A", "Marker_A" and
    /// cluesID_A.
    /// </summary>
    const string letters = "ARTILZMEFCD";

    /// <summary>
    /// The parent is set before localPosition, so the position is taken relative to the parent when
    /// there is one.
    /// </summary>
    static GameObject Obj(string name, Vector3 position = default, GameObject parent = null, bool active = true)
    {
        GameObject created = new GameObject(name);
        if (parent != null)
        {
            created.transform.SetParent(parent.transform);
        }
        created.transform.localPosition = position;
        created.SetActive(active);
        return created;
    }

    static Fader NewFader(bool fadeIn)
    {
        GameObject fader = Obj("Fader");
        fader.AddComponent<Image>();
        Fader component = fader.AddComponent<Fader>();
        component.isAutoFadeIn = fadeIn;
        return component;
    }

    /// <summary>
    /// Each marker tracks its big baby's object and carries a SpriteRenderer, which Show prints as
    /// shown or hidden, and a collider of the default radius.
    /// </summary>
    static MinimapFollower NewMarker(string name, BigBabyManager target, bool active)
    {
        MinimapFollower marker = Obj(name, default, null, active).AddComponent<MinimapFollower>();
        marker.target = target.gameObject;
        marker.gameObject.AddComponent<SpriteRenderer>();
        marker.gameObject.AddComponent<Collider>();
        return marker;
    }

    /// <summary>
    /// The Name, Email and Code objects are what the "type" command finds by name, and Confirm and
    /// Secret are what "press" finds.
    /// </summary>
    public static void Login()
    {
        LoginManager login = Obj("LoginManager").AddComponent<LoginManager>();
        login.name_InputField = Obj("Name").AddComponent<InputField>();
        login.email_InputField = Obj("Email").AddComponent<InputField>();
        login.code_InputField = Obj("Code").AddComponent<InputField>();
        login.confirm_Button = Obj("Confirm").AddComponent<Button>();
        login.secret_Button = Obj("Secret").AddComponent<Button>();
        login.fader = NewFader(false);
        login.sceneloader = Obj("SceneLoader").AddComponent<SceneLoader>();
    }

    public static void World()
    {
        Obj("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        CinemachineVirtualCamera cam = Obj("VirtualCamera").AddComponent<CinemachineVirtualCamera>();
        Fader fader = NewFader(true);
        SceneLoader loader = Obj("SceneLoader").AddComponent<SceneLoader>();
        NetworkManager network = Obj("NetworkManager").AddComponent<NetworkManager>();
        // Spawn points sit 6 apart on x, from -30 (i = 0) to 30 (i = 10); keyboard spots share
        // those x values at y 1, z 3.
        network.Spawn = Enumerable.Range(0, 11).Select(i => Obj("Spawn" + i, new Vector3(i * 6 - 30, 0, 0))).ToArray();
        network.Spawn_Keyboard = Enumerable.Range(0, 11).Select(i => Obj("KeyboardSpot" + i, new Vector3(i * 6 - 30, 1, 3))).ToArray();
        ClueKeyboard keyboard = Obj("Keyboard").AddComponent<ClueKeyboard>();
        // Each public GameObject field declared on ClueKeyboard gets an inactive child named after
        // it, with leading k letters trimmed, so a field kQ would hold an object named Q.
        foreach (FieldInfo key in typeof(ClueKeyboard).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(GameObject)))
        {
            key.SetValue(keyboard, Obj(key.Name.TrimStart('k'), default, keyboard.gameObject, false));
        }
        network.keyboard = keyboard.gameObject;

        GameManager game = Obj("GameManager").AddComponent<GameManager>();
        game.cam = cam;
        game.bbGauge = Obj("Gauge", default, null, false);
        game.bbGauge.AddComponent<Slider>();
        GaugePoint points = game.bbGauge.AddComponent<GaugePoint>();
        for (int i = 1; i <= 5; i++)
        {
            // Fills fields gp01 to gp05 with inactive children GP1 to GP5; a missing field makes
            // GetField return null and SetValue throw.
            typeof(GaugePoint).GetField("gp0" + i).SetValue(points, Obj("GP" + i, default, game.bbGauge, false));
        }
        game.bbName = Obj("BbName", default, null, false);
        game.bbName.AddComponent<Text>();
        GameObject inventory = Obj("Inventory", default, null, false);
        game.gameObject.AddComponent<InventoryToggle>().inven = inventory;
        game.bigbabies = new BigBabyManager[11];
        game.cluesInInventory = new GameObject[11];
        game.clues = new GameObject[11];
        for (int i = 0; i < 11; i++)
        {
            // Big babies stand 6 apart at z 15; only index 10 starts inactive, and it is the one
            // that lastClue and the last clue indicator point at.
            BigBabyManager bigBaby = Obj("BigBaby" + i, new Vector3(i * 6 - 30, 0, 15), null, i < 10).AddComponent<BigBabyManager>();
            bigBaby.bbName = "Big Baby " + letters[i];
            bigBaby.bbNumber = i;
            bigBaby.gameObject.AddComponent<Animator>();
            bigBaby.gameObject.AddComponent<AnimationSpeed>();
            // With the player's default radius of 0.5, the engine's sphere test makes them touch
            // when their centres are at most 2 units apart.
            bigBaby.gameObject.AddComponent<Collider>().radius = 1.5f;
            bigBaby.clueButton = Obj("ClueButton" + i, default, bigBaby.gameObject, false);
            Obj("NameTag", new Vector3(0, 2.5f, 0), bigBaby.gameObject).AddComponent<BillboardName>();
            game.bigbabies[i] = bigBaby;
            game.cluesInInventory[i] = Obj("InventoryClue" + i, default, inventory, false);
            typeof(GameManager).GetField("cluesID_" + letters[i]).SetValue(game, NewMarker("Marker_" + letters[i], bigBaby, true));

            GameObject clue = Obj("Clue" + i, default, null, false);
            GameObject video = Obj("Video" + i, default, clue);
            video.AddComponent<VideoPlayer>().length = 10;
            video.AddComponent<VideoForWebGL>().videoFileName = "clue" + i + ".mp4";
            Button close = Obj("Close" + i, default, clue).AddComponent<Button>();
            // Listeners run in the order added, so ClueClose runs before the clue window is
            // hidden.
            close.onClick.AddListener(game.ClueClose);
            close.onClick.AddListener(() => clue.SetActive(false));
            game.clues[i] = clue;
        }
        game.lastClue = game.bigbabies[10].gameObject;
        // GetChild(0) is Video10, the first child made under clue 10.
        game.lastClueVideo = game.clues[10].transform.GetChild(0).gameObject;
        MinimapFollower lastIndicator = NewMarker("LastClueIndicator", game.bigbabies[10], false);
        lastIndicator.isLast = true;
        game.lastClueIndicator = lastIndicator.gameObject;
        game.transitionSequenceImage = Obj("Transition", default, null, false);
        game.videoTrasitionRT = new RenderTexture();
        game.videoClueRT = new RenderTexture();
        game.paperPosition = Obj("PaperPosition", new Vector3(0, 1, 25));
        // PaperPosition at z 25 faces toward +z, tilted down 45 degrees; AntiPosition below
        // mirrors it at z -25, facing -z.
        game.paperPosition.transform.rotation = Quaternion.LookRotation(new Vector3(0, -1, 1), Vector3.up);
        game.antiPosition = Obj("AntiPosition", new Vector3(0, 1, -25));
        game.antiPosition.transform.rotation = Quaternion.LookRotation(new Vector3(0, -1, -1), Vector3.up);
        // The private isClueDone gets 10 entries, for indices 0 to 9, while the big baby and clue
        // arrays have 11.
        typeof(GameManager).GetField("isClueDone", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, new bool[10]);

        ObserverManager observer = Obj("Observer").AddComponent<ObserverManager>();
        observer.bodyOnline = Obj("BodyOnline", default, observer.gameObject, false);
        observer.bodyOffline = Obj("BodyOffline", default, observer.gameObject);
        observer.ani_u = Obj("ObserverU", default, observer.gameObject).AddComponent<Animator>();
        observer.ani_me = Obj("ObserverMe", default, observer.gameObject).AddComponent<Animator>();

        DestroyAlert alert = Obj("Alert").AddComponent<DestroyAlert>();
        Obj("AlertOK", default, alert.gameObject).AddComponent<Button>().onClick.AddListener(alert.alretClose);
        DestroyThis notice = Obj("Notice").AddComponent<DestroyThis>();
        Obj("NoticeOK", default, notice.gameObject).AddComponent<Button>().onClick.AddListener(notice.selfDestory);
        // Logout listeners run in order: leave through NetworkManager.LogOut, fade out, then load
        // scene 0, the login scene.
        Button logout = Obj("Logout").AddComponent<Button>();
        logout.onClick.AddListener(network.LogOut);
        logout.onClick.AddListener(() => fader.FadeOut(1));
        logout.onClick.AddListener(() => loader.loadSceneFader(0));
    }

    /// <summary>
    /// Called by PhotonNetwork.Instantiate for each new player, so each call builds a fresh object
    /// tree.
    /// </summary>
    public static GameObject Player()
    {
        GameObject player = Obj("Player");
        player.AddComponent<PhotonView>();
        player.AddComponent<FirstPersonController>();
        player.AddComponent<Collider>();
        // The camera root sits 1.4 units up, and Wave bobs it about that point.
        Obj("PlayerCameraRoot", new Vector3(0, 1.4f, 0), player).AddComponent<Wave>();
        GameObject rader = Obj("Rader", default, player);
        rader.tag = "rader";
        // The rader's radius of 10 reaches colliders up to 10 plus their own radius away; its
        // trigger messages go to scripts on the rader object, not to the player's
        // FirstPersonController.
        rader.AddComponent<Collider>().radius = 10;
        return player;
    }
}
