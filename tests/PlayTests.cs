// One test a feature of the game, each played through the example as a user types it.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the game feature by feature, one scenario per test. Each test seeds saved progress through
/// PlayerPrefs when it needs a returning player, then calls Launch or Play and types commands with
/// Do and Keys. It then checks the printed look text, PlayerPrefs values, object positions or
/// AudioSource volumes. Seeding must come before Launch, since the assertions expect the launched
/// scene to reflect it. xUnit builds a new instance for every test, so each test gets Game's fresh
/// temporary folder. The two route constants are public because RuleTests replays them.
/// </summary>
public class PlayTests : Game
{
    /// <summary>Level 1 from (1,1) facing N: west onto the key at (0,1), south to (0,0), then through the door on its south side (2 steps).</summary>
    public const string Level1Exit = "Left Up Left Up Up";

    /// <summary>Level 26 from (3,5) facing W to (2,0) facing S, beside the enemy at (1,0) (12 steps).</summary>
    public const string Level26ToEnemy = "Up Up Right Up Left Up Left Up Up Left Up Right Up Up Up Left Up Right Up";

    [Fact]
    public void TitleStartOpensTheStagesAndANewDayGivesAHintPoint()
    {
        // Saving yesterday as the last bonus day makes this launch a new day. The run starts from
        // three hint points, so the bonus shows as 4, both in the text and in the saved value.
        DateTime yesterday = DateTime.Now.AddDays(-1);
        PlayerPrefs.SetInt("MazeDailyYear", yesterday.Year);
        PlayerPrefs.SetInt("MazeDailyMonth", yesterday.Month);
        PlayerPrefs.SetInt("MazeDailyDay", yesterday.Day);
        Launch();
        // Before Start, the title screen offers only these two buttons.
        Assert.Contains("buttons: StartButton, TitleShareButton", Look());
        // The bonus text is read 3 s after Start, while it is still on the select screen. Two
        // seconds later it is gone and the counter has taken the point.
        string bonus = Do("click StartButton", "wait 3", "look");
        Assert.Contains("DailyBonusText: デイリーボーナス！ ヒントポイント+1", bonus);
        Assert.Contains("buttons: Stage1Button,", bonus);
        Assert.DoesNotContain("TitleText", bonus);
        string after = Do("wait 2", "look");
        Assert.Contains("StartHintPointText: 4", after);
        Assert.DoesNotContain("DailyBonusText", after);
        Assert.Equal(4, PlayerPrefs.GetInt("MazeHintPoint", 0));
        // Today's day is stored, so a second launch on the same day gives nothing, as RuleTests
        // checks.
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("MazeDailyDay", 0));
    }

    [Fact]
    public void EnoughStarsUnlockTheNextTenStagesForGood()
    {
        // Seven saved stages total 3·6 + 2 = 20 stars. Here that is enough for the unlock button
        // of the second group of ten to stand in place of stage buttons 11 to 20.
        SaveStars(3, 3, 3, 3, 3, 3, 2);
        Launch();
        string select = Do("click StartButton", "wait 2", "look");
        Assert.Contains("UnLockButton2", select);
        Assert.DoesNotContain("Stage11Button", select);
        // The first click leaves the button non-interactable, so the second is refused with that
        // message.
        Assert.Contains("can't click UnLockButton2: it is not interactable", Do("click UnLockButton2", "click UnLockButton2"));
        // After 2.5 s the ten new stage buttons are in the list and the unlock button is gone.
        string unlocked = Do("wait 2.5", "look");
        Assert.Contains("Stage10Button, Stage11Button, Stage12Button, Stage13Button, Stage14Button, Stage15Button, Stage16Button, Stage17Button, Stage18Button, Stage19Button, Stage20Button,", unlocked);
        Assert.DoesNotContain("UnLockButton", unlocked);
        // The group reached is saved as 2, and the second Launch reads it back to show stage 20
        // again.
        Assert.Equal(2, PlayerPrefs.GetInt("MazeStageLevel", 0));
        Launch();
        Assert.Contains("Stage20Button", Do("click StartButton", "wait 2", "look"));
    }

    [Fact]
    public void AStageButtonPreviewsItsMapAndLimitsWithTheMissionAtThreeStars()
    {
        // Three saved stars on stage 1 are what add MissionButton to its panel. Stage 2 has none
        // and gets only Go and Cancel.
        SaveStars(3);
        Launch();
        // The preview container is looked up once and its child count tracked: cancelling empties
        // it, opening a stage fills it.
        Transform map = GameObject.Find("SelectMapView").transform;
        Assert.Contains("MissionButton", Do("click StartButton", "wait 2", "click Stage1Button", "wait 0.5", "look"));
        string cancelled = Do("click CancelButton", "wait 0.5", "look");
        Assert.DoesNotContain("GoButton", cancelled);
        Assert.DoesNotContain("MissionButton", cancelled);
        Assert.Equal(0, map.childCount);
        string preview = Do("click Stage2Button", "wait 0.5", "look");
        // Stage 2's limits are 6, 7 and 8 steps for three, two and one stars.
        Assert.Contains("StageLevelText: 2\nStar3Text: 6歩以内に脱出\nStar2Text: 7歩以内に脱出\nStar1Text: 8歩以内に脱出", preview);
        Assert.Contains("GoButton, CancelButton", preview);
        Assert.DoesNotContain("MissionButton", preview);
        Assert.True(map.childCount > 0);
    }

    [Fact]
    public void GoBuildsTheMazeAndLevel1HoldsThePlayerForTheHowTo()
    {
        // With a 1.5 s intro the stage-number screen is still up. 6.5 s more, making Play's
        // default 8 s, reaches the maze.
        string intro = Play(1, intro: 1.5f) + Look();
        Assert.Contains("StageText_S: S", intro);
        Assert.Contains("StageNumberText: 1", intro);
        string maze = Do("wait 6.5", "look");
        Assert.Contains("camera: cell (1, 1) facing N", maze);
        // The 2 shown here is the same number the mission uses as its step target.
        Assert.Contains("FootMaxText: 2", maze);
        Assert.Contains("MainStageNumber: 1", maze);
        Assert.Contains("HowToText", maze);
        // Exactly one door is built for this stage.
        Assert.Single(Host.SceneObjects(), piece => piece.name == "MapDoor(Clone)");
        // While the how-to is open a key press does not move the player. After it closes, the same
        // Up steps north to (1, 2).
        Assert.Contains("camera: cell (1, 1) facing N", Keys("Up") + Look());
        Do("click HowToCloseButton", "wait 0.5");
        Assert.Contains("camera: cell (1, 2) facing N", Keys("Up") + Look());
    }

    [Fact]
    public void AMissionShowsItsStepTargetAndStartsWithoutTheHowTo()
    {
        SaveStars(3);
        // Stage 1's three saved stars enable the mission. After 1.5 s the challenge banner shows,
        // and 2 s later the step target and the cleared mark.
        string intro = Play(1, "MissionButton", 1.5f) + Look();
        Assert.Contains("ChallengeModeText: CHALLENGE MODE", intro);
        string target = Do("wait 2", "look");
        Assert.Contains("MissionContentsText: <color=red>2歩</color>で脱出しろ!", target);
        Assert.Contains("ClearedText: クリア済み", target);
        // At 8 s in total the maze is up in mission mode with no how-to, so the first Up moves at
        // once.
        string maze = Do("wait 4.5", "look");
        Assert.Contains("ChallengeText: MISSION", maze);
        Assert.DoesNotContain("HowToText", maze);
        Assert.Contains("camera: cell (1, 2) facing N", Keys("Up") + Look());
    }

    [Fact]
    public void KeysAndSwipesStepAndTurnWallsStopAndTheTurnSettingSwaps()
    {
        // Play's default 8 s intro, followed by closing the how-to, leaves the player at (1, 1)
        // facing N.
        Play(1);
        Do("click HowToCloseButton", "wait 0.5");
        string step = Keys("Up") + Look();
        Assert.Contains("camera: cell (1, 2) facing N", step);
        Assert.Contains("FootCountText: 1", step);
        // A downward swipe steps back without turning and, like a key step, adds to the count.
        string back = Do("swipe 0 -100", "wait 0.4", "look");
        Assert.Contains("camera: cell (1, 1) facing N", back);
        Assert.Contains("FootCountText: 2", back);
        // With the default setting a right swipe turns counter-clockwise (N to W), while the Right
        // key turns clockwise (W to N to E).
        Assert.Contains("camera: cell (1, 1) facing W", Do("swipe 100 0", "wait 0.4", "look"));
        Assert.Contains("camera: cell (1, 1) facing E", Keys("Right Right") + Look());
        // A zero-length swipe tries a forward step. Facing E from (1, 1) it meets a wall, so
        // position and count stay and the wall message shows.
        string wall = Do("swipe 0 0", "wait 0.6", "look");
        Assert.Contains("camera: cell (1, 1) facing E", wall);
        Assert.Contains("FootCountText: 2", wall);
        Assert.Contains("TextFeildText: 壁よ", wall);
        // Reversing the turn setting flips the Right key: from E it now turns to N.
        Do("click SettingButton", "wait 0.6", "click TurnReverseButton", "click SettingCloseButton", "wait 0.5");
        Assert.Contains("camera: cell (1, 1) facing N", Keys("Right") + Look());
        // An upward swipe steps forward, bringing the count to 3.
        string forward = Do("swipe 0 100", "wait 0.4", "look");
        Assert.Contains("camera: cell (1, 2) facing N", forward);
        Assert.Contains("FootCountText: 3", forward);
    }

    [Fact]
    public void TheLetterHoldsThePlayerForItsPagesAndTheKeyShowsItsIcon()
    {
        // Stage 8 starts at (2, 0) facing N, so the first Up lands on the letter at (2, 1).
        Play(8);
        string letter = Keys("Up") + Do("wait 0.6", "look");
        Assert.Contains("TextFeildText: 手紙だ", letter);
        Assert.Contains("LetterText: …×はおとしあな / ならくのそこにまっさかさま / とおるべからず…", letter);
        // While the letter is open, Down does not step back.
        Assert.Contains("camera: cell (2, 1) facing N", Keys("Down") + Look());
        // The first LetterButton click turns to the second page; the next one closes the letter.
        Assert.Contains("LetterText: …×はおとしあな /   おちればおしまぃ / とおるべからず…", Do("click LetterButton", "look"));
        Assert.DoesNotContain("LetterText", Do("click LetterButton", "wait 0.5", "look"));
        // From (2, 1): Down steps back to (2, 0), Left faces W, Up goes to (1, 0), Right faces N,
        // and Up reaches (1, 1), where the key is.
        string key = Keys("Down Left Up Right Up") + Look();
        Assert.Contains("camera: cell (1, 1) facing N", key);
        Assert.Contains("KeyImage: カギ", key);
        Assert.Contains("TextFeildText: カギだ！これで出られる！", key);
    }

    [Fact]
    public void TheDoorIsLockedWithoutTheKeyAndTheExitGradesAndSavesTheRun()
    {
        // Stage 2 starts at (1, 1) facing N. Three Ups end at (0, 2) with only 2 counted, because
        // the last one meets the door while the key is not yet held.
        Play(2);
        string locked = Keys("Up Left Up Right Up") + Look();
        Assert.Contains("camera: cell (0, 2) facing N", locked);
        Assert.Contains("FootCountText: 2", locked);
        Assert.Contains("TextFeildText: カギがかかっている...", locked);
        // The rest of the route has 5 Ups, and the last, through the exit, is not counted. The run
        // totals 2 + 4 = 6 steps, which is stage 2's three-star limit.
        string clear = Keys("Right Up Up Left Left Up Up Right Up") + Do("wait 14", "look");
        Assert.Contains("ClearStageNumber: 2", clear);
        // The three big stars are this run's grade. They are saved at index 1, stage 2's slot, and
        // the clear level rises to 2.
        Assert.Equal(3, Count(clear, "BigStarImage3: ★") + Count(clear, "BigStarImage2: ★") + Count(clear, "BigStarImage1: ★"));
        Assert.Equal(3, SavedStars()[1]);
        Assert.Equal(2, PlayerPrefs.GetInt("MazeClearLevel", 0));
    }

    [Fact]
    public void ATrapFloorDropsThePlayerAndTheDeadPanelRetriesAfterAnAd()
    {
        // From (2, 0) facing N: Left, Up to (1, 0), Right, Up to (1, 1), Left, then Up onto the
        // trap at (0, 1).
        Play(8);
        string dead = Keys("Left Up Right Up Left Up") + Do("wait 8", "look");
        Assert.Contains("camera: cell (0, 1) facing W, fallen below the floor", dead);
        Assert.Contains("DeadTitleText: GAME OVER", dead);
        Assert.Contains("buttons: DeadRetryButton, DeadMenuButton", dead);
        // Retry first shows an interstitial, then restarts stage 8 at its start with the count at
        // 0.
        string retry = Do("click DeadRetryButton", "wait 8", "look");
        Assert.Contains("[ads] interstitial shown and closed", retry);
        Assert.Contains("camera: cell (2, 0) facing N", retry);
        Assert.Contains("FootCountText: 0", retry);
        Assert.Contains("MainStageNumber: 8", retry);
    }

    [Fact]
    public void TheFakeDoorOpensOntoAFallAndTheDeadPanelGoesToTheMenu()
    {
        Play(10);
        // The walk is sent in one batch, and the next Up opens the fake door onto the fall.
        Keys("Up Left Up Left Up Up Up Left Up Left Up Right Right Up Left Up Up Right Up");
        string dead = Keys("Up") + Do("wait 10", "look");
        Assert.Contains("fallen below the floor", dead);
        Assert.Contains("DeadTitleText: GAME OVER", dead);
        // The dead panel's menu button returns to the stage select.
        Assert.Contains("buttons: Stage1Button,", Do("click DeadMenuButton", "wait 1", "look"));
    }

    [Fact]
    public void WalkingIntoTheEnemyKillsThePlayer()
    {
        // Stage 26 gets a 12 s wait before keys, longer than Play's default 8 s. After
        // Level26ToEnemy the player faces S at (2, 0); Right turns to W, toward the enemy at (1,
        // 0), and Up walks into it.
        Play(26, intro: 12f);
        string dead = Keys(Level26ToEnemy + " Right Up") + Do("wait 8", "look");
        Assert.Contains("DeadTitleText: GAME OVER", dead);
        Assert.Contains("buttons: DeadRetryButton, DeadMenuButton", dead);
    }

    [Fact]
    public void TheEnemyWarnsWhenNearAndInSightAndTheMusicFollows()
    {
        Play(26, intro: 12f);
        // The first nine keys of Level26ToEnemy give no warning, and the first sound source keeps
        // its normal volume of 0.5.
        Assert.DoesNotContain("TextFeildText", Keys("Up Up Right Up Left Up Left Up Up") + Look());
        Assert.Equal(0.5f, Volumes()[0]);
        // Down pressed while the step still runs neither moves the player nor the spot the hazard check measures from.
        Assert.Contains("TextFeildText: 気配を感じる…", Keys("Left") + Do("key Up", "key Down", "wait 0.4", "look"));
        // The first source's volume tracks the warning: 0.5 with none, 0.1 when the enemy is felt
        // near, and 0 once it is in sight.
        Assert.Equal(0.1f, Volumes()[0]);
        Assert.Contains("TextFeildText: !!!", Keys("Right Up Up Up Left Up Right Up Right") + Look());
        Assert.Equal(0f, Volumes()[0]);
    }

    [Fact]
    public void TheMapShowsThePlayerAndEnemyMarkersAndHoldsThePlayer()
    {
        Play(26, intro: 12f);
        string map = Do("click MapButton", "wait 0.6", "look");
        Assert.Contains("MapStageNumber: 26", map);
        Assert.Contains("MapCloseButton", map);
        // The player is at (3, 5) and the enemy at (1, 0), 2 columns and 5 rows apart. Their
        // expected marker positions differ by 80 across and 200 up and down, which is 40 per cell
        // both ways.
        Assert.Equal(new Vector3(0f, 80f, 0f), GameObject.Find("PlayerMaker").transform.localPosition);
        Assert.Equal(new Vector3(-80f, -120f, 0f), GameObject.Find("EnemyMaker").transform.localPosition);
        // The open map holds the player. After it closes, Up goes from (3, 5) west to (2, 5).
        Assert.Contains("camera: cell (3, 5) facing W", Keys("Up") + Look());
        string closed = Do("click MapCloseButton", "wait 0.6", "look");
        Assert.DoesNotContain("MapStageNumber", closed);
        Assert.Contains("camera: cell (2, 5) facing W", Keys("Up") + Look());
    }

    [Fact]
    public void AHintSpendsAPointForMarkersThenNeedsAVideoOrTheNetwork()
    {
        // With one saved hint point, the first hint is paid with it and the next must come from a
        // video.
        PlayerPrefs.SetInt("MazeHintPoint", 1);
        Play(1);
        string hint = Do("click HowToCloseButton", "wait 0.5", "click MapButton", "wait 0.6", "click hintButton", "wait 1", "look");
        // One second after the hint, the timer reads 33 and the player and key markers are on the
        // map. The point is spent both in the text and in PlayerPrefs.
        Assert.Contains("TimerText: 33", hint);
        Assert.Contains("PlayerText: あなた", hint);
        Assert.Contains("KeyText: カギ", hint);
        Assert.Contains("MainHintPointText: 0", hint);
        Assert.Equal(0, PlayerPrefs.GetInt("MazeHintPoint", 1));
        // After 33 s more the markers are gone.
        Assert.DoesNotContain("PlayerText", Do("wait 33", "look"));
        // With no points left, the hint needs the network. Offline it shows an error and no
        // markers. Online it plays a rewarded video to the end, then shows them without changing
        // the saved points.
        string offline = Do("net off", "click hintButton", "wait 0.2", "look");
        Assert.Contains("HintErrorText: インターネットに接続してください", offline);
        Assert.DoesNotContain("PlayerText", offline);
        string video = Do("net on", "click hintButton", "wait 0.2", "look");
        Assert.Contains("[ads] video rewardedVideo watched to the end", video);
        Assert.Contains("PlayerText: あなた", video);
        Assert.Equal(0, PlayerPrefs.GetInt("MazeHintPoint", 1));
    }

    [Fact]
    public void ARewardVideoGivesThreePointsAndLocksItsButton()
    {
        // A last claim two hours ago puts the reward past its one-hour lock, which RuleTests
        // checks at 59 and 61 minutes.
        PlayerPrefs.SetString("MazeLastTime", DateTime.Now.AddHours(-2).ToBinary().ToString());
        Launch();
        Do("click StartButton", "wait 2", "click RewardOpenButton", "wait 0.5");
        // Offline, the button only shows the connection error.
        Assert.Contains("RewardErrorText: インターネットに接続してください", Do("net off", "click ReWardButton", "wait 0.2", "look"));
        string reward = Do("net on", "click ReWardButton", "wait 1", "look");
        Assert.Contains("[ads] video rewardedVideo watched to the end", reward);
        Assert.Contains("RewardBonusText: ヒントポイント+3", reward);
        // Three starting points plus the reward's three make 6, both in the text and saved.
        Assert.Contains("StartHintPointText: 6", Do("wait 2", "look"));
        Assert.Equal(6, PlayerPrefs.GetInt("MazeHintPoint", 0));
        // The claim time is saved as DateTime.ToBinary text and must now be within a minute of the
        // present.
        DateTime saved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("MazeLastTime", "0")));
        Assert.True((DateTime.Now - saved).TotalMinutes < 1);
        // Reopening the panel right after leaves the button non-interactable.
        Assert.Contains("can't click ReWardButton: it is not interactable", Do("click RewardOpenButton", "wait 0.5", "click ReWardButton"));
    }

    [Fact]
    public void SoundSettingsReachEverySourceOnTheMenuAndInTheStage()
    {
        Launch();
        // Each SoundButton click on the menu toggles every source on SoundManager. Off gives three
        // zeros; on gives 0.5, 0.3 and 0.3.
        Do("click StartButton", "wait 2", "click SoundButton");
        Assert.Equal(new[] { 0f, 0f, 0f }, Volumes());
        Do("click SoundButton");
        Assert.Equal(new[] { 0.5f, 0.3f, 0.3f }, Volumes());
        // The third click leaves sound off going into stage 1, and the stage's sources start at
        // zero too.
        Do("click SoundButton", "click Stage1Button", "wait 0.5", "click GoButton", "wait 8", "click HowToCloseButton", "wait 0.5");
        Assert.Equal(new[] { 0f, 0f, 0f }, Volumes());
        Do("click SettingButton", "wait 0.6", "click SoundOnButton");
        // Inside the stage, the second source comes on at 0.2 rather than the menu's 0.3.
        Assert.Equal(new[] { 0.5f, 0.2f, 0.3f }, Volumes());
        Do("click SoundOffButton", "click SettingCloseButton", "wait 0.5");
        Assert.Equal(new[] { 0f, 0f, 0f }, Volumes());
        Keys(Level1Exit);
        Do("wait 14", "click ClearMenuButton", "wait 1");
        // Back on the menu after a clear, the off setting still holds: every source is at zero,
        // the on image is transparent and the off image opaque.
        Assert.Equal(new[] { 0f, 0f, 0f }, Volumes());
        Assert.Equal(0f, GameObject.Find("SoundOnImage").GetComponent<Image>().color.a);
        Assert.Equal(1f, GameObject.Find("SoundOffImage").GetComponent<Image>().color.a);
    }

    [Fact]
    public void RetryNextMenuAndTheOldMenuButtons()
    {
        Play(1);
        Do("click HowToCloseButton", "wait 0.5");
        Keys(Level1Exit);
        // Retry from the clear screen shows an interstitial and replays stage 1 from the start,
        // how-to included.
        string retry = Do("wait 14", "click ClearRetryButton", "wait 8", "look");
        Assert.Contains("[ads] interstitial shown and closed", retry);
        Assert.Contains("camera: cell (1, 1) facing N", retry);
        Assert.Contains("FootCountText: 0", retry);
        Assert.Contains("HowToText", retry);
        Do("click HowToCloseButton", "wait 0.5");
        Keys(Level1Exit);
        // Next moves on to stage 2, whose step target is 4.
        string next = Do("wait 14", "click ClearNextButton", "wait 8", "look");
        Assert.Contains("MainStageNumber: 2", next);
        Assert.Contains("FootMaxText: 4", next);
        // Five Ups, the last through the exit, count as 4 steps. With stage 1's 2 counted steps,
        // both stages earn three stars, so the menu totals 6.
        Keys("Up Right Up Left Left Up Up Right Up");
        string menu = Do("wait 14", "click ClearMenuButton", "wait 1", "look");
        Assert.Contains("StartStarPointText: 6", menu);
        Assert.Contains("buttons: Stage1Button,", menu);
        // Level07Button hides the banner, stays on the stage select and sets MasterData.Level to
        // 7.
        string old = Do("click Level07Button", "wait 1", "look");
        Assert.Contains("[ads] banner hidden", old);
        Assert.Contains("buttons: Stage1Button,", old);
        Assert.Equal(7, MasterData.Level);
    }

    [Fact]
    public void ShareButtonsShareTheirMessagesAndTheStoreOpens()
    {
        // Clear level 2 and 3 + 2 saved stars make the select-screen share name stage 3 and 5
        // stars.
        PlayerPrefs.SetInt("MazeClearLevel", 2);
        SaveStars(3, 2);
        Launch();
        string image = Path.Combine(Application.persistentDataPath, "image.png");
        // The title share also writes image.png into the persistent data folder and passes its
        // path.
        Assert.Contains("[share] 地図を読み取り100の迷路から脱出せよ！ #絶対迷路  https://maze-app.example/share image: " + Application.persistentDataPath + "/image.png",
            Do("click TitleShareButton", "wait 1.2"));
        Assert.True(File.Exists(image));
        Do("click StartButton", "wait 2");
        // Offline, the select share shows the connection error and prints no share line.
        string offline = Do("net off", "click SelectShareButton", "wait 1.2", "look");
        Assert.Contains("ShareErrorText: インターネットに接続してください", offline);
        Assert.DoesNotContain("[share]", offline);
        Assert.Contains("[share] ステージ3に挑戦中！ 星：5  #絶対迷路 ", Do("net on", "click SelectShareButton", "wait 1.2"));
        // The store button only prints an OpenURL line.
        Assert.Contains("OpenURL: http://play.google.com/store/apps/developer?id=CalviNex", Do("click StoreButton"));
        Do("click Stage1Button", "wait 0.5", "click GoButton", "wait 8", "click HowToCloseButton", "wait 0.5");
        Keys(Level1Exit);
        // The clear screen's share names the stage just cleared.
        Assert.Contains("[share] 「絶対迷路」 ステージ1クリアしたよ！ #絶対迷路 ", Do("wait 14", "click ClearShareButton", "wait 1.2"));
    }

    [Fact]
    public void AdsStartHideTheBannerAndShowItOnTheDeadAndClearScreens()
    {
        // Starting a stage initializes mobile ads and hides the banner.
        string start = Play(8);
        Assert.Contains("[ads] mobile ads initialized", start);
        Assert.Contains("[ads] banner hidden", start);
        // After the trap fall on stage 8, the banner stays hidden for 3 s and shows within 5 s
        // more, with the dead panel. Going to the menu hides it again.
        Assert.DoesNotContain("[ads] banner shown", Keys("Left Up Right Up Left Up") + Do("wait 3"));
        Assert.Contains("[ads] banner shown", Do("wait 5"));
        Assert.Contains("[ads] banner hidden", Do("click DeadMenuButton", "wait 1"));
        // When stage 1 is played through to its exit, no banner shows until the clear screen,
        // within 14 s.
        Assert.DoesNotContain("[ads] banner shown", Do("click Stage1Button", "wait 0.5", "click GoButton", "wait 8", "click HowToCloseButton", "wait 0.5") + Keys(Level1Exit));
        Assert.Contains("[ads] banner shown", Do("wait 14"));
    }

    [Fact]
    public void ScreenEffectsFlashFadeFitTheSafeAreaAndRevealTheResults()
    {
        // The safe area in place at Launch sets the HUD. It spans y 1152 to 1920 of a 1920-high
        // screen, so the panel's lower anchor comes out as 1152 / 1920 = 0.6. Restoring the full
        // screen afterwards leaves that anchor unchanged.
        Screen.safeArea = new Rect(0f, 1152f, 1080f, 768f);
        Launch();
        Screen.safeArea = new Rect(0f, 0f, 1080f, 1920f);
        var hud = (RectTransform)GameObject.Find("MainPanel").transform;
        Assert.Equal(new Vector2(0.5f, 0.6f), hud.anchorMin);
        // The tap-to-start text blinks: shown at launch, hidden at 1.4 s, shown again at 2.9 s.
        Assert.Contains("TapToStartText: TAP TO START", Look());
        Assert.DoesNotContain("TapToStartText", Do("wait 1.4", "look"));
        Assert.Contains("TapToStartText: TAP TO START", Do("wait 1.5", "look"));
        // The icon preview's second child carries sprite icon1, and the preview reaches full scale
        // after 2.5 s more.
        Transform icons = GameObject.Find("IconPreview").transform;
        Assert.Equal("icon1", icons.GetChild(1).GetComponent<Image>().sprite.name);
        Do("wait 2.5");
        Assert.Equal(new Vector3(1f, 1f, 1f), icons.localScale);
        string intro = Do("click StartButton", "wait 2", "click Stage1Button", "wait 0.5", "click GoButton", "wait 1", "look");
        Assert.Contains("StageText_S: S", intro);
        Do("wait 7", "click HowToCloseButton", "wait 0.5");
        // 5.7 s after the exit the HUD counter is gone, and 3 s later the fifth clear letter is
        // up. 16 s after that, the results show the sixth escape letter, rank S and the menu
        // button, with the arrow partly transparent.
        Assert.DoesNotContain("FootCountText", Keys(Level1Exit) + Do("wait 5.7", "look"));
        Assert.Contains("ClearText5: R", Do("wait 3", "look"));
        string results = Do("wait 16", "look");
        Assert.Contains("EscapeText6: E", results);
        Assert.Contains("ResultRank: S", results);
        Assert.Contains("ResultMenuButton", results);
        Assert.True(GameObject.Find("Arrow").GetComponent<Image>().color.a < 1f);
        // Stage 26 is still behind an opaque fade mask 8 s into its intro, and the mask is
        // destroyed within 3.5 s more.
        Play(26, intro: 8f);
        Assert.Equal(1f, GameObject.Find("FeadMask").GetComponent<Image>().color.a);
        Do("wait 3.5");
        Assert.Null(GameObject.Find("FeadMask"));
    }
}
