/*
 * Builds the menu and level scenes as plain object graphs and fills in the fields the scripts
 * read. Make creates a named, tagged and parented GameObject and sets it active or inactive. With
 * adds one component to such an object, and Point and At place objects on the ground plane at
 * height zero. Every object is known to the engine once it is constructed, but its behaviours get
 * Awake and Start only on the next frame, so all fields are set before the host runs any frames.
 */
using BehaviorDesigner.Runtime;
using CinemaDirector;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Builds the game's scenes in code as the scene files would hold them: the objects the scripts
/// use, with the fields the Inspector would set. Unity's part is then done by running frames.
/// </summary>
public static class Scenes
{
    public class Level
    {
        public gamecontroller Controller;
        public GameObject Player, Mechanic;
        public WildAnimalsAIWolf Wolf;
        public levelcleartrigger ClearTrigger;
        public HDK_RaycastManager RaycastManager;
    }

    /// <summary>
    /// The parent is set before SetActive, so an object under an inactive parent counts as inactive
    /// in the hierarchy even when active is true. For a new object SetActive sends nothing, because
    /// none of its behaviours is awake yet.
    /// </summary>
    public static GameObject Make(string name, bool active = true, string tag = "Untagged", Transform parent = null)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.parent = parent;
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Example: Point("EnemySpawn0", 40, 0) makes an empty object at (40, 0, 0) and returns its
    /// transform.
    /// </summary>
    static Transform Point(string name, float x, float z) => At(Make(name), x, z);

    static Transform At(GameObject obj, float x, float z)
    {
        obj.transform.position = new Vector3(x, 0, z);
        return obj.transform;
    }

    /// <summary>
    /// With active false the component is still built, but it gets no Awake until its object is
    /// switched on and a frame runs.
    /// </summary>
    static T With<T>(string name, bool active = true) where T : Component, new() => Make(name, active).AddComponent<T>();

    /// <summary>Scene 0: the main menu.</summary>
    public static MainMenuScript BuildMenu()
    {
        var menu = With<MainMenuScript>("MainMenu");
        menu.LevelLocks = new GameObject[6];
        // Six locks, named LevelLock1 to LevelLock6, all starting active; element 0 is LevelLock1.
        for (int i = 0; i < menu.LevelLocks.Length; i++) menu.LevelLocks[i] = Make("LevelLock" + (i + 1));
        menu.LoadingScreen = Make("LoadingScreen", false);
        menu.ProgressBar = With<Slider>("ProgressBar", false);
        menu.SoundOfff = Make("SoundOff");
        menu.SoundOnn = Make("SoundOn");
        menu.postProcessingCam = With<PostProcessingBehaviour>("Main Camera");
        // A fresh profile has every effect model disabled, so bloom and the other effects start
        // off.
        menu.postProcessingProfile = new PostProcessingProfile();
        menu.bloombutton = Make("BloomOn");
        menu.antialisingbutton = Make("AAOn");
        menu.screenSpaceReflectionbutton = Make("SSROn");
        menu.AmbientOclusionbutton = Make("AOOn");
        menu.motionBlurbutton = Make("MotionBlurOn");
        menu.vignettebutton = Make("VignetteOn");
        menu.low = Make("LowMark", false);
        menu.medium = Make("MediumMark", false);
        menu.high = Make("HighMark", false);
        menu.MainPanel = Make("MainPanel", false);
        menu.TipsAnim = With<Animator>("Tips").gameObject;
        menu.TipsAnim.GetComponent<Animator>().enabled = false;
        return menu;
    }

    /// <summary>A level: its controller with what it uses, a patrolling wolf and the level-clear trigger.</summary>
    public static Level BuildLevel()
    {
        // The Player and Enemy tags let FindGameObjectWithTag reach these objects, but only while
        // they are active.
        var level = new Level { Player = Make("Player", tag: "Player"), Mechanic = Make("Mechanic", tag: "Enemy") };
        level.Player.AddComponent<FirstPersonController>();
        level.Player.AddComponent<HDK_MouseLook>();
        level.Player.AddComponent<HDK_PlayerHealth>();
        // This capsule is the Collider that GetComponent<Collider> returns for the player, and the
        // host sends it with the trigger message.
        level.Player.AddComponent<CapsuleCollider>();
        level.Mechanic.AddComponent<BehaviorTree>();
        With<ScriptforEvents>("Events");

        var gc = level.Controller = With<gamecontroller>("GameController");
        gc.adcaller = With<AdsManager>("AdsManager");
        gc.WeaponCrosshair = With<HDK_FireWeapon>("Weapon");
        gc.PoliceGoingInsideRoom = With<Cutscene>("PoliceGoingInsideRoom");
        gc.CameraStartScene = With<Cutscene>("CameraStartScene");
        gc.HUDtoOFF = new[] { With<bl_Hud>("ObjectiveMarker").gameObject };
        gc.ObjectsToOff = new[] { Make("Joystick"), Make("ActionButtons") };
        gc.pauseMenuPanel = Make("PausePanel", false);
        gc.gameoverPanel = Make("GameOverPanel", false);
        gc.LevelClearPanel = Make("LevelClearPanel", false);
        gc.LoadingScreen = Make("LoadingScreen", false);
        gc.ProgressBar = With<Slider>("ProgressBar");
        gc.Click = With<AudioSource>("Click");
        gc.StartText = Make("StartText", false);
        gc.slider = With<Slider>("SensitivitySlider");
        // Enemy spawns lie 40 units from the origin on +x, +z and -x. Player spawns sit at three
        // corners of a 40-unit square centred on the origin.
        gc.Position0 = Point("EnemySpawn0", 40, 0);
        gc.Position1 = Point("EnemySpawn1", 0, 40);
        gc.Position2 = Point("EnemySpawn2", -40, 0);
        gc.PlayerPosition0 = Point("PlayerSpawn0", 20, 20);
        gc.PlayerPosition1 = Point("PlayerSpawn1", -20, 20);
        gc.PlayerPosition2 = Point("PlayerSpawn2", 20, -20);
        // Two broken-floor children follow, reachable through childCount and GetChild in the order
        // they are added.
        gc.Brokenfloors = Make("Brokenfloors").transform;
        Make("BrokenFloor1", parent: gc.Brokenfloors);
        Make("BrokenFloor2", parent: gc.Brokenfloors);
        gc.WatchAdCanvas = Make("WatchAdCanvas", false);
        gc.Watchadtext = Make("WatchAdText", false);
        // Camera1 and cam are the same object, a child of the player, so it counts as inactive
        // whenever the player is.
        gc.Camera1 = gc.cam = Make("Main Camera", tag: "MainCamera", parent: level.Player.transform);
        var look = gc.cam.AddComponent<lookAtTarget>();
        look.Target = level.Mechanic.transform;
        // While disabled, the look script still gets Awake, but it gets no OnEnable, Start or
        // Update until it is enabled.
        look.enabled = false;
        gc.Mouselook = With<HDK_MouseLook>("MouseLook").gameObject;
        gc.DeadPlayer = Make("DeadPlayer");
        gc.ObjectsToDisableAtLowSettings = new[] { Make("Fog"), Make("Decals") };
        gc.PostProcessingCam = gc.cam.AddComponent<PostProcessingBehaviour>();
        gc.GameplayBtns = Make("GameplayButtons", false);
        gc.BlackScreen = Make("BlackScreen");
        gc.TouchPad = Make("TouchPad", false);
        gc.BackGroundMusic = With<AudioSource>("Music");
        gc.MainDoor = With<bl_Hud>("MainDoor").gameObject;
        gc.HudIcon = new Texture2D { name = "DoorIcon" };
        gc.Emptyimage = new Texture2D { name = "Empty" };
        gc.AimDot = Make("AimDot", false);
        gc.Text1 = With<Text>("FloorText");
        gc.Hudsystem = Make("HudSystem");

        level.RaycastManager = With<HDK_RaycastManager>("RaycastManager");
        level.RaycastManager.objective = new GameObject[20];
        // Twenty objectives, Objective0 to Objective19, of which only Objective0 starts active.
        for (int i = 0; i < 20; i++) level.RaycastManager.objective[i] = Make("Objective" + i, i == 0);
        var wolf = level.Wolf = With<WildAnimalsAIWolf>("Wolf");
        wolf.gameObject.AddComponent<NavMeshAgent>();
        wolf.gameObject.AddComponent<AudioSource>();
        wolf.gameObject.AddComponent<Animator>();
        // The wolf's collider sits on the child WolfBody, so GetComponent<Collider> on the wolf
        // itself finds none.
        Make("WolfBody", parent: wolf.transform).AddComponent<CapsuleCollider>();
        // The walk points lie 10 apart at z = -30. The wolf starts at (0, 0, -25), 5 units from
        // WolfPoint0 and about 11.2 units from WolfPoint1.
        wolf.WalkPoints = new[] { Point("WolfPoint0", 0, -30), Point("WolfPoint1", 10, -30) };
        wolf.CurrentHealth = 100;
        At(wolf.gameObject, 0, -25);

        level.ClearTrigger = With<levelcleartrigger>("LevelClearTrigger");
        level.ClearTrigger.onTriggerEnter = new UnityEngine.Events.UnityEvent();
        // The event is made and wired here, so invoking it calls the controller's LevelClear.
        level.ClearTrigger.onTriggerEnter.AddListener(gc.LevelClear);
        return level;
    }
}
