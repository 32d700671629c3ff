// The game's "main" scene, built in code as Unity would load it from the scene file; art is left as blank placeholders.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds every object the scripts find by name or reach through inspector fields, the buttons wired to their
/// handlers, and the prefabs handed out by Resources.Load and the inspector. Hidden UI starts at scale 0.
/// </summary>
public static class MainScene
{
    /// <summary>
    /// Fully transparent. The look command skips any text whose alpha is 0 or less, so labels given
    /// this colour stay out of its report until a script raises their alpha.
    /// </summary>
    static readonly Color Clear = new Color(0f, 0f, 0f, 0f);
    /// <summary>
    /// Default colour of every Label and Tmp that doesn't pass its own. It is opaque, so those
    /// texts show up in look as soon as their object is drawn.
    /// </summary>
    static readonly Color Dark = new Color(0.2f, 0.2f, 0.2f, 1f);
    /// <summary>
    /// Red with alpha 0: the connection-error labels start invisible, and look skips them until a
    /// script gives them alpha.
    /// </summary>
    static readonly Color ErrorRed = new Color(1f, 0f, 0f, 0f);

    /// <summary>Registered as Host.SceneBuilder; only "main" exists.</summary>
    public static void Build(string sceneName)
    {
        // Any other scene name logs an error and builds nothing, so the scene stays as it was.
        if (sceneName != "main")
        {
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: only \"main\" exists.");
            return;
        }
        // Runs first so the Resources "Prefab/…" entries exist before any script starts. The Point
        // goes to MazeSetManager, and the three map pieces are shared by the select-screen map and
        // the in-game map.
        GameObject point = BuildPrefabs(out GameObject mapWall, out GameObject mapDoor, out GameObject mapHool);

        // The world: cameras, managers, sound and ads.
        GameObject mainCamera = Node("Main Camera", null);
        // Unity's Camera.main looks up this tag. The look command instead finds the object by its
        // name, "Main Camera".
        mainCamera.tag = "MainCamera";
        // y 0.5 matches the Points' height. Look reports the cell as the rounded x and z of this
        // position, and flags y below 0 as fallen below the floor.
        mainCamera.transform.position = new Vector3(0f, 0.5f, 0f);
        mainCamera.AddComponent<Camera>();
        // A Rigidbody without gravity keeps the camera from dropping while still letting its
        // sphere raise trigger and collision events with doors, traps and pick-ups.
        Rigidbody body = mainCamera.AddComponent<Rigidbody>();
        body.useGravity = false;
        // Radius 0.5 at y 0.5 puts the sphere's lowest point at y 0. The door trigger distances
        // below are measured against this sphere.
        mainCamera.AddComponent<SphereCollider>().radius = 0.5f;
        mainCamera.AddComponent<Swipe>();

        GameObject fastCamera = Node("FastCamera", null);
        fastCamera.transform.position = new Vector3(1f, 3f, -3f);
        fastCamera.AddComponent<Camera>();
        DoorLookAt doorLookAt = fastCamera.AddComponent<DoorLookAt>();
        doorLookAt.MainCamera = mainCamera;
        // Starts disabled, so the fast camera does not track the main camera until some script
        // turns DoorLookAt on.
        doorLookAt.enabled = false;
        fastCamera.AddComponent<FastCameraRotate>();

        GameObject titleCamera = Node("TitleCamera", null);
        titleCamera.AddComponent<Camera>();
        titleCamera.AddComponent<TweenYoyo>();
        ClearText clearText = titleCamera.AddComponent<ClearText>();
        ClearText2 clearText2 = titleCamera.AddComponent<ClearText2>();
        // While the object is inactive, Unity runs neither Awake nor Start for its components, so
        // the two result reveals wait until ClearManager activates this camera.
        titleCamera.SetActive(false);

        Node("MazeSetManager", null).AddComponent<MazeSetManager>().Point = point;
        CameraManager cameraManager = Node("CameraManager", null).AddComponent<CameraManager>();

        GameObject soundManager = Node("SoundManager", null);
        // Three sources, each holding a named placeholder clip "source0" to "source2". SoundBgm
        // gets its own clips through its fields.
        for (int i = 0; i < 3; i++) soundManager.AddComponent<AudioSource>().clip = Clip("source" + i);
        SoundBgm soundBgm = soundManager.AddComponent<SoundBgm>();
        soundBgm.AudioClip1 = Clip("MainBgm");
        soundBgm.AudioClip2 = Clip("MissionBgm");
        soundBgm.AudioClip3 = Clip("ItemGet");
        soundBgm.AudioClip4 = Clip("DoorClose");
        soundBgm.AudioClip5 = Clip("DoorOpen");
        soundBgm.AudioClip6 = Clip("Enemy");
        soundBgm.AudioClip7 = Clip("Click");
        soundBgm.AudioClip8 = Clip("Paper");
        soundBgm.AudioClip9 = Clip("DoorDown");

        SettingManager settingManager = Node("SettingManager", null).AddComponent<SettingManager>();
        // The hint button's script is made before GameManagar's, so its Start runs first: a retry starts the stage
        // from GameManagar.Start, and GameStart asks the hint button to colour itself at once.
        GameObject hintButton = Panel("hintButton", null, 1f, 1f);
        HintOn hint = hintButton.AddComponent<HintOn>();
        GameManagar game = Node("GameManagar", null).AddComponent<GameManagar>();
        game._SoundBgm = soundBgm;

        GameObject admob = Node("Admob", null);
        AdmobScript admobScript = admob.AddComponent<AdmobScript>();
        admobScript.AndroidBannerUnitId = "banner-placeholder";
        admobScript.Android_Interstitial = "interstitial-placeholder";
        admob.AddComponent<GoogleMobileAdsResetScript>().AndroidBannerUnitId = "banner-placeholder";
        InterstitialScript interstitial = Node("Interstitial", null).AddComponent<InterstitialScript>();
        interstitial.Android_Interstitial = "interstitial-placeholder";

        // The start canvas: title, stage select, stage preview, bonus panels and the stage intro.
        Transform start = Canvas("StartCanvas", true);
        // A full-screen opaque panel. For click and look, it covers every object that comes before
        // it in draw order. It does not cover its own children or the panels after it under
        // StartCanvas.
        GameObject titlePanel = FullScreen(Panel("titlePanel", start, 1f, 1f));
        titleScript title = titlePanel.AddComponent<titleScript>();
        Label("TitleText", titlePanel.transform, "MAZE");
        Label("TapToStartText", titlePanel.transform, "TAP TO START").gameObject.AddComponent<FlashingText>();
        Label("VersionText", titlePanel.transform, "").gameObject.AddComponent<StartText>().TextCode = "ver 1.0";
        GameObject icons = Ui("IconPreview", titlePanel.transform, 0f, 0f);
        // Only two named sprites with no art. IconPreview gets nothing else to show.
        icons.AddComponent<IconPreview>().icons = new[] { new Sprite { name = "icon0" }, new Sprite { name = "icon1" } };
        icons.AddComponent<StartScale>();
        Social share = titlePanel.AddComponent<Social>();
        Btn("StartButton", titlePanel.transform, title.StartClick);
        Btn("TitleShareButton", titlePanel.transform, share.OnShareClick);

        // x scale 0 and alpha 0. WhyHidden walks up the parents, so every stage button and label
        // under this panel counts as hidden until a script gives the panel an x scale.
        GameObject buttonPanel = FullScreen(Panel("ButtonPanel", start, 0f, 1f, 0f));
        Image buttonImage = buttonPanel.GetComponent<Image>();
        // The same Image instance goes to both titleScript and GameManagar, so a change made by
        // either one is seen by the other.
        title.ButtonImage = buttonImage;
        game.ButtonImage = buttonImage;
        StageSelect stageSelect = buttonPanel.AddComponent<StageSelect>();
        Transform select = buttonPanel.transform;
        game.CharaImage = Panel("CharaImage", select, 1f, 1f).GetComponent<Image>();
        Label("HintPointLabel", select, "ヒントポイント");
        Text startHintPoint = Label("StartHintPointText", select, "");
        // CoinUpCount gets the very label it sits on, and DailyBonus and RewardOn write to that
        // same label further down.
        startHintPoint.gameObject.AddComponent<CoinUpCount>().text = startHintPoint;
        game.StartHintPointText = startHintPoint;
        Label("StarPointLabel", select, "★");
        game.StartStarPointText = Label("StartStarPointText", select, "");

        // 31 slots so that the index equals the stage level. Slot 0 is never filled.
        var stageButtons = new GameObject[31];
        for (int level = 1; level <= 30; level++)
        {
            // Stage buttons are Ui objects at scale 0,0 with no Image of their own. MakeButton
            // adds the Image, and the button stays hidden until a script scales it up.
            StageButton stage = Ui("Stage" + level + "Button", select, 0f, 0f).AddComponent<StageButton>();
            stage.Level = level;
            stage._StageSelect = stageSelect;
            // Integer division groups stages in tens. Level 10 gives 19/10 = 1, level 11 gives
            // 20/10 = 2, and level 30 gives 39/10 = 3.
            stage.gameObject.AddComponent<ButtonScale>().StageLevel = (level + 9) / 10;
            MakeButton(stage.gameObject, stage.OnClick);
            stageButtons[level] = stage.gameObject;
        }
        // Each unlock button takes ten consecutive stage buttons. 11 takes stages 11–20, 21 takes
        // stages 21–30, and the coming-soon button also takes 21–30, with a star count of 91.
        UnLockScript unlock2 = UnlockButton("UnLockButton2", select, 1, 20, stageButtons, 11);
        UnLockScript unlock3 = UnlockButton("UnLockButton3", select, 2, 50, stageButtons, 21);
        UnLockScript comingSoon = UnlockButton("ComingSoonButton", select, 3, 91, stageButtons, 21);
        unlock2.NextUnLockButton = unlock3.gameObject;
        unlock3.NextUnLockButton = comingSoon.gameObject;
        // The chain ends at the coming-soon button, which names itself as its own next button.
        comingSoon.NextUnLockButton = comingSoon.gameObject;

        Social2 progressShare = buttonPanel.AddComponent<Social2>();
        // Created with ErrorRed, so it is invisible and look skips it until Social2 changes its
        // colour.
        progressShare.InternetErrorText = Label("ShareErrorText", select, "インターネットに接続してください", ErrorRed);
        Btn("SelectShareButton", select, progressShare.OnShareClick);
        GameObject allClear = Btn("AllClearButton", select, progressShare.OnShareClick).gameObject;
        // Hidden by x and y scale 0, and non-interactable as well. Click refuses it for the first
        // of these reasons.
        allClear.transform.localScale = new Vector3(0f, 0f, 1f);
        allClear.GetComponent<Button>().interactable = false;
        allClear.AddComponent<UnLockScript2>().SetStarPoint = 0;
        Btn("StoreButton", select, buttonPanel.AddComponent<GBpage>().Onclick);
        SoundScript soundToggle = buttonPanel.AddComponent<SoundScript>();
        Transform soundButton = Btn("SoundButton", select, soundToggle.Onclick).transform;
        // The two sound images differ only in alpha. The on image is opaque and the off image is
        // transparent, so a script can switch between them by changing alpha.
        Panel("SoundOnImage", soundButton, 1f, 1f);
        Panel("SoundOffImage", soundButton, 1f, 1f, 0f);
        MenuManaget oldMenu = buttonPanel.AddComponent<MenuManaget>();
        Btn("Level01Button", select, oldMenu.Level01);
        Btn("Level02Button", select, oldMenu.Level02);
        Btn("Level07Button", select, oldMenu.Level07);

        // Scale 0 by 0.5. The x scale of 0 alone is enough for WhyHidden to report the map and its
        // buttons as hidden.
        GameObject selectMap = Panel("SelectMap", start, 0f, 0.5f);
        stageSelect.StageMap = selectMap;
        StageMapManager selectMapView = Ui("SelectMapView", selectMap.transform, 1f, 1f).AddComponent<StageMapManager>();
        MapPieces(selectMapView, mapWall, mapDoor, mapHool);
        stageSelect._StageMapManager = selectMapView;
        Label("StageLabel", selectMap.transform, "STAGE");
        stageSelect.StageLevelText = Label("StageLevelText", selectMap.transform, "");
        stageSelect.Star3Text = Label("Star3Text", selectMap.transform, "");
        stageSelect.Star2Text = Label("Star2Text", selectMap.transform, "");
        stageSelect.Star1Text = Label("Star1Text", selectMap.transform, "");
        Btn("GoButton", selectMap.transform, game.Go);
        stageSelect.MissionButton = Btn("MissionButton", selectMap.transform, game.MissionGo).gameObject;
        // All three axes are 0 here, while most hidden buttons keep z at 1. WhyHidden checks only
        // x and y, so both forms count as hidden.
        stageSelect.MissionButton.transform.localScale = new Vector3(0f, 0f, 0f);
        Btn("CancelButton", selectMap.transform, stageSelect.Cancel);

        // Scale (1, 0): the y scale of 0 hides the panel until DailyBonus or another script opens
        // it.
        GameObject dailyBonus = Panel("DailyBonusPanel", start, 1f, 0f);
        dailyBonus.AddComponent<DailyBonus>().HintPointText = startHintPoint;
        title.DailyBonusPanel = dailyBonus;
        Label("DailyBonusText", dailyBonus.transform, "デイリーボーナス！ ヒントポイント+1");

        GameObject rewardBonus = Panel("RewardBonusPanel", start, 1f, 0f);
        rewardBonus.AddComponent<RewardOn>().HintPointText = startHintPoint;
        Label("RewardBonusText", rewardBonus.transform, "ヒントポイント+3");
        GameObject rewardPanel = Panel("RewardPanel", start, 1f, 0f);
        InformationIO rewardBoard = rewardPanel.AddComponent<InformationIO>();
        Label("RewardInfoText", rewardPanel.transform, "動画を見てヒントポイント+3（1時間に1回）");
        // Created with no handlers: the empty params array adds no listener. The rewarded-ad
        // handler is attached only once UnityReward exists on the same object.
        Button rewardButton = Btn("ReWardButton", rewardPanel.transform);
        rewardButton.gameObject.AddComponent<ResumeTime>();
        UnityReward reward = rewardButton.gameObject.AddComponent<UnityReward>();
        reward.RewardOn = rewardBonus;
        reward.InternetErrorText = Label("RewardErrorText", rewardPanel.transform, "インターネットに接続してください", ErrorRed);
        rewardButton.onClick.AddListener(reward.ShowRewardedAd);
        Btn("RewardCloseButton", rewardPanel.transform, rewardBoard.BoardClose);
        // The open button sits on the stage-select panel, while the close button sits inside the
        // reward panel. Both act on the same InformationIO.
        Btn("RewardOpenButton", select, rewardBoard.BoardOpen);

        string[] letters = { "S", "T", "A", "G", "E" };
        var stageLetters = new GameObject[5];
        // The five letters are built in order S, T, A, G, E at scale (0, 1), so each one is hidden
        // by its x scale. Each is handed to its own GameManagar field.
        for (int i = 0; i < 5; i++) stageLetters[i] = Label("StageText_" + letters[i], start, letters[i], Dark, 0f, 1f).gameObject;
        game.StageText_S = stageLetters[0];
        game.StageText_T = stageLetters[1];
        game.StageText_A = stageLetters[2];
        game.StageText_G = stageLetters[3];
        game.StageText_E = stageLetters[4];
        game.StageNumber = Label("StageNumberText", start, "", Dark, 0f, 1f);
        // Two fields point at the same label: one as the Text, one as its GameObject.
        game.StageNumberText = game.StageNumber.gameObject;
        game.ChallengeModeText = Label("ChallengeModeText", start, "CHALLENGE MODE", Dark, 0f, 0f).gameObject;
        game.MissionImage = Panel("MissionImage", start, 0f, 0f);
        game.MissionContentsText = Label("MissionContentsText", game.MissionImage.transform, "");
        // Created transparent, so look skips it until its colour is changed.
        game.ClearedText = Label("ClearedText", game.MissionImage.transform, "クリア済み", Clear);
        // Full-screen and transparent. Once StartPanelFead lifts its alpha to 0.5 or more, click
        // and look treat it as covering everything drawn before it, which includes the title and
        // stage-select UI.
        FullScreen(Panel("StartFeadPanel", start, 1f, 1f, 0f)).AddComponent<StartPanelFead>();

        // The game canvas (off until the stage starts): the HUD, message window, letter, map, settings and how-to.
        Transform gameCanvas = Canvas("GameCanvas", false);
        GameObject mainPanel = Ui("MainPanel", gameCanvas, 1f, 1f);
        mainPanel.AddComponent<SafeAreaBounds>();
        Transform hud = mainPanel.transform;
        // These HUD panels start at alpha 0 under StartUiFade. A transparent image is never
        // treated as a cover, and it does not stop its own button from being clicked.
        GameObject compasse = Panel("Compasse", hud, 1f, 1f, 0f);
        compasse.AddComponent<StartUiFade>();
        compasse.AddComponent<Compasse>().MainCamera = mainCamera;
        GameObject compasseImage = Panel("CompasseImage", hud, 1f, 1f, 0f);
        compasseImage.AddComponent<StartUiFade>();
        GameObject mapButton = Panel("MapButton", hud, 1f, 1f, 0f);
        mapButton.AddComponent<StartUiFade>();
        ToMap toMap = mapButton.AddComponent<ToMap>();
        // WhyNotClickable does not look at image alpha. The map button can therefore be clicked as
        // soon as GameCanvas is on, even while it is still fully transparent.
        MakeButton(mapButton, toMap.Onclick);
        Panel("MainHintPointFrame", hud, 1f, 1f, 0f).AddComponent<StartUiFade>();
        Panel("MainHintPointImage", hud, 1f, 1f, 0f).AddComponent<StartUiFade>();
        game.MainHintPointText = Label("MainHintPointText", hud, "");
        GameObject settingButtonObject = Panel("SettingButton", hud, 1f, 1f, 0f);
        settingButtonObject.AddComponent<StartUiFade>();
        SettingButton settingButton = settingButtonObject.AddComponent<SettingButton>();
        MakeButton(settingButtonObject, settingButton.OnClick);
        GameObject mainFootCount = Panel("MainFootCount", hud, 1f, 1f, 0f);
        mainFootCount.AddComponent<StartUiFade>();
        // Starts white with alpha 0, so look leaves it out until StartFadeText raises the alpha.
        game.FootCountText = Tmp("FootCountText", hud, "0", new Color(1f, 1f, 1f, 0f));
        game.FootCountText.gameObject.AddComponent<StartFadeText>();
        game.SrashText = Tmp("SrashText", hud, "/");
        game.FootMaxText = Tmp("FootMaxText", hud, "");
        game.ChallengeText = Tmp("ChallengeText", hud, "MISSION", Clear);
        // FootCount is given the same text objects that GameManagar holds, so both scripts write
        // to one display.
        FootCount footCount = mainFootCount.AddComponent<FootCount>();
        footCount.Count = game.FootCountText;
        footCount.CountObject = game.FootCountText.gameObject;
        footCount.Srash = game.SrashText;
        Tmp("MainStageText", hud, "STAGE", new Color(1f, 1f, 1f, 0f)).gameObject.AddComponent<StartFadeText>();
        game.TrueStageLevelText1 = Tmp("MainStageNumber", hud, "", new Color(1f, 1f, 1f, 0f));
        game.TrueStageLevelText1.gameObject.AddComponent<StartFadeText>();
        GameObject keyImage = Panel("KeyImage", hud, 1f, 1f);
        Mark(keyImage, "カギ");
        // Deactivated after Mark has added its Text, so the key symbol shows in look only once
        // CameraManager activates the image.
        keyImage.SetActive(false);
        cameraManager.KeyImage = keyImage;

        // The message window slides between y -500 (below the screen's bottom edge) and -200 within this area.
        GameObject textFeildObject = Panel("TextFeild", Ui("MessageArea", gameCanvas, 1f, 1f).transform, 1f, 1f);
        // A parent at -560 and a window at -500 put the window at world y -1060 relative to the
        // canvas when it is at the origin. On a 1920-pixel-high screen the limit is 960, so
        // WhyHidden reports it off screen. At -200, the window sits at -760 and is on screen.
        textFeildObject.transform.parent.localPosition = new Vector3(0f, -560f, 0f);
        textFeildObject.transform.localPosition = new Vector3(0f, -500f, 0f);
        TextFeild textFeild = textFeildObject.AddComponent<TextFeild>();
        textFeild.text = Label("TextFeildText", textFeildObject.transform, "", Dark);
        textFeild.NextArrow = Panel("NextArrow", textFeildObject.transform, 1f, 1f, 0f).GetComponent<Image>();
        textFeild.LetterButton = Btn("LetterButton", textFeildObject.transform, textFeild.LetterOn).gameObject;
        // Kept at scale 0 inside the window until TextFeild shows it. The letter panel, with scale
        // (1, 0), is hidden the same way.
        textFeild.LetterButton.transform.localScale = new Vector3(0f, 0f, 1f);
        textFeild.LetterPanel = Panel("LetterPanel", gameCanvas, 1f, 0f);
        textFeild.LetterText = Tmp("LetterText", textFeild.LetterPanel.transform, "", Dark);
        Btn("LetterCloseButton", textFeild.LetterPanel.transform, textFeild.LetterClose);

        // The x scale of 0 hides the whole map, including the hint button once that button is
        // moved in here.
        GameObject mapPanel = Panel("MapPanel", gameCanvas, 0f, 0.35f);
        Transform map = mapPanel.transform;
        MapPieces(mapPanel.AddComponent<StageMapManager>(), mapWall, mapDoor, mapHool);
        Tmp("MapStageLabel", map, "STAGE");
        game.TrueStageLevelText2 = Tmp("MapStageNumber", map, "");
        game.FootMax3Text = Label("FootMax3Text", map, "");
        game.FootMax2Text = Label("FootMax2Text", map, "");
        game.FootMax1Text = Label("FootMax1Text", map, "");
        GameObject playerMaker = Panel("PlayerMaker", map, 1f, 1f, 0f);
        playerMaker.AddComponent<PlayerMaker>().Camera = mainCamera.transform;
        GameObject enemyMaker = Panel("EnemyMaker", map, 1f, 1f, 0f);
        enemyMaker.AddComponent<EnemyMaker>();
        // Passing false keeps the button's local position and scale. DrawOrder is rebuilt on every
        // click and look, so from now on the button is drawn, and hidden, as part of MapPanel.
        hintButton.transform.SetParent(map, false);
        // The panel already has an Image, so MakeButton adds only the Button and its listener.
        MakeButton(hintButton, hint.HintOnClick);
        hint.PlayerMaker = playerMaker;
        hint.EnemyMaker = enemyMaker;
        hint.KeyMaker = Panel("KeyMaker", map, 1f, 1f, 0f);
        hint.PlayerTextMaker = Panel("PlayerTextMaker", map, 1f, 1f, 0f);
        hint.PlayerText = Label("PlayerText", hint.PlayerTextMaker.transform, "あなた", Clear);
        hint.EnemyTextMaker = Panel("EnemyTextMaker", map, 1f, 1f, 0f);
        hint.EnemyText = Label("EnemyText", hint.EnemyTextMaker.transform, "敵", Clear);
        hint.KeyTextMaker = Panel("KeyTextMaker", map, 1f, 1f, 0f);
        hint.KeyText = Label("KeyText", hint.KeyTextMaker.transform, "カギ", Clear);
        hint.HintText = Label("HintText", hintButton.transform, "ヒント");
        // Transparent until HintOn shows the timer.
        hint.TimerText = Label("TimerText", hintButton.transform, "", Clear);
        hint.PointDownText1 = Label("PointDownText1", hintButton.transform, "-1");
        hint.CoinImage = Panel("CoinImage", hintButton.transform, 1f, 1f).GetComponent<Image>();
        hint.PointDownText2 = Label("PointDownText2", hintButton.transform, "pt");
        hint.ReWordImage = Panel("ReWordImage", hintButton.transform, 1f, 1f, 0f).GetComponent<Image>();
        hint.HintPointText = game.MainHintPointText;
        hintButton.AddComponent<UnityAdsExample>().InternetErrorText = Label("HintErrorText", map, "インターネットに接続してください", ErrorRed);
        game.HintButton = hintButton;
        // Sits directly on GameCanvas, not inside the map, at scale 0. It calls the same ToMap
        // handler as the map button, so one script both opens and closes the map.
        Btn("MapCloseButton", gameCanvas, toMap.Onclick).transform.localScale = new Vector3(0f, 0f, 1f);

        GameObject settingPanel = Panel("SettingPanel", gameCanvas, 0.35f, 0f);
        settingManager.SoundOn = Btn("SoundOnButton", settingPanel.transform, settingManager.SoundOnClick).gameObject;
        settingManager.SoundOff = Btn("SoundOffButton", settingPanel.transform, settingManager.SoundOffClick).gameObject;
        settingManager.Forward = Btn("TurnForwardButton", settingPanel.transform, settingManager.turnForwardClick).gameObject;
        settingManager.Reverse = Btn("TurnReverseButton", settingPanel.transform, settingManager.turnReverseClick).gameObject;
        // The close button sits outside the settings panel, on the canvas itself. It calls
        // SettingButton, not SettingManager.
        Btn("SettingCloseButton", gameCanvas, settingButton.CloseClick).transform.localScale = new Vector3(0f, 0f, 1f);

        GameObject howTo = Panel("HowToBoard", gameCanvas, 0f, 0f);
        HowToClose howToClose = howTo.AddComponent<HowToClose>();
        Label("HowToText", howTo.transform, "上/スワイプ上: 1マス進む　下: 戻る　左右: 向きを変える。カギを取って出口の扉へ！");
        // Like the map and settings close buttons: placed on the canvas at scale 0 and left for a
        // script to reveal.
        Btn("HowToCloseButton", gameCanvas, howToClose.OnClick).transform.localScale = new Vector3(0f, 0f, 1f);

        // The clear and dead screens (on the game canvas, above the HUD).
        GameObject clearPanel = FullScreen(Panel("ClearPanel", gameCanvas, 0f, 0f, 0f));
        clearPanel.AddComponent<FadeScript>();
        Transform clear = clearPanel.transform;
        // A plain node with no RectTransform, which exists only to carry ClearManager and the
        // panels, cameras and texts wired to it below.
        ClearManager result = Node("ClearManager", clear).AddComponent<ClearManager>();
        result.MainPanel = mainPanel;
        result.Compasse = compasse;
        result.CompasseImage = compasseImage;
        result.KeyImage = keyImage;
        result.MapPanel = mapPanel;
        result.TitleCamera = titleCamera;
        result.StageText = Label("ClearStageText", clear, "STAGE", Dark, 0f, 0f).gameObject;
        result.StageNumberText = Tmp("ClearStageNumber", clear, "");
        result.StageNumber = result.StageNumberText.gameObject;
        // The number is already at scale 0 from the Tmp call's z default, but this sets x and y to
        // 0 again explicitly.
        result.StageNumber.transform.localScale = new Vector3(0f, 0f, 1f);
        // "CLEAR" has five characters, which fill Text1 to Text5 in order.
        TextRotateScale[] clearLetters = PopLetters("ClearText", clear, "CLEAR");
        result.Text1 = clearLetters[0];
        result.Text2 = clearLetters[1];
        result.Text3 = clearLetters[2];
        result.Text4 = clearLetters[3];
        result.Text5 = clearLetters[4];
        // Mark gives the star panel a star character as Text and returns the panel's Image. Each
        // star starts at scale 0,0, and the big stars at alpha 0 as well.
        result.NoStar1 = Mark(Panel("NoStar1", clear, 0f, 0f), "☆");
        result.NoStar2 = Mark(Panel("NoStar2", clear, 0f, 0f), "☆");
        result.NoStar3 = Mark(Panel("NoStar3", clear, 0f, 0f), "☆");
        result.Star1 = Mark(Panel("Star1", clear, 0f, 0f), "★");
        result.Star2 = Mark(Panel("Star2", clear, 0f, 0f), "★");
        result.Star3 = Mark(Panel("Star3", clear, 0f, 0f), "★");
        result.BigStarImage1 = Mark(Panel("BigStarImage1", clear, 0f, 0f, 0f), "★");
        result.BigStarImage2 = Mark(Panel("BigStarImage2", clear, 0f, 0f, 0f), "★");
        result.BigStarImage3 = Mark(Panel("BigStarImage3", clear, 0f, 0f, 0f), "★");
        result.PointImage = Panel("PointImage", clear, 0f, 0f);
        result.MissionText = Tmp("MissionText", clear, "MISSION CLEAR", Dark, 0f, 0f);
        result.StepCount = Tmp("StepCount", clear, "0", Dark, 0f, 0f);
        result.StepCount.gameObject.AddComponent<StepCount>().text = result.StepCount;
        result.Srash = Tmp("Srash", clear, "/", Dark, 0f, 0f);
        result.FootMax = Tmp("ClearFootMax", clear, "", Dark, 0f, 0f);
        // The clear screen's footstep maximum is also handed to GameManagar, which can fill it in.
        game.ClearFootMaxText = result.FootMax;
        Label("ClearHintPointLabel", clear, "ヒントポイント");
        result.ClearHintPointText = Tmp("ClearHintPointText", clear, "");
        result.BonusText = Panel("BonusText", clear, 1f, 0f);
        Label("BonusLabel", result.BonusText.transform, "ミッションボーナス！ ヒントポイント+3");
        result.HintPointText = Tmp("BonusHintPoint", result.BonusText.transform, "");
        // Two objects: the TMP number carries a CoinUpCount, and that counter writes into a
        // separate legacy Text created right here.
        result.HintPointText.gameObject.AddComponent<CoinUpCount>().text = Label("BonusHintPointCount", result.BonusText.transform, "");
        Retry retry = clearPanel.AddComponent<Retry>();
        retry.Interstitial = true;
        retry._InterstitialScript = interstitial;
        result.RetryButton = Btn("ClearRetryButton", clear, retry.OnClick).gameObject;
        result.NextButton = Btn("ClearNextButton", clear, clearPanel.AddComponent<NextStage>().OnClick).gameObject;
        GameObject arrow = Panel("Arrow", result.NextButton.transform, 1f, 1f);
        // FlashingImage is disabled from the start, so the arrow does not flash until a script
        // enables it.
        arrow.AddComponent<FlashingImage>().enabled = false;
        result.Arrow = arrow.GetComponent<Image>();
        ToMenu toMenu = clearPanel.AddComponent<ToMenu>();
        result.MenuButton = Btn("ClearMenuButton", clear, toMenu.OnClick).gameObject;
        // Each of the three result buttons gets a ClearMap in addition to its own click handler.
        // The dead screen's buttons get one too.
        foreach (GameObject b in new[] { result.RetryButton, result.NextButton, result.MenuButton }) b.AddComponent<ClearMap>();
        result.SocialButton = Btn("ClearShareButton", clear, clearPanel.AddComponent<Social3>().OnShareClick).gameObject;

        // The results reveals, started when ClearManager turns the title camera on.
        TextRotateScale[] escape = PopLetters("EscapeText", clear, "ESCAPE");
        clearText2.Text1 = escape[0];
        clearText2.Text2 = escape[1];
        clearText2.Text3 = escape[2];
        clearText2.Text4 = escape[3];
        clearText2.Text5 = escape[4];
        clearText2.Text6 = escape[5];
        clearText2.MapPanel = Inactive(Panel("ClearMapImage", clear, 1f, 1f));
        clearText2.Admob = admob;
        clearText2.RetryButton = result.RetryButton;
        clearText2.NextButton = result.NextButton;
        clearText2.MenuButton = result.MenuButton;
        GameObject board = Panel("ResultBoard", clear, 1f, 1f);
        // Slots 0 and 1 are special: 0 is never used, and 1 holds the board itself. Slots 2 to 18
        // hold inactive sparkle children, so ClearText receives eighteen objects, the first being
        // their parent.
        var sparkles = new GameObject[19];
        sparkles[1] = board;
        for (int i = 2; i <= 18; i++) sparkles[i] = Inactive(Panel("Sparkle" + i, board.transform, 1f, 1f));
        clearText.Text1 = sparkles[1];
        clearText.Text2 = sparkles[2];
        clearText.Text3 = sparkles[3];
        clearText.Text4 = sparkles[4];
        clearText.Text5 = sparkles[5];
        clearText.Text6 = sparkles[6];
        clearText.Text7 = sparkles[7];
        clearText.Text8 = sparkles[8];
        clearText.Text9 = sparkles[9];
        clearText.Text10 = sparkles[10];
        clearText.Text11 = sparkles[11];
        clearText.Text12 = sparkles[12];
        clearText.Text13 = sparkles[13];
        clearText.Text14 = sparkles[14];
        clearText.Text15 = sparkles[15];
        clearText.Text16 = sparkles[16];
        clearText.Text17 = sparkles[17];
        clearText.Text18 = sparkles[18];
        clearText.MapPanel = Inactive(Panel("ResultMap", board.transform, 1f, 1f));
        clearText.StepCntText = Label("ResultStepLabel", board.transform, "歩数").gameObject;
        clearText.StepCount = result.StepCount.gameObject;
        clearText.HintCntText = Label("ResultHintLabel", board.transform, "ヒント回数").gameObject;
        Text hintCount = Label("ResultHintCount", board.transform, "");
        hintCount.gameObject.AddComponent<HintCount>().text = hintCount;
        clearText.HintCount = hintCount.gameObject;
        clearText.ClearTimeText = Label("ResultTimeLabel", board.transform, "タイム").gameObject;
        clearText.ClearTime = Label("ResultTime", board.transform, "--:--").gameObject;
        clearText.StepRank = Inactive(Panel("StepRank", board.transform, 1f, 1f));
        clearText.HintRank = Inactive(Panel("HintRank", board.transform, 1f, 1f));
        clearText.TimeRank = Inactive(Panel("TimeRank", board.transform, 1f, 1f));
        clearText.RankText = Label("ResultRankLabel", board.transform, "RANK").gameObject;
        // Scale 3 by 3 and rotated 45 degrees, with RankTextScale added before the rank is
        // deactivated.
        GameObject rank = Label("ResultRank", board.transform, "S", Dark, 3f, 3f).gameObject;
        rank.transform.localRotation = Quaternion.Euler(0f, 0f, 45f);
        rank.AddComponent<RankTextScale>();
        clearText.Rank = Inactive(rank);
        clearText.Button = Inactive(Btn("ResultMenuButton", board.transform, toMenu.OnClick).gameObject);
        // Deactivated last, after all its children are in place. The children keep their own
        // active flags, and those hidden with Inactive stay off when the board comes on.
        board.SetActive(false);

        // Set up like the clear panel: full-screen, scale 0 and transparent, with FadeScript. Its
        // buttons and red title stay hidden until a script scales and fades it in.
        GameObject deadPanel = FullScreen(Panel("DeadPanel", gameCanvas, 0f, 0f, 0f));
        deadPanel.AddComponent<FadeScript>();
        DeadText dead = deadPanel.AddComponent<DeadText>();
        dead.text = Label("DeadTitleText", deadPanel.transform, "GAME OVER", ErrorRed);
        dead.text.gameObject.AddComponent<DownText>();
        // Retry on this screen goes through InterstitialRetry.Show. The clear screen's retry uses
        // Retry instead.
        dead.RetryButton = Btn("DeadRetryButton", deadPanel.transform, deadPanel.AddComponent<InterstitialRetry>().Show).gameObject;
        dead.MenuButton = Btn("DeadMenuButton", deadPanel.transform, toMenu.OnClick).gameObject;
        dead.RetryButton.AddComponent<ClearMap>();
        dead.MenuButton.AddComponent<ClearMap>();

        // The fade mask of the enemy intro, on a canvas of its own so it covers the screen before the HUD is on.
        GameObject feadMask = FullScreen(Panel("FeadMask", Canvas("FadeCanvas", true), 1f, 1f, 0f));
        feadMask.AddComponent<FadeUI>();
        game.FeadMask = feadMask;
        // A second full-screen panel inside the mask. Its Image is what GameManagar holds.
        game.FeadPanel = FullScreen(Panel("FeadPanel", feadMask.transform, 1f, 1f, 0f)).GetComponent<Image>();
    }

    /// <summary>The prefabs: Resources "Prefab/…" entries, the Point and the three mini-map pieces.</summary>
    static GameObject BuildPrefabs(out GameObject mapWall, out GameObject mapDoor, out GameObject mapHool)
    {
        // Points sit at y 0.5 (the camera's height) on layer 11; the camera's one-unit ray reaches the next one at 0.9.
        GameObject point = Solid("Point", "Point", new Vector3(0.2f, 0.2f, 0.2f), new Vector3(0f, 0f, 0f), true);
        point.layer = 11;
        // A solid floor tile: 1 by 1 and a quarter unit high. It is not a trigger.
        Prefab("BaseCube", Solid("BaseCube", "Untagged", new Vector3(1f, 0.25f, 1f), new Vector3(0f, 0f, 0f), false));
        foreach (string name in new[] { "Wall", "EndWall" })
        {
            // A wall on a cell edge: 0.45 from the cell centres on both sides; it comes down (or up) to y 0.55.
            GameObject wall = Solid(name, name, new Vector3(1f, 1f, 0.1f), new Vector3(0f, 0f, 0f), false);
            // The mesh renderer starts disabled, so the wall has no visible shape of its own until
            // a script turns it on.
            wall.AddComponent<MeshRenderer>().enabled = false;
            wall.AddComponent<WallUp>();
            Prefab(name, wall);
        }
        // A door stands 0.48 from the centre of its cell, in front of the end wall (0.43 to 0.53); its local -x
        // points out of the maze. The trigger lies just beyond the sphere of a camera standing in the cell (0.51
        // to 0.9), so it overlaps the end wall and is reached only when the camera walks through the door.
        GameObject door = Solid("door_02", "Door", new Vector3(0.1f, 1f, 0.8f), new Vector3(0f, 0.5f, 0f), false);
        door.AddComponent<DoorUp>();
        // The fake door gets the same trigger. Only the Fake flag on its DoorOpen differs.
        DoorTrigger(door, false);
        Prefab("door_02", door);
        GameObject fake = Solid("door_Fake", "FakeDoor", new Vector3(0.1f, 1f, 0.8f), new Vector3(0f, 0.5f, 0f), false);
        fake.AddComponent<DoorUp2>();
        DoorTrigger(fake, true);
        Prefab("door_Fake", fake);
        // The trap: touched only by a camera standing on its cell (its top at 0.12 is above the camera's lowest point).
        GameObject trap = Solid("DownCube", "Untagged", new Vector3(0.8f, 0.5f, 0.8f), new Vector3(0f, 0f, 0f), true);
        trap.AddComponent<DownCube>();
        Prefab("DownCube", trap);
        // Pick-ups on layer 2 (Ignore Raycast), so the camera's step ray passes them and reaches their cell's Point.
        GameObject key = PickUp("Key_gold", "KeyModel");
        key.AddComponent<PlayerGetCollsion>().KeyModel = key.transform.GetChild(0).gameObject;
        Prefab("Key_gold", key);
        GameObject letter = PickUp("Letter", "LetterModel");
        letter.AddComponent<PLayerCol>().KeyModel = letter.transform.GetChild(0).gameObject;
        Prefab("Letter", letter);
        // The enemy's solid, non-trigger box is tagged "Enemy".
        GameObject banshee = Solid("Banshee", "Enemy", new Vector3(0.6f, 1f, 0.6f), new Vector3(0f, 0f, 0f), false);
        banshee.AddComponent<BansheeScript>();
        GameObject look = Node("BansheeCamera", banshee.transform);
        // The enemy's own camera sits half a unit up and 1.5 units behind it along its local z.
        // EnemyStartCameraLook aims that camera at the banshee.
        look.transform.localPosition = new Vector3(0f, 0.5f, -1.5f);
        look.AddComponent<Camera>();
        look.AddComponent<EnemyStartCameraLook>().Target = banshee.transform;
        Prefab("Banshee", banshee);
        // The three map pieces are registered with Host.Prefab but get no Resources entry. They
        // are reached only through StageMapManager fields.
        mapWall = Host.Prefab(Panel("MapWall", null, 1f, 1f));
        mapDoor = Host.Prefab(Panel("MapDoor", null, 1f, 1f));
        mapHool = Host.Prefab(Panel("MapHool", null, 1f, 1f));
        // Like the map pieces, the Point is registered but not stored in Resources. It is returned
        // to Build, which gives it to MazeSetManager.
        return Host.Prefab(point);
    }

    static void DoorTrigger(GameObject door, bool fake)
    {
        // The trigger's x extent of 0.39, centred at -0.225 on the door's x axis, runs from -0.42
        // to -0.03. With the door 0.48 from the cell centre, that is 0.51 to 0.9 out from the
        // centre, as described above.
        GameObject trigger = Solid("DoorTrigger", "Untagged", new Vector3(0.39f, 0.5f, 0.6f), new Vector3(0f, 0f, 0f), true);
        trigger.transform.SetParent(door.transform, false);
        trigger.transform.localPosition = new Vector3(-0.225f, 0.5f, 0f);
        trigger.AddComponent<DoorOpen>().Fake = fake;
        // A kinematic body without gravity lets the trigger take part in trigger events while
        // physics never moves it away from the door.
        Rigidbody body = trigger.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.isKinematic = true;
    }

    /// <summary>
    /// A pick-up is a 0.3-radius sphere trigger on layer 2 (Ignore Raycast). It has a single
    /// visible child model, which the callers fetch with GetChild(0).
    /// </summary>
    static GameObject PickUp(string name, string model)
    {
        GameObject pickUp = Node(name, null);
        pickUp.layer = 2;
        SphereCollider sphere = pickUp.AddComponent<SphereCollider>();
        sphere.radius = 0.3f;
        sphere.isTrigger = true;
        GameObject shape = Node(model, pickUp.transform);
        shape.AddComponent<MeshRenderer>();
        shape.AddComponent<TweenYoyo>();
        return pickUp;
    }

    /// <summary>
    /// Builds a root object with a tag and one box collider of the given size, centre and trigger
    /// setting. Every prefab except the pick-ups starts here.
    /// </summary>
    static GameObject Solid(string name, string tag, Vector3 size, Vector3 center, bool trigger)
    {
        GameObject go = Node(name, null);
        go.tag = tag;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>
    /// Registers the object with the host and stores it under "Prefab/" plus the name, for example
    /// "Prefab/door_02", which is the key a Resources.Load call would use.
    /// </summary>
    static GameObject Prefab(string name, GameObject go)
    {
        Host.Prefab(go);
        Host.Resources["Prefab/" + name] = go;
        return go;
    }

    /// <summary>
    /// Both wall fields get the same piece, so the map has one look for all its walls.
    /// </summary>
    static void MapPieces(StageMapManager manager, GameObject wall, GameObject door, GameObject hool)
    {
        manager.Wall1 = wall;
        manager.Wall2 = wall;
        manager.Door = door;
        manager.Hool = hool;
    }

    /// <summary>
    /// Takes the ten stage buttons from index first to first + 9. Since the array has 31 slots,
    /// first may be at most 21. The button starts non-interactable.
    /// </summary>
    static UnLockScript UnlockButton(string name, Transform parent, int stageLevel, int stars, GameObject[] stages, int first)
    {
        GameObject go = Ui(name, parent, 0f, 0f);
        UnLockScript unlock = go.AddComponent<UnLockScript>();
        unlock.StageLevel = stageLevel;
        unlock.SetStarPoint = stars;
        unlock.Button1 = stages[first];
        unlock.Button2 = stages[first + 1];
        unlock.Button3 = stages[first + 2];
        unlock.Button4 = stages[first + 3];
        unlock.Button5 = stages[first + 4];
        unlock.Button6 = stages[first + 5];
        unlock.Button7 = stages[first + 6];
        unlock.Button8 = stages[first + 7];
        unlock.Button9 = stages[first + 8];
        unlock.Button10 = stages[first + 9];
        MakeButton(go, unlock.UnLockButtonClick).interactable = false;
        return unlock;
    }

    /// <summary>One hidden letter per character (text off, scale 0, turned), popped in by TextRotateScale.</summary>
    static TextRotateScale[] PopLetters(string name, Transform parent, string word)
    {
        var letters = new TextRotateScale[word.Length];
        for (int i = 0; i < word.Length; i++)
        {
            // Names run from name1 upward, so "CLEAR" gives ClearText1 to ClearText5. Each letter
            // starts at scale 0,0 in Dark.
            Text text = Label(name + (i + 1), parent, word[i].ToString(), Dark, 0f, 0f);
            // The text is switched off and the letter turned 90 degrees. Look skips a disabled
            // graphic, so the letter is not listed until TextRotateScale shows it.
            text.enabled = false;
            text.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
            letters[i] = text.gameObject.AddComponent<TextRotateScale>();
        }
        return letters;
    }

    /// <summary>A symbol drawn with the object's image (a star, the key), so a look shows what the picture says.</summary>
    static Image Mark(GameObject go, string symbol)
    {
        // The Text goes on the same object as the Image. Look reads every Graphic on an object, so
        // the symbol is reported wherever the image is drawn.
        Text text = go.AddComponent<Text>();
        text.text = symbol;
        text.color = Dark;
        return go.GetComponent<Image>();
    }

    /// <summary>A full-screen panel: anchors stretched over its parent (the look and click commands treat it as covering what lies under it).</summary>
    static GameObject FullScreen(GameObject panel)
    {
        // The cast requires a RectTransform, which every Ui-based panel has. Stretched anchors
        // from 0,0 to 1,1 are exactly what WhyCovered tests for.
        var rect = (RectTransform)panel.transform;
        rect.anchorMin = new Vector2(0f, 0f);
        rect.anchorMax = new Vector2(1f, 1f);
        return panel;
    }

    /// <summary>
    /// Only a named placeholder clip: the builder never gives it any audio data.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The false argument to SetParent keeps local values, so a node placed under a scaled parent
    /// keeps a local scale of 1. Without a parent, the node stays a root.
    /// </summary>
    static GameObject Node(string name, Transform parent)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>A UI object (RectTransform) at the given x and y scale.</summary>
    static GameObject Ui(string name, Transform parent, float scaleX, float scaleY)
    {
        // The RectTransform takes the place of the plain Transform. Only x and y scale are chosen
        // here; z is always 1.
        GameObject go = Node(name, parent);
        go.AddComponent<RectTransform>().localScale = new Vector3(scaleX, scaleY, 1f);
        return go;
    }

    static Transform Canvas(string name, bool enabled)
    {
        // A canvas is always a root with scale 1. When it is disabled, WhyHidden hides everything
        // beneath it.
        GameObject go = Ui(name, null, 1f, 1f);
        go.AddComponent<Canvas>().enabled = enabled;
        return go.transform;
    }

    /// <summary>A UI object with a white Image of the given alpha.</summary>
    static GameObject Panel(string name, Transform parent, float scaleX, float scaleY, float alpha = 1f)
    {
        // Always white. Only alpha varies, and alpha 1 (the default) gives an opaque panel that
        // can cover when it is also full-screen.
        GameObject go = Ui(name, parent, scaleX, scaleY);
        go.AddComponent<Image>().color = new Color(1f, 1f, 1f, alpha);
        return go;
    }

    /// <summary>
    /// Short form: the label is Dark and at scale 1.
    /// </summary>
    static Text Label(string name, Transform parent, string text) => Label(name, parent, text, Dark, 1f, 1f);

    static Text Label(string name, Transform parent, string text, Color color, float scaleX = 1f, float scaleY = 1f)
    {
        Text label = Ui(name, parent, scaleX, scaleY).AddComponent<Text>();
        label.text = text;
        label.color = color;
        return label;
    }

    /// <summary>
    /// Short form: the text is Dark and at scale 1.
    /// </summary>
    static TextMeshProUGUI Tmp(string name, Transform parent, string text) => Tmp(name, parent, text, Dark);

    static TextMeshProUGUI Tmp(string name, Transform parent, string text, Color color, float scaleX = 1f, float scaleY = 1f)
    {
        TextMeshProUGUI label = Ui(name, parent, scaleX, scaleY).AddComponent<TextMeshProUGUI>();
        label.text = text;
        label.color = color;
        return label;
    }

    /// <summary>A button (Image and Button) whose click calls the handlers in order.</summary>
    static Button Btn(string name, Transform parent, params UnityAction[] handlers) => MakeButton(Panel(name, parent, 1f, 1f), handlers);

    static Button MakeButton(GameObject go, params UnityAction[] handlers)
    {
        // Panels already have an Image. Plain Ui objects such as the stage and unlock buttons get
        // one here, so every button has an Image.
        if (go.GetComponent<Image>() == null) go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // Listeners run in the order given. When no handlers are passed, as with the reward
        // button, the button has none until some are added later.
        foreach (UnityAction handler in handlers) button.onClick.AddListener(handler);
        return button;
    }
}
