// The game's four scenes, built in code in place of Unity's scene files: each object with the
// scripts of src/ that belong on it, their fields wired as the scripts read them. A button is
// named after the handler it calls; art is blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Tests find buttons, notices, triggers and spawn points by the names given here, so renaming an
/// object here breaks those lookups.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A scene name that matches no case builds nothing.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "MainMenu": MainMenu(); break;
            case "CarSelection": CarSelection(); break;
            case "LevelSelection": LevelSelection(); break;
            case "GamePlay": GamePlay(); break;
        }
    }

    static void MainMenu()
    {
        GameObject canvas = Make("Canvas");
        // Each button is named after the handler it calls.
        foreach (string button in new[] { "PlayButtonPressed", "RateusButton", "MoreAppsButton" }) Make(button, canvas);
        GameObject menu = Make("MainMenu");
        menu.AddComponent<MainMenuUIControl>();
        menu.AddComponent<PlayerPrf>();
    }

    /// <summary>
    /// The character shop: only the first character, owned, is shown at load.
    /// </summary>
    static void CarSelection()
    {
        GameObject canvas = Make("Canvas");
        GameObject shop = Make("CharacterShop");
        CharachterSelectionUI ui = shop.AddComponent<CharachterSelectionUI>();
        // There are seven characters, with indices 0 to 6. Only Character0 starts active, matching
        // the one character owned by default.
        ui.Charachters = Enumerable.Range(0, 7).Select(i => Make("Character" + i, canvas, i == 0)).ToArray();
        ui.Previous = Make("PreviousButtonPressed", canvas);
        ui.Next = Make("NextButtonPressed", canvas);
        // The lock, price tag and buy button start hidden because character 0 is owned and needs
        // none of them.
        ui.Lock = Make("Lock", canvas, false);
        ui.PriceTag = Make("PriceTag", canvas, false);
        // The price label is a child of the price tag, so it shows and hides with it.
        shop.AddComponent<PriceChange>().Price = Label("Price", ui.PriceTag);
        ui.UnlockButton = Make("BuyButtonPressed", canvas, false);
        ui.PlayButton = Make("PlayButtonPressed", canvas);
        ui.PauseButton = Make("BackButtonPressed", canvas);
        ui.UpperWatchVideoButton = Make("InternetCheckButton", canvas);
        ui.CharcterLockedInst = Notice(canvas, "CharacterLockedNotice", "This character is locked: buy it first", "OkButtonCharLockedInstPressed");
        ui.NotEnoughCashInst = Notice(canvas, "NotEnoughCashNotice", "Not enough cash: watch a video to earn some", "NotEnoughCashInstOkPressed");
        NetworkCheck video = shop.AddComponent<NetworkCheck>();
        (video.PlayButton, video.BackButton, video.UpperWatchVideoButton, video.InstNotEnoughCash) = (ui.PlayButton, ui.PauseButton, ui.UpperWatchVideoButton, ui.NotEnoughCashInst);
        video.InstNoConnection = Notice(canvas, "NoConnectionNotice", "No internet connection", "NoConnectionInstOKPressed");
        Cash(canvas);
    }

    static void LevelSelection()
    {
        GameObject canvas = Make("Canvas");
        GameObject menu = Make("LevelSelection");
        LevelSelectionUI ui = menu.AddComponent<LevelSelectionUI>();
        LevelSelectionUIControl control = menu.AddComponent<LevelSelectionUIControl>();
        // This makes ten level buttons, Level1 to Level10, each with its own Lock child;
        // LockImages[0] belongs to Level1.
        menu.AddComponent<LevelLockControl>().LockImages = Enumerable.Range(1, 10).Select(n => Make("Lock", Make("Level" + n, canvas))).ToArray();
        control.PlayButton = Make("PlayButtonPressed", canvas);
        control.BackButton = Make("BackButtonPressed", canvas);
        control.WatchVideoButton = Make("InternetCheckButton", canvas);
        // One loading screen object is shared by both components, and it has no OK button.
        control.LoadingScreen = ui.LoadingScreen = Notice(canvas, "LoadingScreen", "Loading...", null);
        control.CompletePreviousLevelToUnlockInst = Notice(canvas, "LevelLockedNotice", "Complete the previous level to unlock this one", "CompletePreviousLevelInstOKPressed");
        NetworkCheck video = menu.AddComponent<NetworkCheck>();
        (video.PlayButton, video.BackButton, video.UpperWatchVideoButton) = (control.PlayButton, control.BackButton, control.WatchVideoButton);
        video.InstNoConnection = Notice(canvas, "NoConnectionNotice", "No internet connection", "NoConnectionInstOKPressed");
        Cash(canvas);
    }

    /// <summary>
    /// Level n's place lies at x = 100 (n - 1): the player and the car at z = 0, the date's home at
    /// z = 50, the venue at z = 100. Characters, dates and cars start hidden.
    /// </summary>
    static void GamePlay()
    {
        GameObject managerObject = Make("GameManager", null, true, "GameManager");
        GameManager manager = managerObject.AddComponent<GameManager>();
        Fading fading = managerObject.AddComponent<Fading>();

        // There are eight players and eight dates, one per index, but only five cars.
        manager.Players = Enumerable.Range(0, 8).Select(Player).ToArray();
        // Child 1 of a player is its CameraTarget only because Player makes DirectionArrow first.
        manager.PlayerCameraCubes = manager.Players.Select(p => p.transform.GetChild(1).gameObject).ToArray();
        manager.DateCharacters = Enumerable.Range(0, 8).Select(Date).ToArray();
        manager.PlayerCars = Enumerable.Range(0, 5).Select(Car).ToArray();
        // Child 3 of a car is its CameraTarget, following the part order set in Car.
        manager.CarCameraCubes = manager.PlayerCars.Select(c => c.transform.GetChild(3).gameObject).ToArray();
        GameObject spawns = Make("SpawnPoints");
        // Each point is offset from its level's place at x = 100 (n - 1). For level 3, the car
        // spawn lands at (205, 0, 0) and the date at (213, 0, 50).
        manager.PlayerPositions = Points(spawns, "PlayerPosition", 0, 0);
        manager.CarPositions = Points(spawns, "CarPosition", 5, 0);
        manager.DateCharacterPositions = Points(spawns, "DatePosition", 13, 50);
        manager.PlayerPositionsOutofCar = Points(spawns, "PlayerPositionOutofCar", 3, 100);
        manager.DateCharacterPositionsOutofCar = Points(spawns, "DatePositionOutofCar", 7, 100);
        // End animations have no parent and stand 10 past the venue. Each one is tagged and starts
        // hidden.
        manager.EndAnimations = Points(null, "EndAnimation", 0, 110);
        foreach (GameObject end in manager.EndAnimations)
        {
            end.tag = "EndAnimation";
            end.SetActive(false);
        }
        // Every level gets 120 seconds, which the timer shows as "02:00".
        manager.targetTime = Enumerable.Repeat(120f, 8).ToArray();
        manager.MainCamera = Make("MainCamera");
        manager.MainCamera.AddComponent<SmoothFollowOld>();
        manager.PlayerCamera = Make("PlayerCamera");
        manager.PlayerCamera.AddComponent<SmoothFollow>();

        GameObject canvas = Make("Canvas");
        GameObject background = Make("Background", canvas);
        background.AddComponent<Image>();
        OpacityChange opacity = background.AddComponent<OpacityChange>();
        (opacity.bg, opacity.TransperancyRate) = (background, 0.5f);
        manager.JoystickBackGround = Make("Joystick", canvas).AddComponent<Image>();
        manager.JoyStickKnob = Make("JoystickKnob", canvas).AddComponent<Image>();
        manager.JumpStick = Make("JumpButton", canvas).AddComponent<Image>();
        manager.TimePanel = Make("TimePanel", canvas);
        manager.CDTimer = Label("Timer", manager.TimePanel);
        manager.CashPanel = Make("CashPanel", canvas);
        Cash(manager.CashPanel);
        manager.PauseButton = Make("PauseButtonPressed", canvas);
        manager.CarControls = Make("CarControls", canvas);
        GameObject accelerate = Make("AccelerateButton", manager.CarControls);
        accelerate.AddComponent<TruckControls>();
        manager.CarControls.AddComponent<OnDisableButton>().AccelerateButton = accelerate;

        manager.StartObjectiveDialog = Make("StartObjectiveDialog", canvas, false);
        InfoViewer info = manager.StartObjectiveDialog.AddComponent<InfoViewer>();
        info.LevelNo = Label("Level", manager.StartObjectiveDialog);
        info.Photo = Make("Photo", manager.StartObjectiveDialog).AddComponent<Image>();
        info.Photos = Enumerable.Range(0, 8).Select(i => new Sprite { name = "photo of date " + i }).ToArray();
        info.Name = Label("Name", manager.StartObjectiveDialog);
        info.Age = Label("Age", manager.StartObjectiveDialog);
        info.Gender = Label("Gender", manager.StartObjectiveDialog);
        manager.StartObjectiveText = info.ObjectiveText = Label("Objective", manager.StartObjectiveDialog);
        Make("OkButtonStart", manager.StartObjectiveDialog);
        manager.ObjectiveDialog = Make("ObjectiveDialog", canvas, false);
        manager.ObjectiveText = Label("Objective", manager.ObjectiveDialog);
        Make("OkButton", manager.ObjectiveDialog);
        manager.PauseDialog = Notice(canvas, "PauseDialog", "Paused", "ResumeButtonPressed");
        manager.LevelFailDialog = Notice(canvas, "LevelFailDialog", "Level failed: the time is up", null);
        manager.LevelCompleteDialog = Notice(canvas, "LevelCompleteDialog", "Level complete", null);
        manager.LevelCompleteDialog.AddComponent<CashAwarded>().CashAward = Label("CashAward", manager.LevelCompleteDialog);
        manager.CutSceneBorder = Make("CutSceneBorder", canvas, false);
        fading.FadeImage = Make("Fade", canvas).AddComponent<Image>();
        // The fade image starts fully transparent, so the scene stays visible until a fade raises
        // alpha.
        fading.FadeImage.color = new Color(0, 0, 0, 0);

        GameObject levels = Make("Levels");
        levels.AddComponent<LevelActivation>().levels = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // Levels start inactive.
            GameObject level = Make("Level" + (i + 1), levels, false);
            // The GetInCar trigger sits at x + 5, z 0, the same point as the level's car spawn.
            Trigger(level, "GetInCar", i, 5, 0);
            Trigger(level, "PickFriend", i, 10, 50);
            // Only the eighth level (i == 7) ends in the car; levels 1 to 7 get a GetOutCar
            // trigger at the venue instead.
            Trigger(level, i < 7 ? "GetOutCar" : "EndinCar", i, 5, 100);
            // Only levels 1 to 4 have a Finish trigger, placed 10 past the venue.
            if (i < 4) Trigger(level, "Finish", i, 0, 110);
        }

        // The passer-by and companion sit at negative x, outside every level's place.
        GameObject passerBy = Place("PasserBy", null, -20, 0);
        passerBy.tag = "Walker";
        passerBy.AddComponent<CharacterController>();
        passerBy.AddComponent<Animation>().clips = Clips("Walk", "Idle_Combat_Neck0", "Idle_Combat_Shoulders");
        CharacterMovementWithPause patrol = passerBy.AddComponent<CharacterMovementWithPause>();
        // The walk goes from the start to 10 forward, then 10 across, pausing 2 seconds at each
        // point.
        patrol.waypoint = new[] { Place("Waypoint1", null, -20, 0), Place("Waypoint2", null, -20, 10), Place("Waypoint3", null, -10, 10) }.Select(w => w.transform).ToArray();
        patrol.pauseDuration = 2;

        GameObject companion = Place("Companion", null, -5, -5);
        companion.tag = "Walker";
        companion.AddComponent<Animator>();
        companion.AddComponent<NavMeshAgent>();
        companion.AddComponent<CharacterFollowGirl>();
    }

    static GameObject Player(int index)
    {
        GameObject player = Make("Player" + index, null, false, "Player");
        // Call order fixes the child indices: DirectionArrow is child 0 and CameraTarget is child
        // 1.
        Make("DirectionArrow", player, false).AddComponent<LookAt>().Player = true;
        // The player is still at the origin here, so this world position puts the target 1.5 above
        // the player.
        Make("CameraTarget", player).transform.position = new Vector3(0, 1.5f, 0);
        player.AddComponent<CharachterEntryPointTrigger>();
        return player;
    }

    static GameObject Date(int index)
    {
        GameObject date = Make("Date" + index, null, false, "Date");
        // Navigation and following both start off.
        date.AddComponent<NavMeshAgent>().enabled = false;
        date.AddComponent<Animation>().clips = Clips("Run", "Idle");
        CharacterFollow follow = date.AddComponent<CharacterFollow>();
        (follow.enabled, follow.FollowerCharAnimations) = (false, Clips("Idle"));
        date.AddComponent<FriendLookAt>();
        return date;
    }

    /// <summary>
    /// Child 3 is the camera's target, child 4 the part hidden on failure, child 5 the direction arrow.
    /// </summary>
    static GameObject Car(int index)
    {
        GameObject car = Make("Car" + index, null, false, "Car");
        car.AddComponent<Rigidbody>();
        car.AddComponent<EVP.VehicleAudio>();
        car.AddComponent<CarTrigger>();
        // Call order fixes the child indices: CameraTarget is 3 and Exhaust is 4, then
        // DirectionArrow becomes 5.
        foreach (string part in new[] { "Body", "Wheels", "Seats", "CameraTarget", "Exhaust" }) Make(part, car);
        Make("DirectionArrow", car, false).AddComponent<LookAt>().Car = true;
        return car;
    }

    /// <summary>
    /// One point a level, at (x, 0, z) from the level's place.
    /// </summary>
    static GameObject[] Points(GameObject parent, string name, float x, float z)
    {
        // Names count from 1, and point i lies at x = 100 i + x. For example, DatePosition3 lands
        // at (213, 0, 50).
        return Enumerable.Range(0, 8).Select(i => Place(name + (i + 1), parent, i * 100 + x, z)).ToArray();
    }

    static void Trigger(GameObject level, string tag, int levelIndex, float x, float z)
    {
        // Each trigger is named and tagged the same, so it can be found either way.
        GameObject trigger = Place(tag, level, levelIndex * 100 + x, z);
        trigger.tag = tag;
        trigger.AddComponent<Collider>();
    }

    static GameObject Place(string name, GameObject parent, float x, float z)
    {
        GameObject placed = Make(name, parent);
        placed.transform.position = new Vector3(x, 0, z);
        return placed;
    }

    static GameObject Make(string name, GameObject parent = null, bool shown = true, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.SetParent(parent.transform);
        // A child made shown under a hidden parent stays inactive in the hierarchy until the
        // parent is shown.
        made.SetActive(shown);
        return made;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Cash(GameObject parent)
    {
        Text cash = Label("Cash", parent);
        // The display writes into the label it sits on.
        cash.gameObject.AddComponent<CashDisplay>().Cashtext = cash;
    }

    /// <summary>
    /// A hidden notice with its message and, where it has one, the button that closes it.
    /// </summary>
    static GameObject Notice(GameObject canvas, string name, string message, string okHandler)
    {
        // The notice object is itself the Text that carries the message.
        GameObject notice = Label(name, canvas, message).gameObject;
        if (okHandler != null) Make(okHandler, notice);
        // The notice is hidden after the button is added, so the button is active itself but not
        // in the hierarchy until the notice shows.
        notice.SetActive(false);
        return notice;
    }

    static AnimationClip[] Clips(params string[] names)
    {
        // These clips carry only a name.
        return names.Select(n => new AnimationClip { name = n }).ToArray();
    }
}
