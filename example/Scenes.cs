/*
 * Builds each scene's objects in code through the builders handed to Host.AddScene. Each builder
 * makes GameObjects, attaches the game's components, fills their inspector fields and wires each
 * Button's onClick to a game method. Objects are found later by name, so the names made here are
 * the ones Program passes to Click and Get. Click presses a button only when it is found, enabled
 * and interactable. MainMenu and GamePlay each build their own SoundManager and MyIAPManager.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The host's part: builds the game's scenes in code as the editor's scenes hold them, with the
/// inspector's values and UI wiring, and clicks buttons as a player would.
/// </summary>
public static class Scenes
{
    /// <summary>The remote config server's replacement that ships in stubs/.</summary>
    public static string DefaultConfig => new Uri(System.IO.Path.Combine(AppContext.BaseDirectory, "config.plist")).AbsoluteUri;
    /// <summary>
    /// Kept so that Splash, which runs only when that scene is built, can give Rating the same URL
    /// as GetSplashLink.
    /// </summary>
    static string config;

    /// <summary>Clears the engine and registers the scenes in build order: 0 Splash, 1 MainMenu, 2 GamePlay.</summary>
    public static void Register(string configUrl)
    {
        // Scenes take indices in the order added, so Splash is 0, the index Program starts with,
        // and MainMenu is 1, the index SceneSwitch.scene points at.
        Host.Reset();
        config = configUrl;
        // A static field, set here because Splash creates GetSplashLink without passing it a URL.
        GetSplashLink.mainServerUrl = configUrl;
        Host.AddScene("Splash", Splash);
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("GamePlay", GamePlay);
    }

    /// <summary>Clicks an active button by name; false when there is none or it can't be clicked.</summary>
    public static bool Click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        // Missing, disabled and non-interactable buttons, such as level buttons still locked, are
        // skipped without printing the click line.
        if (button == null || !button.enabled || !button.interactable) return false;
        Console.WriteLine("[click] " + name);
        button.onClick.Invoke();
        return true;
    }

    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }

    /// <summary>
    /// SetParent with worldPositionStays false keeps the child's local values as set afterwards,
    /// and the active flag is applied last. A child made active under an inactive parent stays
    /// hidden until the parent is shown.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Returns the GameObject, so callers that need the Button itself fetch it with GetComponent.
    /// </summary>
    static GameObject Button(string name, Transform parent, UnityAction click)
    {
        var button = Make<Button>(name, parent);
        button.onClick.AddListener(click);
        return button.gameObject;
    }

    /// <summary>
    /// Each clip is an empty AudioClip told apart only by its name.
    /// </summary>
    static SoundManager Sounds()
    {
        var sound = Make<SoundManager>("SoundManager");
        sound.btnSoundSource = sound.gameObject.AddComponent<AudioSource>();
        sound.btnSoundClip = new AudioClip { name = "click" };
        sound.btnSoundClip2 = new AudioClip { name = "go" };
        sound.blastSoundClip1 = new AudioClip { name = "blast1" };
        sound.blastSoundClip2 = new AudioClip { name = "blast2" };
        sound.eatClip = new AudioClip { name = "eat" };
        return sound;
    }

    static GameObject Promo<T>(string name, Transform parent) where T : MonoBehaviour
    {
        var icon = Make(name, parent);
        icon.AddComponent<Image>();
        icon.AddComponent<T>();
        // The click goes through SendMessage, so whichever component on the icon has ImageClicked
        // handles it; here that is the T added above.
        icon.AddComponent<Button>().onClick.AddListener(() => icon.SendMessage("ImageClicked", null));
        return icon;
    }

    /// <summary>
    /// Ten slots, each tied to an id from ids. Slot k gets Count, Total, Watch and Select objects
    /// named with ids[k], and its Watch button calls BtnWatchVideo with that id. numberOfvideo
    /// follows the same slot order, so slot 0 has id 4 and needs 2 videos.
    /// </summary>
    static WatchVideoStore VideoStore(GameObject panel, Transform slots, SoundManager sound)
    {
        var store = panel.AddComponent<WatchVideoStore>();
        int[] ids = { 4, 5, 7, 10, 12, 13, 15, 16, 17, 18 };
        store.numberOfvideo = new[] { 2, 2, 3, 3, 3, 4, 4, 5, 5, 5 };
        store.reward = new[] { 0, 0, 0, 0, 500, 1200, 2500, 6000 };
        store.watchvideoCount = new Text[10];
        store.TotalWatchVideoText = new Text[10];
        store.buyButton = new GameObject[10];
        store.selectButton = new GameObject[10];
        for (int k = 0; k < 10; k++)
        {
            Transform slot = Make("Slot" + ids[k], slots).transform;
            // Copied into a local so each lambda keeps its own id. Capturing k would see 10 after
            // the loop and index past ids.
            int id = ids[k];
            store.watchvideoCount[k] = Make<Text>("Count" + id, slot);
            store.TotalWatchVideoText[k] = Make<Text>("Total" + id, slot);
            store.buyButton[k] = Button("Watch" + id, slot, () => store.BtnWatchVideo(id));
            // Select buttons start inactive, so only the Watch buttons can be clicked at first.
            store.selectButton[k] = Make<Button>("Select" + id, slot, false).gameObject;
        }
        // The error panel starts hidden; its Cancel button calls CancelBtn.
        store.erroPanel = Make("ErrorPanel", panel.transform, false);
        Button("Cancel", store.erroPanel.transform, store.CancelBtn);
        store.money = Make<Text>("Money", panel.transform);
        store.soundmanager = sound;
        return store;
    }

    static void Splash()
    {
        // The splash loader targets index 1, which is MainMenu in Register's order.
        var loading = Make<SceneSwitch>("SceneSwitch");
        loading.loadingBar = Make<Slider>("LoadingBar", loading.transform);
        loading.speed = 0.5f;
        loading.time = 1f;
        loading.scene = 1;
        Make<GetSplashLink>("GetSplashLink");
        Make<Rating>("Rating").serverUrl = config;
    }

    static void MainMenu()
    {
        Make<MyIAPManager>("MyIAPManager");
        SoundManager sound = Sounds();
        Transform canvas = Make("Canvas").transform;
        var menu = Make<MainMenu>("MainMenu", canvas);

        menu.firstMenu = Make("FirstMenu", canvas);
        // foreach gives each iteration a new name, so each button passes its own object name to
        // BtnClick.
        foreach (string name in new[] { "btnPlay", "btnSetting", "btnRateUs", "btnMore", "btnFreeCoins", "btnQuit", "RemoveAds" })
            Button(name, menu.firstMenu.transform, () => menu.BtnClick(name));
        GameObject icon = Promo<MoreGamesForMenu>("MoreGamesIcon", menu.firstMenu.transform);
        Button("Cross", icon.transform, icon.GetComponent<MoreGamesForMenu>().Cross);

        // The skins start hidden; Store.ResetItem shows the one at GameData's saved skin index.
        menu.weaponPannel = Make("WeaponPanel", canvas, false);
        menu.store = menu.weaponPannel.AddComponent<Store>();
        menu.store.items = Enumerable.Range(0, 3).Select(i => Make("Skin" + i, menu.weaponPannel.transform, false)).ToArray();
        // Two objects are named btnBackMenu. Because GameObject.Find skips inactive objects in
        // Unity, Click hits the one in whichever panel is showing.
        Button("btnBackMenu", menu.weaponPannel.transform, () => menu.BtnClick("btnBackMenu"));

        menu.settingPannel = Make("SettingPanel", canvas, false);
        var setting = menu.settingPannel.AddComponent<Setting>();
        // Toggles are stored in Low, Medium, High order.
        setting.graphicCheckBox = new[] { "LowToggle", "MediumToggle", "HighToggle" }.Select(n => Make<Toggle>(n, menu.settingPannel.transform)).ToArray();
        Button("Low", menu.settingPannel.transform, setting.LowQuailty);
        Button("Medium", menu.settingPannel.transform, setting.MediumQuailty);
        Button("High", menu.settingPannel.transform, setting.HighQuailty);
        var languages = Make<LanguageDDController>("LanguageDropdown", menu.settingPannel.transform);
        // The controller is added first and then given the Dropdown on its own object.
        languages.dropDown = languages.gameObject.AddComponent<Dropdown>();
        var french = Make<I2.Loc.SetLanguage>("French", menu.settingPannel.transform);
        french._Language = "French";
        // SetLanguage is the object's main component, so the Button is added afterwards and wired
        // to its OnClick instead of going through the Button helper.
        french.gameObject.AddComponent<Button>().onClick.AddListener(french.OnClick);
        Button("Spanish", menu.settingPannel.transform, () => setting.setlangauge(4));
        Button("btnBackMenu", menu.settingPannel.transform, () => menu.BtnClick("btnBackMenu"));

        menu.watchVideoPannel = Make("WatchVideoPanel", canvas, false);
        WatchVideoStore videos = VideoStore(menu.watchVideoPannel, menu.watchVideoPannel.transform, sound);
        for (int i = 0; i < 4; i++)
        {
            // A per-iteration copy, so Buy0 to Buy3 pass 0 to 3.
            int id = i;
            Button("Buy" + i, menu.watchVideoPannel.transform, () => videos.InAppBuutonClick(id));
        }
        // The video panel's back button swaps the panels directly rather than going through
        // MainMenu.BtnClick.
        Button("btnBackVideo", menu.watchVideoPannel.transform, () => { menu.watchVideoPannel.SetActive(false); menu.firstMenu.SetActive(true); });

        menu.quitPannel = Make("QuitPanel", canvas, false);
        Button("btnNo", menu.quitPannel.transform, () => menu.BtnClick("btnNo"));
        Button("btnYes", menu.quitPannel.transform, () => menu.BtnClick("btnYes"));

        // Level n's button calls levelBtnClick(n), for n from 1 to 5. Every button starts
        // non-interactable with its lock shown, so Click can press it only after something sets
        // interactable.
        var levels = Make<LevelSelectionController>("LevelMenu", canvas, false);
        levels.weaponMenu = menu.weaponPannel;
        levels.levelButtons = new Button[5];
        levels.locksImg = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            int level = i + 1;
            levels.levelButtons[i] = Button("Level" + level, levels.transform, () => levels.levelBtnClick(level)).GetComponent<Button>();
            levels.levelButtons[i].interactable = false;
            levels.locksImg[i] = Make("Lock" + level, levels.transform);
        }
        Button("btnBackLevels", levels.transform, levels.BtnBack);
        // Sits in WeaponPanel and swaps it for the level menu.
        Button("btnLevels", menu.weaponPannel.transform, () => { levels.gameObject.SetActive(true); menu.weaponPannel.SetActive(false); });

        var mission = Make<MissionObjective>("MissionPanel", canvas, false);
        mission.missionText = Make<Text>("MissionText", mission.transform);
        mission.missionObjective = new[] { "Eat the city and beat the bots" };
        // The mission and level menus point at each other, so GO and the back buttons can move
        // between them.
        mission.levelMenu = levels.gameObject;
        levels.missionObjective = mission.gameObject;
        Button("GO", mission.transform, mission.BtnGO);
        Button("btnBackMission", mission.transform, mission.BtnBack);

        // The rating popup starts hidden; CheckRating is handed it.
        var rate = Make<IncentiveRate>("RatingPopup", canvas, false);
        Button("Rate", rate.transform, rate.Clicked);
        Make<CheckRating>("CheckRating", canvas).incentiveRating = rate.gameObject;
    }

    /// <summary>
    /// Every piece gets a BoxCollider. The layer defaults to 0; city pieces use 9.
    /// </summary>
    static GameObject Piece(string name, Transform parent, Vector3 position, Vector3 scale, int layer = 0)
    {
        GameObject go = Make(name, parent);
        go.transform.localPosition = position;
        go.transform.localScale = scale;
        go.layer = layer;
        go.AddComponent<BoxCollider>();
        return go;
    }

    static Text[] Texts(Transform parent, params string[] names)
    {
        return names.Select(n => Make<Text>(n, parent)).ToArray();
    }

    /// <summary>
    /// Builds the HUD, the player, three bots, the city, cameras, the game-over panel and the prize
    /// wheel, and hands most of them to GameManager.
    /// </summary>
    static void GamePlay()
    {
        Make<MyIAPManager>("MyIAPManager");
        SoundManager sound = Sounds();
        Transform canvas = Make("Canvas").transform;
        var game = Make<GameManager>("GameManager");
        game.soundmanager = sound;
        var blastMaterial = new Material("Blast");

        // The round's panel, shown by Menu.Play.
        var round = Make<GamePlay>("GamePlayPanel", canvas, false);
        round.timeToToggleTutorial = 3f;
        round.rankPannel = Make("RankPanel", round.transform, false);
        round.killBar = Make("KillBar", round.transform, false);
        round.timeBar = Make("TimeBar", round.transform, false);
        round.tutorial = Make("Tutorial", round.transform);
        round.readyBG = Make("ReadyBG", round.transform);
        round.readyText = Make<Text>("ReadyText", round.readyBG.transform);
        game.gamePlayPannel = round.gameObject;
        for (int i = 0; i < 4; i++)
        {
            // Four HUD rank rows, each a Rank object with Name and Score texts, collected in
            // game.gamePlayRanks.
            Text[] row = Texts(Make("Rank" + i, round.rankPannel.transform).transform, "Name", "Score");
            game.gamePlayRanks.Add(new GameManager.GamePlayRanks { name = row[0], score = row[1] });
        }
        game.playerKills = Make<Text>("PlayerKills", round.killBar.transform);
        game.gamePlayTimer = Make<Text>("Timer", round.timeBar.transform);
        game.alert = Make("Alert", round.transform, false);
        game.alertTimer = Make<Text>("AlertTimer", game.alert.transform);
        var sizeBar = Make<Slider>("SizeBar", round.transform);

        // The menu over the city.
        var menu = Make<Menu>("Menu", canvas);
        menu.menu = menu.gameObject;
        menu.gamePlay = round.gameObject;
        menu.soundmanager = sound;
        menu.btnPlay = Button("Play", menu.transform, menu.Play);
        menu.inputField = Make("NameField", menu.transform);
        menu.playeNameInputField = menu.inputField.AddComponent<InputField>();
        // The listener drops the new text and calls OnValueChangedOfPlayer, so setting NameField's
        // text from Program runs it.
        menu.playeNameInputField.onValueChanged.AddListener(v => menu.OnValueChangedOfPlayer());
        menu.playerSelection = Make("PlayerSelection", menu.transform, false);
        Button("Skins", menu.transform, menu.Skins);
        Button("MoreGames", menu.transform, menu.MoreGames);
        Button("RateUs", menu.transform, menu.RateUs);
        Button("RemoveAdsMenu", menu.transform, menu.RemoveAds);

        // The player, its skins first so that the saved skin index picks its child.
        game.blockPositions = Enumerable.Range(0, 3).Select(i => Make("Spawn" + i).transform).ToArray();
        // Player spawns sit at x -20, 0 and 20, all at y 1 and z -25.
        for (int i = 0; i < 3; i++) game.blockPositions[i].position = new Vector3(-20 + 20 * i, 1, -25);
        GameObject player = Piece("Player", null, Vector3.zero, new Vector3(2, 2, 2));
        player.tag = "block";
        game.player = player;
        // Made before Block is added, all inactive, each with one SkinnedMeshRenderer child.
        game.blocks = Enumerable.Range(0, 3).Select(i => Make("Skin" + i, player.transform, false)).ToArray();
        foreach (GameObject skin in game.blocks) Make<SkinnedMeshRenderer>("Mesh", skin.transform);
        var block = player.AddComponent<Block>();
        block.size = 1;
        block.sizeIncrement = 1;
        block.TargetsizePoints = 10;
        block.blockColors = new[] { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0) };
        block.hitParticles = Make<ParticleSystem>("HitParticles").gameObject;
        block.sizeText = Make("SizeText", player.transform, false);
        block.particlePoint = Make("ParticlePoint", player.transform).transform;
        block.sizeBar = sizeBar;
        block.timerLoading = Make<Image>("TimerLoading", round.transform, false);
        block.timerPro = Make<Text>("TimerPro", round.transform, false);
        block.playerName = Make<TextMesh>("NameLabel", player.transform);
        block.timer = Make<TextMesh>("TimerLabel", player.transform);
        // Moves the block 0.3 units per frame while dragging.
        player.AddComponent<ThidPersonExampleController>().MovementSpeed = 0.3f;
        var playerKill = player.AddComponent<KillManager>();
        playerKill.crown = Make("Crown", player.transform, false);

        // Blasts, kept as prefabs.
        var blast = Make<BlockBlast>("BlockBlast");
        blast.Pos = blast.transform;
        blast.force = 300;
        blast.radious = 5;
        // Four rigidbody pieces at the block's corners, all at y 0.5. i % 2 - 0.5 gives x -0.5,
        // 0.5, -0.5, 0.5, and integer i / 2 - 0.5 gives z -0.5, -0.5, 0.5, 0.5.
        blast.blockRigid = Enumerable.Range(0, 4).Select(i => Make<Rigidbody>("Piece" + i, blast.transform)).ToArray();
        for (int i = 0; i < 4; i++) blast.blockRigid[i].transform.localPosition = new Vector3(i % 2 - 0.5f, 0.5f, i / 2 - 0.5f);
        Host.Prefab(blast.gameObject);
        GameObject botBlast = Make("BotBlast");
        Make<ParticleSystem>("Sparks", Make("Effect", botBlast.transform).transform);
        Host.Prefab(botBlast);

        // Three bots and their spawn layouts.
        game.bots = new GameObject[3];
        // Three layouts of three bot spawns each, at x -30, 0 and 30. Layout 0 is at z 25, layout
        // 1 at z 20 and layout 2 at z 15.
        for (int layout = 0; layout < 3; layout++)
        {
            var positions = new GameManager.BotPositions();
            for (int i = 0; i < 3; i++) positions.bot.Add(Make("BotSpawn" + layout + i).transform);
            for (int i = 0; i < 3; i++) positions.bot[i].position = new Vector3(-30 + 30 * i, 1, 25 - 5 * layout);
            game.botPositions.Add(positions);
        }
        // Bots are named Bot1 to Bot3, tagged botblock and given KillManager ids 1 to 3. The
        // player's KillManager keeps its default id.
        for (int i = 0; i < 3; i++)
        {
            GameObject go = Piece("Bot" + (i + 1), null, Vector3.zero, new Vector3(2, 2, 2));
            go.tag = "botblock";
            Make<SkinnedMeshRenderer>("Mesh", go.transform);
            var bot = go.AddComponent<BotBlock>();
            bot.blockSpeed = 5;
            bot.size = 1;
            bot.sizeIncrement = 1;
            bot.TargetsizePoints = 10;
            bot.points = 100;
            bot.hitParticles = Make<ParticleSystem>("BotParticles" + (i + 1)).gameObject;
            bot.blockBlast = blast.gameObject;
            bot.botBlast = botBlast;
            bot.botColor = new Color(0.2f * i, 0.5f, 1);
            // Every bot gets the player's transform as its blast point and shares one blast
            // material.
            bot.blastPoint = player.transform;
            bot.particlePoint = go.transform;
            bot.transparentMaterial = new Material("Transparent");
            bot.blockBlastMaterial = blastMaterial;
            bot.playerOriginalMaterial = new[] { new Material("Player") };
            bot.blockPositions = game.blockPositions;
            var kill = go.AddComponent<KillManager>();
            kill.id = i + 1;
            kill.name = "Bot " + (i + 1);
            kill.crown = Make("Crown", go.transform, false);
            game.bots[i] = go;
        }

        // The city: a grid of props of each kind on layer 9, a sign board and a building.
        Transform city = Make("City").transform;
        for (int x = -5; x <= 5; x++)
            for (int z = -5; z <= 5; z++)
            {
                // Only cells with x + z even are used, and the origin, where the player stands, is
                // skipped. C#'s % gives -1 for an odd negative sum, which still differs from 0.
                // For example, (-1, 0) is skipped and (1, 1) is kept.
                if ((x + z) % 2 != 0 || (x == 0 && z == 0)) continue;
                // The kind cycles by Math.Abs(3x + z) % 3 through the enum values 0, 1 and 3. For
                // (1, 1), 4 % 3 = 1 picks value 1; for (-1, 1), 2 picks value 3. Points are 1 plus
                // the value, so 1, 2 or 4.
                var type = (CollisionObjects.ObjectType)new[] { 0, 1, 3 }[Math.Abs(x * 3 + z) % 3];
                Vector3 scale = type == CollisionObjects.ObjectType.Vehicle ? new Vector3(1.5f, 1, 2.5f) : Vector3.one;
                // Props sit 6 units apart, from -30 to 30 on x and z, on layer 9.
                GameObject prop = Piece(type + "_" + x + "_" + z, city, new Vector3(x * 6, 0.5f, z * 6), scale, 9);
                var eaten = prop.AddComponent<CollisionObjects>();
                eaten.type = type;
                eaten.Points = 1 + (int)type;
                eaten.thisColor = new Color(0.5f, 0.5f, 0.5f);
                // Only vehicles get a MeshRenderer and only characters get two body renderers; the
                // remaining kind has no renderer at all.
                if (type == CollisionObjects.ObjectType.Vehicle) prop.AddComponent<MeshRenderer>().material = new Material("Car");
                if (type == CollisionObjects.ObjectType.Character)
                    for (int i = 0; i < 2; i++) Make<SkinnedMeshRenderer>("Body" + i, prop.transform);
            }
        // The building at x 40 lies outside the grid, which ends at 30.
        var building = Piece("Building", city, new Vector3(40, 5, 0), new Vector3(8, 10, 8), 9).AddComponent<CollisionObjects>();
        building.type = CollisionObjects.ObjectType.Building;
        building.gameObject.AddComponent<MeshRenderer>().material = new Material("Brick");
        building.transparentMaterial = new Material("Glass");
        var sign = Piece("SignBoard", city, new Vector3(-40, 5, 0), new Vector3(1, 10, 4), 9).AddComponent<CollisionObjects>();
        sign.type = CollisionObjects.ObjectType.Building;
        sign.isStreetSignBoard = true;
        // The sign's renderer starts with the original pair, and transparentMaterials lists a pair
        // of the same length.
        sign.buildingOriginalMaterials = new[] { new Material("Board"), new Material("Pole") };
        sign.gameObject.AddComponent<MeshRenderer>().materials = sign.buildingOriginalMaterials;
        sign.transparentMaterials = new[] { new Material("Glass"), new Material("Glass") };

        // Cameras.
        var camera = Make<Camera>("Main Camera");
        // The MainCamera tag is what Unity's Camera.main looks for.
        camera.tag = "MainCamera";
        var cameras = camera.gameObject.AddComponent<CameraManager>();
        cameras.lookat = camera.gameObject.AddComponent<SmoothFollow>();
        cameras.lookat.target = player.transform;
        cameras.grayscale = camera.gameObject.AddComponent<Colorful.Grayscale>();
        cameras.subCamera = Make<Camera>("SubCamera");

        // Game over: rank slides, the watch-video button for the wheel, cross-promotion.
        var over = Make("GameOverPanel", canvas, false);
        game.gameOverPannel = over;
        game.winBar = new Sprite { name = "WinBar" };
        game.otherBar = new Sprite { name = "OtherBar" };
        // Slide heights run from 150 to -150, 100 apart.
        game.gameOverSlidePosY = new[] { 150f, 50f, -50f, -150f };
        // Player first, then Bot1 to Bot3, so Slide0 belongs to the player.
        KillManager[] kills = new[] { playerKill }.Concat(game.bots.Select(b => b.GetComponent<KillManager>())).ToArray();
        for (int i = 0; i < 4; i++)
        {
            var slide = Make<RankSlide>("Slide" + i, over.transform);
            slide.kill = kills[i];
            var bar = Make<Image>("Bar", slide.transform);
            // Each slide holds Bar with Name and Kills texts under it, the path Program reads.
            Texts(bar.transform, "Name", "Kills");
            game.rankSlides.Add(slide);
        }
        game.playerPos = Make<Text>("PlayerPos", over.transform);
        game.gameOverCoins = Make<Text>("GameOverCoins", over.transform);
        Promo<MoreGamesForEnd>("MoreGamesEnd", over.transform).GetComponent<MoreGamesForEnd>().itemNumber = 2;
        // The game-over store's ten slots sit under VideoSlots, which starts hidden.
        WatchVideoStore videos = VideoStore(over, Make("VideoSlots", over.transform, false).transform, sound);
        videos.gameOverPannel = over;
        videos.btnWatch = Button("btnWatch", over.transform, () => videos.BtnWatchVideo(30));
        Button("Continue", over.transform, game.Contnue);

        // The prize wheel.
        var spin = Make("SpinPanel", canvas, false);
        game.spinPannel = spin;
        // GameManager and the store both hold the spin panel.
        videos.spinPannel = spin;
        var wheel = Make<spinner>("Wheel", spin.transform);
        wheel.gameOverPannel = over;
        wheel.spinPannel = spin;
        wheel.spinSound = wheel.gameObject.AddComponent<AudioSource>();
        wheel.rb = wheel.gameObject.AddComponent<Rigidbody2D>();
        wheel.popUp = Make("PopUp", spin.transform, false);
        // SpinBtn's listeners run in the order added: the wheel's Reset first, then
        // GameManager.Spin below.
        wheel.spinBtn = Button("SpinBtn", spin.transform, wheel.Reset);
        // The video shows the wheel's own button again; GameManager.Spin on it keeps the spin panel open.
        videos.btnSpin = wheel.spinBtn;
        wheel.spinBtn.GetComponent<Button>().onClick.AddListener(game.Spin);
        // Prizes by segment index. Segment i sits 2 units from the wheel centre, rotated 45 * i
        // degrees about z, so segment 0 is at (0, 2) and segment 2 at (-2, 0).
        int[] prizes = { 100, 200, 50, 500, 150, 300, 75, 1000 };
        for (int i = 0; i < 8; i++)
        {
            var segment = Make<BoxCollider2D>("Segment" + i, wheel.transform);
            segment.size = new Vector2(1.6f, 1.6f);
            segment.transform.localPosition = Quaternion.AngleAxis(45 * i, Vector3.forward) * new Vector3(0, 2, 0);
            segment.gameObject.AddComponent<Item>().reward = prizes[i];
        }
        var needle = Make<needle>("Needle", spin.transform);
        // The needle sits at (0, 2), over segment 0 while the wheel is unturned.
        needle.transform.localPosition = new Vector3(0, 2, 0);
        needle.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        needle._spinner = wheel;
        needle.watchBtn = videos.btnWatch;
        needle.scoretext = Make<Text>("WheelCoins", spin.transform);
        // The needle and the wheel share one popup object.
        needle.popUp = wheel.popUp;
        needle.popUpText = Make<Text>("PopUpText", wheel.popUp.transform);
        Button("Home", spin.transform, wheel.Home);
    }
}
