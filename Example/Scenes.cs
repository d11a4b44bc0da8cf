/*
 * Builds every scene and network prefab in code. Register maps scene names to builder methods and
 * installs a pool that creates prefabs by id. Each builder makes GameObjects with Obj, Label and
 * Btn, adds the game's scripts and assigns their fields and handlers directly, so buttons call
 * script methods. Hold adds pointer-down and pointer-up handlers for the car HUD. QuizScreen fills
 * the fields shared by both quiz controllers through dynamic binding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs, built in code: only the objects that the scripts look up, bind or are
/// bound to, wired as the scenes' inspectors would wire them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Prefab ids used by the pool. Each call builds a new object tree, and an id missing from the
    /// table makes the lookup throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>
    {
        { "Canvas", () => QuizCanvas("Canvas") },
        { "Player", Player },
        { "Car", Car },
    };

    /// <summary>
    /// Host.Start calls this before loading the first scene.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["Level1"] = Level1;
        Engine.Scenes["Result"] = Result;
        Engine.Scenes["Quiz"] = Quiz;
        Engine.Scenes["Lobby2Scene"] = Lobby2Scene;
        Engine.Scenes["Race"] = Race;
        // Network instantiation goes through this pool, so PlayerPrefabName values must be keys of
        // prefabs.
        PhotonNetwork.PrefabPool = new PrefabPool();
    }

    private class PrefabPool : IPunPrefabPool
    {
        public GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation)
        {
            // The prefab is built inside Engine.Build and returned inactive, with the requested
            // position and rotation.
            return Engine.Build(() =>
            {
                GameObject gameObject = prefabs[prefabId]();
                gameObject.SetActive(false);
                gameObject.transform.position = position;
                gameObject.transform.rotation = rotation;
                return gameObject;
            });
        }

        public void Destroy(GameObject gameObject)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    private static void MainMenu()
    {
        Services();
        GameObject root = Obj("MainMenu");
        GameControllerMainMenu menu = root.AddComponent<GameControllerMainMenu>();
        menu.audio = root.AddComponent<AudioSource>();
        // Each button's onClick calls the matching method of the menu script.
        menu.startButton = Btn("StartButton", null, menu.StartButtonClick);
        menu.multiPlayerButton = Btn("MultiPlayerButton", null, menu.MultiPlayerButtonClick);
        menu.othersButton = Btn("OthersButton", null, menu.OthersButtonClick);
        menu.quitButton = Btn("QuitButton", null, menu.QuitButtonClick);
        // A null parent makes the label a root object.
        menu.welcomeText = Label("WelcomeText", null);
        menu.welcomeTextGameObject = menu.welcomeText.gameObject;
        menu.GameStartNamePanel = Obj("GameStartNamePanel");
        // The name field is a child of the panel, so once the panel is inactive, show no longer
        // lists the field and type cannot find it.
        menu.nameField = Obj("NameField", menu.GameStartNamePanel).AddComponent<InputField>();
        Btn("EnterButton", menu.GameStartNamePanel, menu.GameStartNameEnterClick);
        // The loading panel starts inactive, so it and its Timer are hidden until activated.
        menu.LoadingPanel = Obj("LoadingPanel", null, false);
        menu.LoadingPanel.AddComponent<LoadingPanel>().Timer = Label("Timer", menu.LoadingPanel);
    }

    private static void Lobby2Scene()
    {
        // The lobby gets only the analytics object, not the ads object that Services adds.
        Obj("GAv4").AddComponent<GoogleAnalyticsV4>();
        GameObject root = Obj("LobbyManager");
        Lobby2ManagerScript lobby = root.AddComponent<Lobby2ManagerScript>();
        GetNameScript getName = root.AddComponent<GetNameScript>();
        getName.NamePanel = Obj("NamePanel");
        getName.name = Obj("NameField", getName.NamePanel).AddComponent<InputField>();
        Btn("ConnectButton", getName.NamePanel, getName.ClickConnect);
        Obj("ConnectingImage").AddComponent<ConnectingImageRotator>();
        lobby.GameInProgressPanel = Obj("GameInProgressPanel", null, false);
        lobby.GameInProgressPanel.AddComponent<Text>();
        // Two fixed rows: room 1 is open with 0/2 players, and room 2 is in progress with 2/2.
        Row(1, "Room 1", "0/2", "Open");
        Row(2, "Room 2", "2/2", "In Progress");
    }

    /// <summary>
    /// Child names carry the row number; for example, Row(2, ...) makes Room2 with Number2, Name2,
    /// Players2, Status2 and JoinRoom2, so show and click can tell the rows apart.
    /// </summary>
    private static void Row(int number, string name, string players, string status)
    {
        GameObject root = Obj("Room" + number);
        Row_Room_Container_Script row = root.AddComponent<Row_Room_Container_Script>();
        row.audio = root.AddComponent<AudioSource>();
        row.Number = Label("Number" + number, root);
        row.Name = Label("Name" + number, root);
        row.Players = Label("Players" + number, root);
        row.Status = Label("Status" + number, root);
        Btn("JoinRoom" + number, root, row.JoinRoomClick);
        // The values go through the row's setters after its labels are assigned. The expression ""
        // + number turns the int into a string.
        row.SetNumber("" + number);
        row.SetName(name);
        row.SetPlayers(players);
        row.SetStatus(status);
    }

    private static void Level1()
    {
        Services();
        GameObject manager = Obj("NetworkManager");
        // The scene's manager has a fixed view id of 1.
        manager.AddComponent<PhotonView>().viewID = 1;
        NetworkManagerDuringQuiz network = manager.AddComponent<NetworkManagerDuringQuiz>();
        network.audio = manager.AddComponent<AudioSource>();
        // A key of prefabs, so the pool can build the online canvas from it.
        network.PlayerPrefabName = "Canvas";
        // The offline canvas comes from the same builder, named QuizCanvas, and is kept through
        // Engine.Prefab.
        network.OfflineCanvas = Engine.Prefab("QuizCanvas", () => QuizCanvas("QuizCanvas"));
        ErrorHandlingScript errors = manager.AddComponent<ErrorHandlingScript>();
        // Both scripts share one AudioSource.
        errors.audio = network.audio;
        // One inactive panel is assigned to both scripts. Its back button calls the error script.
        network.ConnectionFailedPanel = errors.ConnectionFailedPanel = Obj("ConnectionFailedPanel", null, false);
        Btn("BackToMainMenuButton", errors.ConnectionFailedPanel, errors.BackToMainMenuClick);
        GameObject settingUp = Obj("SettingUpGamePlayLoadingPanel");
        settingUp.AddComponent<SettingUpGamePlayLoadingPanel>();
        // The rotator is a child of the panel it holds a reference to.
        Obj("LoadingImage", settingUp).AddComponent<LoadingRotator>().SettingUpGamePlayLoadingPanel = settingUp;
    }

    private static GameObject QuizCanvas(string name)
    {
        GameObject root = Obj(name);
        // The tag is how Game.Quiz and the tests find the quiz canvas.
        root.tag = "Canvas";
        root.AddComponent<PhotonView>();
        MultiPlayerGameController game = root.AddComponent<MultiPlayerGameController>();
        game.GameCanvas = root.AddComponent<Canvas>();
        game.AudioSound = root.AddComponent<AudioSource>();
        game.TotalQuestions = 27;
        game.MaximumQuesions = 25;
        game.AnswerTimer = 11;
        // QuizScreen creates ActivityScroll. The scrollbar below is parented to it, so this call
        // must come first.
        QuizScreen(root, game);
        game.Player1ScoreText = Label("Player1Score", root);
        game.Player2ScoreText = Label("Player2Score", root);
        game.ScrollingAdjuster = Obj("ScrollBar", game.ActivityScroll).AddComponent<Scrollbar>();
        return root;
    }

    private static GameObject Player()
    {
        GameObject root = Obj("Player");
        root.AddComponent<PhotonView>();
        // Only a PhotonView and a PlayerName; the remote Player in the tests is built from this.
        root.AddComponent<PlayerName>();
        return root;
    }

    private static void Quiz()
    {
        GameObject root = Obj("GameController");
        // The offline quiz scene has no network manager, only this controller and the shared
        // screen.
        GameControllerScript game = root.AddComponent<GameControllerScript>();
        game.AudioSound = root.AddComponent<AudioSource>();
        QuizScreen(root, game);
    }

    /// <summary>The texts and buttons that both quiz controllers have, bound to their handlers.</summary>
    private static void QuizScreen(GameObject root, dynamic game)
    {
        // game is dynamic, so either controller type is accepted. A field or method missing on the
        // controller fails only at run time, with a binder exception.
        game.Correct_Answers = Label("CorrectAnswers", root);
        game.Wrong_Answers = Label("WrongAnswers", root);
        game.Remaining_Questions = Label("RemainingQuestions", root);
        game.Question = Label("Question", root);
        game.Timer = Label("Timer", root);
        // Lambdas wrap the calls because a method group on a dynamic receiver can't be converted
        // to Action.
        game.ButtonA = Btn("ButtonA", root, () => { game.Click_OptionA(); });
        game.ButtonB = Btn("ButtonB", root, () => { game.Click_OptionB(); });
        game.ButtonC = Btn("ButtonC", root, () => { game.Click_OptionC(); });
        game.ButtonD = Btn("ButtonD", root, () => { game.Click_OptionD(); });
        // The option labels are children of their buttons.
        game.OptionA = Label("OptionA", game.ButtonA);
        game.OptionB = Label("OptionB", game.ButtonB);
        game.OptionC = Label("OptionC", game.ButtonC);
        game.OptionD = Label("OptionD", game.ButtonD);
        Btn("ScrollButton", root, () => { game.ActivateScroll(); });
        // The scroll panel starts inactive, and the close button inside it stays hidden while it
        // does.
        game.ActivityScroll = Obj("ActivityScroll", root, false);
        // The cast is needed because game.ActivityScroll is dynamic.
        Btn("CloseScrollButton", (GameObject)game.ActivityScroll, () => { game.DeactivateScroll(); });
    }

    private static void Result()
    {
        Services();
        GameObject root = Obj("Result");
        GameControllerResult result = root.AddComponent<GameControllerResult>();
        result.audio = root.AddComponent<AudioSource>();
        result.CorrectText = Label("CorrectText", null);
        result.IncorrectText = Label("IncorrectText", null);
        result.ScoreTextPlayer1 = Label("ScoreTextPlayer1", null);
        result.ScoreTextPlayer2 = Label("ScoreTextPlayer2", null);
        result.WinOrLostText = Label("WinOrLostText", null);
        // Three buttons are kept in fields. The quizzes button is only bound to its handler.
        result.TryAgainButton = Btn("TryAgainButton", null, result.TryAgainClick);
        result.OfflineMainMenuButton = Btn("OfflineMainMenuButton", null, result.OfflineMainMenuClick);
        result.OnlineMainMenuButton = Btn("OnlineMainMenuButton", null, result.OnlineMainMenuClick);
        Btn("TryAnotherQuizzesButton", null, result.TryAnotherQuizzesButtonClick);
    }

    private static void Race()
    {
        // Race calls no Services, so neither the analytics nor the ads object exists here.
        GameControllerLevel1 controller = Obj("GameController").AddComponent<GameControllerLevel1>();
        // Both panels start inactive, and both of their buttons call the same MainMenuButtonClick.
        controller.Win_Panel = Obj("WinPanel", null, false);
        Btn("WinMainMenuButton", controller.Win_Panel, controller.MainMenuButtonClick);
        controller.Lost_Panel = Obj("LostPanel", null, false);
        Btn("LostMainMenuButton", controller.Lost_Panel, controller.MainMenuButtonClick);
        NetworkManager network = Obj("NetworkManager").AddComponent<NetworkManager>();
        network.PlayerPrefabName = "Car";
        // Four spawn points 10 apart along x: 0, 10, 20 and 30.
        network.SpawnPoint1 = SpawnPoint(1, 0);
        network.SpawnPoint2 = SpawnPoint(2, 10);
        network.SpawnPoint3 = SpawnPoint(3, 20);
        network.SpawnPoint4 = SpawnPoint(4, 30);
        GameObject finishLine = Obj("FinishLine");
        // The trigger command passes this object's Collider, and the tag is set on it.
        finishLine.tag = "FinishLine";
        finishLine.AddComponent<Collider>();
    }

    private static Transform SpawnPoint(int number, float x)
    {
        Transform point = Obj("SpawnPoint" + number).transform;
        point.position = new Vector3(x, 0, 0);
        return point;
    }

    private static GameObject Car()
    {
        GameObject root = Obj("Car");
        root.AddComponent<PhotonView>();
        root.AddComponent<Rigidbody>();
        root.AddComponent<NetworkPlayer>();
        CarController car = root.AddComponent<CarController>();
        // The controller starts disabled; the PlayerEnabler below holds a reference to it.
        car.enabled = false;
        car.FL = Obj("FL", root).AddComponent<WheelCollider>();
        car.FR = Obj("FR", root).AddComponent<WheelCollider>();
        car.BL = Obj("BL", root).AddComponent<WheelCollider>();
        car.BR = Obj("BR", root).AddComponent<WheelCollider>();
        car.Center = Obj("Center", root).transform;
        car.FrontLeftTire = Obj("FrontLeftTire", root);
        car.FrontRightTire = Obj("FrontRightTire", root);
        car.BackLeftTire = Obj("BackLeftTire", root);
        car.BackRightTire = Obj("BackRightTire", root);
        // These values appear in show's wheel output: steer -30 or 30, motor 500 and brake 1000.
        car.LeftSteeringSpeed = -30;
        car.RightSteeringSpeed = 30;
        car.ForwardAccelarationSpeed = 500;
        car.BrakeValue = 1000;
        car.TireRotation = 10;
        PlayerEnabler enabler = root.AddComponent<PlayerEnabler>();
        enabler.carController = car;
        // The camera and the HUD canvas start inactive, and the HUD buttons are children of that
        // canvas.
        enabler.MainCamera = Obj("MainCamera", root, false);
        enabler.canvas = Obj("CarCanvas", root, false);
        Hold("LeftButton", enabler.canvas, car.OnLeftArrowDown, car.OnLeftUp);
        Hold("RightButton", enabler.canvas, car.OnRightArrowDown, car.OnRightUp);
        Hold("AcceleratorButton", enabler.canvas, car.OnAccelaratorDown, car.OnAccelaratorUp);
        Hold("BrakeButton", enabler.canvas, car.OnBrakeDown, car.OnBrakeUp);
        return root;
    }

    /// <summary>A HUD button with pointer-down and pointer-up handlers.</summary>
    private static void Hold(string name, GameObject parent, Action down, Action up)
    {
        // Btn requires a click handler, so an empty one is given. Host's press and release reach
        // the pointer handlers instead.
        Button button = Btn(name, parent, () => { }).GetComponent<Button>();
        button.onPointerDown = down;
        button.onPointerUp = up;
    }

    /// <summary>The analytics and ads objects that the scripts find by name.</summary>
    private static void Services()
    {
        // Both objects are created fresh by every scene that calls this.
        Obj("GAv4").AddComponent<GoogleAnalyticsV4>();
        Obj("MobileAdsInterstetialHandler").AddComponent<MobileAdsInterstetialHandler>();
    }

    private static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // A null parent leaves the object at the root.
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    private static Text Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    private static GameObject Btn(string name, GameObject parent, Action onClick)
    {
        GameObject gameObject = Obj(name, parent);
        // Every button gets an Image, whose color show reports.
        gameObject.AddComponent<Button>().onClick = onClick;
        gameObject.AddComponent<Image>();
        return gameObject;
    }
}
