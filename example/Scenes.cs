/*
 * Builds each scene of the game in code when the host opens it by name. Register binds the names
 * to builder methods. Each builder makes objects through Obj and its helpers, fills the scripts'
 * public fields, and wires buttons and pointer holds to script methods. Host.Open runs a builder
 * with its building flag set and wakes the scene's active scripts only after the builder returns,
 * so every field set here is in place before any Awake, OnEnable or Start reads it. Objects made
 * inactive get no Awake when the scene opens.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// What each scene file would hold: an AdInitializer first, then only the objects that the scripts
/// look up by name or tag or are wired to, with buttons wired as the Inspector would. No art: a
/// missing picture is a blank Sprite.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A later Register under the same name replaces the earlier builder. A name that is never
    /// registered makes Host.Open and the scene loads log the build-settings error and load
    /// nothing.
    /// </summary>
    public static void Register()
    {
        Host.Register("Splash", Splash);
        Host.Register("MainMenu", MainMenu);
        Host.Register("Menu", Menu);
        Host.Register("Garage", Garage);
        Host.Register("Selection", Selection);
        // Both names build the same list, so a script that loads either one gets the episode
        // buttons.
        Host.Register("LevelSelection", EpisodeSelection);
        Host.Register("EpisodeSelection", EpisodeSelection);
        // Twenty names, Episode1 to Episode20, share one builder. Twenty also matches the episode
        // buttons in EpisodeSelection and the Level and StartPlace arrays in Episode.
        for (int i = 1; i <= 20; i++) Host.Register("Episode" + i, Episode);
        Host.Register("temp", Temp);
        Host.Register("GameOver", GameOver);
        // The loading scene holds only AdInitializer and this script, with no fields set.
        Host.Register("PELSALIAInGameLoading", () => Script<PELSALIAInGameLoading>());
        Host.Register("AdsTest", AdsTest);
        Host.Register("Samples", Samples);
    }

    /// <summary>
    /// The parent is set before localPosition, so at is relative to the parent when there is one.
    /// SetActive comes last, so an inactive object is already in place when it is switched off. at
    /// defaults to Vector3.zero.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, Vector3 at = default)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = at;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new object that carries only this one component, named as given.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    /// <summary>The scene's first object, so that its Start runs first.</summary>
    static T Script<T>() where T : Component, new()
    {
        Add<AdInitializer>("AdInitializer");
        // The object is named after the type; in Splash, for example, it is PELSALIAStartLoading.
        return Add<T>(typeof(T).Name);
    }

    /// <summary>
    /// With a null click no listener is added, so a click finds the button and does nothing. An
    /// inactive button cannot be clicked through Host.Click until something activates it, because
    /// GameObject.Find sees only active objects.
    /// </summary>
    static Button Button(string name, Action click, GameObject parent = null, bool active = true)
    {
        var button = Add<Button>(name, parent, active);
        if (click != null) button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// Host.Down and Host.Up invoke pointerDown and pointerUp. A held control therefore keeps
    /// acting until a matching up command.
    /// </summary>
    static GameObject Hold(string name, Action down, Action up, GameObject parent = null, bool active = true)
    {
        var trigger = Add<EventTrigger>(name, parent, active);
        trigger.pointerDown.AddListener(down);
        trigger.pointerUp.AddListener(up);
        return trigger.gameObject;
    }

    static Text Text(string name, string text = "", GameObject parent = null)
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// size and center are in the object's local space. A box marked as a trigger reports
    /// OnTriggerEnter and OnTriggerExit through Host.Triggers whenever it overlaps an enabled box
    /// on another active object. Two boxes that are not triggers never report each other.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false, Vector3 center = default)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// AutoMobile0, AutoMobile1 and AutoMobile2 are made, and only AutoMobile0 starts active.
    /// </summary>
    static GameObject[] Vehicles(GameObject parent) =>
        Enumerable.Range(0, 3).Select(i => Obj("AutoMobile" + i, parent, i == 0)).ToArray();

    static void Splash()
    {
        var loading = Script<PELSALIAStartLoading>();
        loading.SceneToLoad = "MainMenu";
        loading.AnimationTime = 1;
    }

    static void MainMenu()
    {
        // AdInitializer is added by hand rather than through Script, because this scene's scripts
        // sit together on Canvas.
        Add<AdInitializer>("AdInitializer");
        var canvas = Obj("Canvas");
        canvas.AddComponent<AudioSource>();
        canvas.AddComponent<AudioSource>();
        var ui = canvas.AddComponent<MainMenueUI>();
        var name = canvas.AddComponent<GettingUserName>();
        ui.canvas = canvas;
        // RateUs goes to AdInitializer's static method, not to one on MainMenueUI.
        ui.RateUsButton = Button("RateUs", AdInitializer.RateUsButtonPress).gameObject;
        Button("Play", ui.PlayButtonClick);
        ui.soundbtn = Button("Sound", ui.SoundOnOff);
        ui.soundbtn.gameObject.AddComponent<Image>();
        ui.soundon = new Sprite { name = "soundon" };
        ui.soundoff = new Sprite { name = "soundoff" };
        Button("Settings", ui.ShowDialouge);
        // SettingsDialog starts inactive, so its Volume slider and Close button cannot be found by
        // name until it is activated.
        ui.SettingDialouge = Obj("SettingsDialog", active: false);
        ui.volumeslider = Add<Slider>("Volume", ui.SettingDialouge);
        ui.volumeslider.maxValue = 10;
        // The slider's new value is dropped, since SliderValue takes no argument.
        ui.volumeslider.onValueChanged.AddListener(value => ui.SliderValue());
        Button("Close", ui.HideDialouge, ui.SettingDialouge);
        name.Dialaogemainmenue = Obj("MainMenuDialog");
        // Play1 is both the panel that holds the UserName label and the button that opens the name
        // dialog.
        name.panalusername = Button("Play1", name.ShowingDialouge).gameObject;
        name.txtusername = Text("UserName", "", name.panalusername);
        name.Dialaogeuseername = Obj("NameDialog", active: false);
        name.inputusername = Add<InputField>("NameInput", name.Dialaogeuseername);
        Button("Save", name.GettingSettingUsername, name.Dialaogeuseername);
    }

    static void Menu()
    {
        var menu = Script<MenuManager>();
        menu._Loading = Obj("Loading", active: false);
        Button("Play", menu.Play_Button);
        Button("Exit", menu.exitBtn);
        Button("MoreGames", menu.More_Games_Button);
        Button("Facebook", menu.Facebook_Like_Button);
        Button("Twitter", menu.twitterbtn);
        Button("RateUs", menu.rateus);
        Button("GooglePlus", menu.googleplus);
    }

    static void Garage()
    {
        var garage = Script<Garage_Manager>();
        garage._Container = Obj("Vehicles");
        Vehicles(garage._Container);
        garage._Curent_Auto_Price = Text("Price");
        garage._TotalEarning = Text("TotalEarning");
        garage._TotalEarning.gameObject.AddComponent<Animation>();
        garage._Buy = Button("Buy", garage._Buy_Auto).gameObject;
        garage._Next = Button("Next", garage.Next).gameObject;
        Button("NextVehicle", garage.N);
        Button("PreviousVehicle", garage.P);
        Button("Watch", garage.WatchThis);
        Button("Back", garage.Back);
        garage._Loading = Obj("Loading", active: false);
        garage.cameraclose = Obj("GarageCamera");
        garage._Specs = Obj("Specs");
    }

    static void Selection()
    {
        var selection = Script<MySelectionScript>();
        selection.Container = Obj("Vehicles");
        Vehicles(selection.Container);
        selection.AutoPrice = Text("Price");
        selection._Buy = Obj("Buy");
        // Next starts non-interactable, so Host.Click returns false for it until a script turns
        // interactable on.
        selection._Next = Button("Next", selection.Next);
        selection._Next.interactable = false;
        // One listener runs both calls in order: the move first, then Buy_Or_NotBough.
        Button("NextVehicle", () => { selection.NextButton(); selection.Buy_Or_NotBough(); });
        Button("PreviousVehicle", () => { selection.PreviousButton(); selection.Buy_Or_NotBough(); });
    }

    static void EpisodeSelection()
    {
        var levels = Script<LevelSelectionManager>();
        levels._Episode_Container = Obj("Episodes");
        for (int i = 1; i <= 20; i++)
        {
            // A new local is made on each pass. Each lambda therefore captures its own name.
            // Capturing i directly would give every button Episode21, the value i has when the
            // loop ends.
            string episode = "Episode" + i;
            // All twenty episode buttons start locked.
            Button(episode, () => levels.Load_Episode_Clicked(episode), levels._Episode_Container).interactable = false;
        }
        Button("Back", levels.Back);
        levels._Loading = Obj("Loading", active: false);
    }

    /// <summary>The gameplay, one scene for every episode: GameManager reads which one was chosen.</summary>
    static void Episode()
    {
        var game = Script<GameManager>();

        game._Pickup_Stops = Obj("PickupStops");
        var pickup = Obj("Pickup", game._Pickup_Stops, false, new Vector3(0, 1, 30));
        // Points 1 to 12 sit at x = 15, 30, …, 180, with z = 60. Pickup sits at (0, 1, 30) under
        // PickupStops, which is at the origin.
        var points = Enumerable.Range(1, 12).Select(i => Obj(i.ToString(), active: false, at: new Vector3(15 * i, 1, 60))).ToList();
        points.Insert(0, pickup);
        points.Add(Obj("Finish", active: false, at: new Vector3(195, 1, 60)));
        // points holds 14 entries: Pickup, points 1 to 12, and Finish. The loop covers indices 0
        // to 12, and each point activates the entry after it. Finish, at index 13, gets no box and
        // no PointActivator.
        for (int i = 0; i < 13; i++)
        {
            // The 4×2×4 trigger spans ±2 on x and z around the point, so a Player box entering it
            // reaches the point's PointActivator.
            Box(points[i], new Vector3(4, 2, 4), true);
            var point = points[i].AddComponent<PointActivator>();
            point.activateNextPoint = points[i + 1];
            point.gameManagerObjects = game;
        }
        game._Drop_Stops = Obj("DropStops");
        // Thirteen inactive drops, Drop0 to Drop12, sit at x = 0 to 180 in steps of 15.
        for (int i = 0; i <= 12; i++) Obj("Drop" + i, game._Drop_Stops, false, new Vector3(15 * i, 1, 60));

        game._Limos = Obj("Limos");
        for (int i = 0; i < 3; i++)
        {
            var vehicle = Obj("Vehicle" + i, game._Limos, false);
            vehicle.tag = "Player";
            // The box is 2×1×4, lifted by 0.5 so that it spans local y 0 to 1.
            Box(vehicle, new Vector3(2, 1, 4), center: new Vector3(0, 0.5f, 0));
            var underside = Obj("Underside", vehicle);
            underside.tag = "Underside";
            Box(underside, new Vector3(1.8f, 0.2f, 3.8f));
            var wheels = vehicle.AddComponent<wheelrotate>();
            wheels.wheel1 = Obj("Wheel1", vehicle).transform;
            wheels.wh1 = wheels.wheel1.gameObject.AddComponent<WheelCollider>();
            wheels.wheel2 = Obj("Wheel2", vehicle).transform;
            wheels.wh2 = wheels.wheel2.gameObject.AddComponent<WheelCollider>();
        }
        // The spawns are active children of Limos, at x = 0, 10 and 20, with z = -40.
        for (int i = 0; i < 3; i++) Obj("Spawn" + i, game._Limos, at: new Vector3(10 * i, 0, -40));
        game.tractors = Enumerable.Range(0, 3).Select(i => Obj("Tractor" + i, active: false, at: new Vector3(-25, 0, -30))).ToArray();
        game.level1Materials = new[] { Obj("Level1Props", active: false) };
        game._Pause_Screen = Obj("PauseScreen", active: false);
        Button("Continue", game._Continue, game._Pause_Screen);
        Button("Restart", game._Restart, game._Pause_Screen);
        Button("Menu", game._Menu, game._Pause_Screen);
        game.Loading = Obj("Loading", active: false);

        var ground = Obj("Ground", at: new Vector3(0, -0.5f, 0));
        ground.layer = 8;
        // The box is centered at y = -0.5 with a height of 1, so its top is at y = 0.
        Box(ground, new Vector3(1000, 1, 1000));
        var water = Obj("Water", at: new Vector3(0, -20, 0));
        // The trigger spans y -25 to -15. Anything that falls below -15 and overlaps it reaches
        // LimitOut.
        Box(water, new Vector3(1000, 10, 1000), true);
        water.AddComponent<LimitOut>();

        var person = Obj("Person", at: new Vector3(-30, 0.25f, -30));
        person.tag = "Player";
        // The box is centered 1 above the feet, so Person spans y 0.25 to 2.25 and sits just clear
        // of the ground's top.
        Box(person, new Vector3(1, 2, 1), center: new Vector3(0, 1, 0));
        person.AddComponent<Animator>();
        var walk = person.AddComponent<PlayerMove>();
        walk.pausePanel = game._Pause_Screen.transform;
        // A mask of only layer 8: 1 << 8 = 256.
        walk.ground = 1 << ground.layer;
        var riding = person.AddComponent<DriverRidingHandler>();
        riding.Ridingbutton = Button("Ride", game.enableTractor, active: false);
        game.personMaterials = new[] { person, riding.Ridingbutton.gameObject };
        riding.UnRidingbutton = Button("Unride", null, active: false);
        riding.RidingbuttonThreasure = Button("RideTreasure", null, active: false);
        riding.UnRidingbuttonThreasure = Button("UnrideTreasure", null, active: false);
        // TractorPoint spans x -32 to -28 and z -22 to -18, so Person, at z -30, starts outside
        // it. Moving Person to (-30, 0, -20) makes its box overlap.
        Box(Obj("TractorPoint", at: new Vector3(-30, 0, -20)), new Vector3(4, 4, 4), true).gameObject.tag = "ridingPointTractor";
        Box(Obj("TreasurePoint", at: new Vector3(-40, 0, -30)), new Vector3(4, 4, 4), true).gameObject.tag = "ridingPoint";

        Box(Obj("field1", at: new Vector3(0, 0, -100)), new Vector3(20, 1, 20));
        // A disabled box is left out of Host.Colliders, so field2 and field3 neither block nor
        // report until they are enabled.
        Box(Obj("field2", at: new Vector3(30, 0, -100)), new Vector3(20, 1, 20)).enabled = false;
        Box(Obj("field3", at: new Vector3(60, 0, -100)), new Vector3(20, 1, 20)).enabled = false;
        for (int i = 0; i < 3; i++) Obj("Mark" + i, at: new Vector3(30 * i, 0, -100)).tag = "marks";
        Add<LookTar>("Arrow").transform.position = new Vector3(0, 3, 0);
        Obj("trackerPos");
        Text("Total Earning Text");

        var timer = Add<DigitalTimer>("Timer");
        // 3 * 3600 = 10800.
        timer.MaxTime = 3 * 3600;
        timer.TimerText = Text("TimerText");
        // UIHandler's TimeOver records a crash and loads GameOver.
        timer.UIHandler = Add<UIHandler>("UIHandler");

        var controls = Add<ControlSetting>("Controls");
        // The four holds and the Camera button are children of Controls.
        Hold("Race", controls.Race_D, controls.Race_U, controls.gameObject);
        Hold("Reverse", controls.Reverse_D, controls.Reverse_U, controls.gameObject);
        Hold("Left", controls.LeftDown, controls.LeftUp, controls.gameObject);
        Hold("Right", controls.RightDown, controls.RightUp, controls.gameObject);
        Hold("Brake", controls.HB_D, controls.HB_U, controls.gameObject);
        Button("Camera", controls.cam, controls.gameObject);
        Button("Boost", walk.BoostRun);

        var panel = Obj("IntroPanel");
        panel.transform.localPosition = new Vector3(0, 300, 0);
        var intro = Text("IntroText", "Ride to the pickup stop!", panel).gameObject.AddComponent<AutoType>();
        intro.controls = new[] { Obj("Up", active: false), Obj("Down", active: false) };
        // Disabled Images and Buttons are still found by name. Host.Click returns false for a
        // disabled button.
        Add<Image>("Joystick").enabled = false;
        Add<Image>("MobileJoystick").enabled = false;
        Obj("MobileJoystick (1)");
        Obj("MiniMapCircle").transform.localScale = Vector3.zero;
        Button("Pause", game._Pause).enabled = false;
        Button("Help", null).enabled = false;

        var levels = Add<GamePlayController>("GamePlayController");
        levels.LevelArr = Enumerable.Range(0, 20).Select(i => Obj("Level" + i, active: false)).ToArray();
        // StartPlace i sits 3·i along x from Person's position (-30, 0.25, -30); StartPlace2, for
        // example, is at (-24, 0.25, -30).
        levels.PlayerPositionAtStart = Enumerable.Range(0, 20).Select(i => Obj("StartPlace" + i, at: person.transform.position + new Vector3(3 * i, 0, 0))).ToArray();
        // Index 0 holds the "Level 1" text, and index 19 holds "Level 20".
        levels.HelpTextArr = Enumerable.Range(1, 20).Select(i => $"Level {i}: take the load from the pickup stop to every drop stop.").ToArray();
        levels.Player = person;
        // One object serves as both game.hideDescDiag and levels.HelpDialogue, and it starts
        // active.
        game.hideDescDiag = levels.HelpDialogue = Obj("HelpDialogue");
        levels.HelpingText = Text("HelpText", "", levels.HelpDialogue);
        // HelpOK hides the description first and then continues.
        Button("HelpOK", () => { game.hideDesc(); game._Continue(); }, levels.HelpDialogue);

        var parts = Add<OnOffManager>("OnOffManager");
        parts.rotationSpeed = 20;
        GameObject Part(string name, int i, bool active)
        {
            // Objects with the same index share a position: On2, Off2 and FirstOff2 all sit at
            // (220, 1, 0). Their boxes are not triggers, so they never report each other.
            var part = Obj(name + i, active: active, at: new Vector3(200 + 10 * i, 1, 0));
            Box(part, Vector3.one);
            return part;
        }
        parts.On = Enumerable.Range(0, 5).Select(i => Part("On", i, false)).ToArray();
        parts.Off = Enumerable.Range(0, 5).Select(i => Part("Off", i, false)).ToArray();
        // Only the FirstOff parts start active.
        parts.FirstOffObjects = Enumerable.Range(0, 5).Select(i => Part("FirstOff", i, true)).ToArray();
        parts.JointPointPartical = Obj("JointParticle");
        parts.jointButton = Button("Joint", parts.animateButton).gameObject;
        // Unjoint and Animate start hidden; Joint is the only one of the three visible at first.
        parts.UnjointButton = Button("Unjoint", parts.UNanimateButton, active: false).gameObject;
        parts.AnimateButton = Hold("Animate", parts.AnimationButtonDown, parts.AnimationButtonUp, active: false);
        Button("Rock", parts.AnimateButtonFunction);
        Add<MapMarker>("mapmarker").isActive = true;
        Add<MapMarker>("EndPoint").gameObject.tag = "endpoint";
        Obj("OnableOBjects");

        var swap = Add<DestroyObjects>("DestroyObjects");
        swap.objects_to_destroy = new[] { Obj("IntroTruck") };
        // IntroTruck and Truck start active, and LevelTruck starts hidden.
        swap.Showable = new[] { Obj("LevelTruck", active: false) };
        swap.TrukOffable = Obj("Truck");

        var loading = Add<LoadingDisablingScript>("LoadingDisabling");
        loading.LoadingObjects = Obj("LoadingObjects", active: false);
        loading.Button = Button("Start", loading.ButtonPressed).gameObject;
        Add<GamePlaySceneBackHandler>("BackHandler");
        // CamRotate gets the container of the three vehicles, not one vehicle.
        Add<CamRotate>("IntroCamera")._Limos = game._Limos;
    }

    static void Temp()
    {
        var loading = Script<LoadingManager>();
        // After loading, this scene moves on to Episode1.
        loading.LevelName = "Episode1";
        loading.loadingSlider = Add<Slider>("LoadingSlider");
        loading.loadingText = Text("LoadingText");
        loading.PleaseWaitText = Obj("PleaseWait");
        loading.PlayButton = Button("PlayButton", loading.PlayButtonOnClick).gameObject;
        var spinner = Add<CircularProgressBar>("Spinner");
        spinner.time = 4;
        // The spinner's Image is on the same object as CircularProgressBar.
        spinner.circularSilder = spinner.gameObject.AddComponent<Image>();
    }

    static void GameOver()
    {
        var over = Script<GameOver>();
        over._Episode_Completed = Obj("Completed", active: false);
        over._Episode_Failed = Obj("Failed", active: false);
        over._Total_Earning = Text("TotalEarning");
        over.Earning = Text("Earning");
        over.Next = Button("Next", over._Next_Episode);
        // Next starts locked, so a click on it returns false until a script unlocks it.
        over.Next.interactable = false;
        Button("Menu", over.Menu);
        Button("Restart", over.Restart);
        over.Loading = Obj("Loading", active: false);
    }

    static void AdsTest()
    {
        // AdInitializer is kept here, because half the buttons call its instance methods and the
        // rest call its static ones.
        var ads = Add<AdInitializer>("AdInitializer");
        var back = Add<AdsTestSceneHandler>("AdsTestSceneHandler");
        Button("Back", back.BackButtonPressed);
        Button("Interstitial", ads.CreateAndLoadInterstitial);
        Button("ShowBanner", ads.ShowBannerViewNonStatic);
        Button("HideBanner", ads.HideBannerViewNonStatic);
        Button("StartAd", ads.ShowGamePlayStartAddNonStatic);
        Button("PauseAd", ads.ShowGamePausedAddNonStatic);
        Button("CompleteAd", ads.ShowGameCompleteScreenAddNonStatic);
        Button("FailAd", ads.ShowGameFaillScreenAddNonStatic);
        Button("BackToMenuAd", ads.ShowBackToMainMenuScreenAddNonStatic);
        Button("RandomAd", AdInitializer.ShowRandomIntertetial);
        // The rewarded callback only logs whether the video played.
        Button("Rewarded", () => AdInitializer.ShowUnityAdIncentivized(played => Debug.Log("Rewarded video played: " + played)));
        Button("ChartboostRewarded", AdInitializer.ShowChartboostRewardedVideo);
        Button("MoreApps", AdInitializer.MoreAppsButtonPress);
        Button("Facebook", AdInitializer.FBButtonClick);
        Button("Twitter", AdInitializer.TwitterButtonClick);
        Button("YouTube", AdInitializer.YoutubeButtonClick);
        Button("RateUs", AdInitializer.RateUsButtonPress);
    }

    static void Samples()
    {
        Add<AdInitializer>("AdInitializer");
        Add<MoveSample>("MoveCube");
        Add<RotateSample>("RotateCube");
        Add<SampleInfo>("Info");
    }
}
