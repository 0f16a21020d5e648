// The scenes that the scripts load, built in code as the scene files would hold them: each makes
// only the objects that its scripts look up by tag or name, or are handed in public fields.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

public static class Scenes
{
    /// <summary>The game id of this game's g element in Resources/ixlador.xml.</summary>
    public const int GameId = 1;

    /// <summary>Fills the engine stand-in's scene table.</summary>
    public static void Register()
    {
        // Register has to run before the first LoadScene: a name missing from this table is only
        // logged at the end of the frame, and the objects of the scene already up stay.
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["Upgrade"] = Upgrade;
        SceneManager.scenes["LevelSelection"] = LevelSelection;
        SceneManager.scenes["Loading"] = Loading;
        // One builder serves Endless and all fifteen levels, so these sixteen scenes get identical
        // objects.
        SceneManager.scenes["Endless"] = Level;
        for (int i = 1; i <= 15; i++) SceneManager.scenes["Level" + i] = Level;
    }

    /// <summary>
    /// Tag, parent and active state are set before any script is added. An object made inactive
    /// keeps the scripts later added to it from waking until something activates it, since each
    /// frame's Wake skips objects that are not active in the hierarchy.
    /// </summary>
    static GameObject New(string name, string tag = "Untagged", Transform parent = null, bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static Animator Animator(string name)
    {
        var animator = New(name).AddComponent<Animator>();
        animator.enabled = false;
        return animator;
    }

    static Image Image(string name) => New(name).AddComponent<Image>();

    /// <summary>
    /// Menu and LevelSelection each build their own ads object, which is not kept across loads, so
    /// each load destroys the old one and the new one's Awake sets
    /// GoogleMobileAdsDemoScript.instance again.
    /// </summary>
    static void Ads() => New("GoogleMobileAds").AddComponent<GoogleMobileAdsDemoScript>();

    public static void Menu()
    {
        var gameManager = New("GameManager", "GameManager");
        gameManager.AddComponent<AudioSource>();
        gameManager.AddComponent<GameManager>();
        Ads();

        var menu = New("MenuManager").AddComponent<MenuManager>();
        menu.PlayBtn = Animator("PlayBtn").gameObject;
        menu.RateMe = Animator("RateMe").gameObject;
        menu.Settings = Animator("Settings").gameObject;

        var xml = New("ReadXML").AddComponent<ReadXML>();
        xml.game_id = GameId;
        xml.LoadingPopUp = New("LoadingPopUp");

        var rate = New("RateMeManager").AddComponent<RateMeManager>();
        rate.RateMePoPUp = New("RateMePoPUp", active: false);
        rate.rateme_text = New("RateMeText").AddComponent<Text>();
        rate.Guns = New("Guns");
        rate.SharePopUp = New("SharePopUp", active: false);
    }

    /// <summary>The plane-selection scene, whose script is not part of this code.</summary>
    public static void Upgrade() { }

    public static void LevelSelection()
    {
        Ads();
        var levels = New("LevelManager").AddComponent<LevelManager>();
        // Fifteen button objects, Level1Button to Level15Button, so index i - 1 holds level i; all
        // start active, and the buttons Program lists as shown are the ones still active after
        // LevelManager has run.
        levels.LevelButton = Enumerable.Range(1, 15).Select(i => New("Level" + i + "Button")).ToArray();
        levels._text = New("VideosText").AddComponent<Text>();
        levels.UnlockBtn = New("UnlockBtn");
        levels.videosNotAvailable = New("VideosNotAvailable", active: false);
        levels.UnlockAllLevel = New("UnlockAllLevel");
        levels.StorePopUp = New("StorePopUp", active: false);

        // StorePopUp starts inactive, so this InAppManager gets no Awake or OnEnable until the
        // popup is set active, and then only at the start of the following frame.
        var store = levels.StorePopUp.AddComponent<InAppManager>();
        store.removeAds = Image("RemoveAds").gameObject;
        store.unlockAll = Image("UnlockAll").gameObject;
    }

    public static void Loading()
    {
        var page = New("LoadingPage").AddComponent<LoadingPage>();
        page.ring = Image("Ring");
        page.l1 = Image("l1");
        page.l2 = Image("l2");
        page.l3 = Image("l3");
        page.l4 = Image("l4");
        page.l5 = Image("l5");
        page.l6 = Image("l6");
        page.l7 = Image("l7");
        page.Loading = New("LoadingText").AddComponent<Text>();

        var spinner = New("Spinner");
        // Adding a RectTransform replaces the spinner's Transform, so its transform is already a
        // RectTransform when LoadingRotate wakes.
        spinner.AddComponent<RectTransform>();
        spinner.AddComponent<LoadingRotate>();
    }

    /// <summary>Level1 to Level15 and Endless: the plane flies along +z to the runway's end zone at z 300.</summary>
    public static void Level()
    {
        var plane = New("Plane", "Player");
        // Traced through Program's Fly at a steady 60 units a second: the plane sinks 12.5 a
        // second from y 50 and passes the NotificationZone at z 100 after about 1.7 s. It touches
        // down near z 240 after 4 s, then brakes 30 a second and stops close to the end zone at z
        // 300.
        plane.transform.position = new Vector3(0, 50, 0);
        plane.AddComponent<AeroplaneController>();
        // This Collider is what Fly hands to the NotificationZone's OnTriggerEnter.
        New("PlaneBody", "Target", plane.transform).AddComponent<Collider>();
        var gear = New("BackLandingGear", parent: plane.transform);
        gear.AddComponent<Collider>();
        // The explosion starts inactive, so its scripts do not wake yet; as a child of the gear it
        // is destroyed along with the plane.
        var explosion = New("Explosion", parent: gear.transform, active: false);
        var particles = explosion.AddComponent<ParticleSystem>();
        particles.duration = 1;
        particles.startLifetime = 0.5f;
        explosion.AddComponent<PPFXAutodestruct>();
        gear.AddComponent<LandingGearCollision>().Explosion = explosion;
        New("CameraTarget", parent: plane.transform);

        var camera = New("MainCamera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>();

        var game = New("InGameController").AddComponent<InGameController>();
        game.isGearBtn = New("GearBtn").AddComponent<Toggle>();
        // Both panels start inactive; ShowLevel tells the outcome by which one is active.
        game.LevelFailPanel = New("LevelFailedPanel", active: false);
        game.LevelCompletePanel = New("LevelCompletePanel", active: false);

        // Fly sends this Collider to the landing gear's OnTriggerEnter once the plane has stopped.
        var endZone = New("RunwayEnd", "LevelComplete");
        endZone.transform.position = new Vector3(0, 0, 300);
        endZone.AddComponent<Collider>();

        New("ThrottleGauge").AddComponent<throttlescript>().Scroll = Image("ThrottleFill");

        var radarPanel = New("RadarPanel").transform;
        var radar = New("Radar").AddComponent<RadarDisplayer>();
        radar.trackingObjectsTagName = "Enemy";
        radar.indicatorDefault = New("IndicatorDefault", parent: radarPanel, active: false);
        radar.indicatorPlayer = New("IndicatorPlayer", parent: radarPanel);
        // The radar has two Enemy objects: the Balloon above the end zone at the plane's start
        // height, and the Tower far off along x.
        New("Balloon", "Enemy").transform.position = new Vector3(0, 50, 300);
        New("Tower", "Enemy").transform.position = new Vector3(5000, 0, 0);

        New("SideToSide").AddComponent<LeftRightMove>();
        New("UpAndDown").AddComponent<UpDownMove>();
        New("FastPlane").AddComponent<PlaneFastFly>();
        var zone = New("NotificationZone");
        zone.transform.position = new Vector3(0, 50, 100);
        zone.AddComponent<Collider>();
        zone.AddComponent<NotificationCollider>().ObstacalsToOn = New("Obstacles", active: false);

        New("SpaceEntry").AddComponent<SpaceEntry>();
        // These tagged objects have no scripts and exist only so that lookups by these tags find
        // an object.
        New("IngameUI", "IngameUI");
        New("FadedScreen", "FadedScreen");
        New("FadeOut", "FadeOut");
        New("SideCamera", "SideCamera");
        New("PlaneForTilt", "PlaneForTilt");

        New("GameManagerForScene").AddComponent<GameManagerForScene>();
    }
}
