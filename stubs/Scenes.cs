// Stand-in for the game's scenes 0 to 4 (the engine's scene files are not written): builds, for
// each scene index, the objects that the scripts look up, by the names they use, with their
// inspector fields set. Art and sound are blank placeholders: an AudioClip is only a name.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int levels = 15;

    public static void Build(int scene)
    {
        switch (scene)
        {
            case 0: MainMenu(); break;
            case 1: Make("Loading").AddComponent<Loading>(); break;
            case 2: Game(); break;
            case 3: Completed(); break;
            case 4: Failed(); break;
        }
    }

    private static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.activeSelf = active;
        return g;
    }

    private static Text Label(string name, GameObject parent, bool active = true)
    {
        return Make(name, parent, active).AddComponent<Text>();
    }

    private static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    private static void Ads()
    {
        Make("CrossPromotion").AddComponent<CrossPromotion>();
        Make("AdsInappManager").AddComponent<AdsInappManager>();
    }

    private static void MainMenu()
    {
        GameObject music = Make("MusicManager");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().songs = new[] { Clip("song1"), Clip("song2"), Clip("song3") };
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>().soundToPlay = Clip("click");

        PopUpManager popup = Make("PopupManager").AddComponent<PopUpManager>();
        popup.popUpCanvas = Make("PopupCanvas", popup.gameObject, false);
        popup.popUpHeadingText = Label("Heading", popup.popUpCanvas);
        popup.popUpMessageText = Label("Message", popup.popUpCanvas);
        popup.okButton = Make("OK", popup.popUpCanvas, false).AddComponent<Image>();
        popup.appQuitYesButton = Make("Yes", popup.popUpCanvas, false).AddComponent<Image>();
        popup.appQuitNoButton = Make("No", popup.popUpCanvas, false).AddComponent<Image>();
        Ads();

        GameObject cars = Make("Cars");
        cars.AddComponent<Rotator>();
        GameObject[] vehicles = new GameObject[levels];
        for (int i = 0; i < levels; i++)
        {
            vehicles[i] = Make("Car" + (i + 1), cars, i == 0);
        }

        GameObject ui = Make("MainMenuUI");
        MainMenuUIManager menu = ui.AddComponent<MainMenuUIManager>();
        SelectVehicleManager select = ui.AddComponent<SelectVehicleManager>();
        select.enabled = false;
        menu.mainMenu = select.mainMenu = Make("MainMenu", ui);
        menu.selectVehicle = select.selectVehicle = Make("SelectVehicle", ui, false);
        menu.selectMode = select.selectMode = Make("SelectMode", ui, false);
        menu.selectLevel = Make("SelectLevel", ui, false);
        menu.selectControls = Make("SelectControls", ui, false);
        menu.carsGameObject = cars;
        select.vehicles = vehicles;
        select.totalNumberOfCars = levels;
        select.previousArrow = Make("PreviousArrow", select.selectVehicle).AddComponent<Image>();
        select.nextArrow = Make("NextArrow", select.selectVehicle).AddComponent<Image>();
        Text locked = Label("LockedText", select.selectVehicle, false);
        locked.text = "LOCKED";
        select.lockedText = locked.gameObject;
        select.selectButton = Make("SelectButton", select.selectVehicle);
        for (int level = 1; level <= levels; level++)
        {
            Make("LockContainer", Make("Level" + level, menu.selectLevel));
        }

        Store store = Make("Store").AddComponent<Store>();
        store.myBucksIndicator = Label("BucksText", store.gameObject);
    }

    private static void Game()
    {
        GameObject logicObject = Make("GameLogic");
        logicObject.AddComponent<AudioSource>();
        GameLogic logic = logicObject.AddComponent<GameLogic>();
        logic.levelStartIndicator = new Image[4];
        logic.levelStartIndicatorClip = new AudioClip[4];
        for (int i = 0; i < 4; i++)
        {
            logic.levelStartIndicator[i] = Make("StartIndicator" + (i + 1), logicObject, false).AddComponent<Image>();
            logic.levelStartIndicatorClip[i] = Clip("start" + (i + 1));
        }
        logic.timerContainer = Make("TimerContainer", logicObject);
        logic.text_timer = Label("Timer", logic.timerContainer);
        logic.carsPrefabs = new GameObject[levels];
        for (int i = 0; i < levels; i++)
        {
            logic.carsPrefabs[i] = Car("Car" + (i + 1));
        }

        GameObject cameraObject = Make("Main Camera");
        cameraObject.AddComponent<RCCCarCamera>();
        MainGameUIManager ui = Make("MainGameUIManager").AddComponent<MainGameUIManager>();
        ui.mainRCCCamera = cameraObject.AddComponent<Camera>();
        ui.pauseCanvas = Make("PauseCanvas", ui.gameObject, false);
        Ads();

        GameObject levelsObject = Make("Levels");
        for (int n = 1; n <= levels; n++)
        {
            GameObject level = Make("Level_" + n, levelsObject, false);
            level.transform.localPosition = new Vector3(1000 * n, 0, 0);
            Make("SpawnPoint", level);
            GameObject gates = Make("Checkpoints", level);
            Gate("Checkpoint1", gates, new Vector3(50, 0, 50));
            Gate("Checkpoint2", gates, new Vector3(100, 0, 0));
            Gate("FinalCheckpoint", gates, new Vector3(50, 0, -50));
        }
    }

    private static void Gate(string name, GameObject gates, Vector3 position)
    {
        GameObject gate = Make(name, gates);
        gate.transform.localPosition = position;
        // Adds the bare Collider base class, which Unity refuses as abstract; here it is an empty
        // component with no shape.
        gate.AddComponent<Collider>();
        gate.AddComponent<Checkpoint>();
    }

    private static GameObject Car(string name)
    {
        GameObject car = Make(name);
        car.AddComponent<RCCCarControllerV2>();
        car.AddComponent<Collider>();
        Make("arrow_pointer", car).AddComponent<LookAtTargetController>();
        GameObject views = Make("Cameras_Views", car);
        for (int i = 2; i <= 5; i++)
        {
            Make("camera_" + i, views, false);
        }
        // Unity keeps a prefab as an asset outside any scene; here the car is built as a scene
        // object and then taken out of the scene list, so it gets no Awake, Start or Update until
        // it is cloned.
        return Engine.Prefab(car);
    }

    private static void Completed()
    {
        LevelCompleted screen = Make("LevelCompleted").AddComponent<LevelCompleted>();
        screen.achievementsUnlockedText_1 = Label("LevelUnlockedText", screen.gameObject);
        screen.achievementsUnlockedText_2 = Label("CarUnlockedText", screen.gameObject);
        Ads();
    }

    private static void Failed()
    {
        LevelFailed screen = Make("LevelFailed").AddComponent<LevelFailed>();
        screen.timeSpentText = Label("TimeSpentText", screen.gameObject);
        Ads();
    }
}
