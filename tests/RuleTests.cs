// Tests of the rules the features rest on, related cases grouped, each played through the example as a user types it.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the rules under the features by playing stages through: star grades against step limits,
/// saved stars that never fall, limits per band of five stages, the daily bonus date check, the
/// one-hour reward lock, what a retry keeps, how the enemy warning holds and drops, and what blocks
/// a step. Clear starts each run from the stage select and returns to it, so one Launch can grade
/// several runs. Counted steps leave out the final step through the exit, so a route has one more
/// Up than its step count.
/// </summary>
public class RuleTests : Game
{
    /// <summary>From the stage panel: plays the stage with those keys (past level 1's how-to), returns the clear screen's look, goes back to the menu.</summary>
    static string Clear(int level, string keys)
    {
        // Expects the stage select to be showing; the 8 s wait covers the stage intro.
        Do("click Stage" + level + "Button", "wait 0.5", "click GoButton", "wait 8");
        // Only stage 1 opens with the how-to, which holds the player until it is closed.
        if (level == 1) Do("click HowToCloseButton", "wait 0.5");
        string clear = Keys(keys) + Do("wait 14", "look");
        // Going back to the menu leaves the stage select ready for the next Clear.
        Do("click ClearMenuButton", "wait 1");
        return clear;
    }

    /// <summary>
    /// Counts the lit big stars on the clear screen. These grade that run alone; the saved best
    /// shows on separate Star lines.
    /// </summary>
    static int BigStars(string look) => Count(look, "BigStarImage1: ★") + Count(look, "BigStarImage2: ★") + Count(look, "BigStarImage3: ★");

    [Fact]
    public void StarGrades_EachLimitIsTheLastStepCountOfItsGrade()
    {
        Launch();
        Do("click StartButton", "wait 2");
        // Level 1 (limits 4, 5, 6): 8 steps pass the last limit, 6 meet it. Level 7 (limits 14, 16, 18): 16 meet the middle one.
        string none = Clear(1, "Left Up Left Up Down Up Down Up Down Up Up");
        // Eight steps earn nothing yet still clear stage 1, so the clear level becomes 1.
        Assert.Equal(0, BigStars(none));
        Assert.Equal(0, SavedStars()[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("MazeClearLevel", 0));
        // Six steps exactly meet the one-star limit and still earn the star, so a limit counts as
        // within it.
        string one = Clear(1, "Left Up Left Up Down Up Down Up Up");
        Assert.Equal(1, BigStars(one));
        Assert.Equal(1, SavedStars()[0]);
        string two = Clear(7, "Left Up Down Up Down Up Left Up Right Right Up Right Up Left Up Up Right Up Right Up Left Up Up Right Up Up Left Up");
        Assert.Equal(2, BigStars(two));
        Assert.Equal(2, SavedStars()[6]);
    }

    [Fact]
    public void Stars_AWorseRunNeverLowersTheSavedStarsOrClearLevel()
    {
        // The saved best is three stars on stage 1 and clear level 5.
        SaveStars(3);
        PlayerPrefs.SetInt("MazeClearLevel", 5);
        Launch();
        Do("click StartButton", "wait 2");
        // Here the six-step run lights no big star, while the saved three stars still show, and
        // neither saved value falls.
        string clear = Clear(1, "Left Up Left Up Down Up Down Up Up");
        Assert.Contains("Star3: ★", clear);
        Assert.Equal(0, BigStars(clear));
        Assert.Equal(3, SavedStars()[0]);
        Assert.Equal(5, PlayerPrefs.GetInt("MazeClearLevel", 0));
    }

    [Fact]
    public void StepLimits_WidenByBandInThePreviewAndOnTheStageMap()
    {
        // A saved group of 3 opens stages up to 30, so every listed level can be clicked and
        // played.
        PlayerPrefs.SetInt("MazeStageLevel", 3);
        // A level, then its limits for three, two and one star: the first and last level of every band of five.
        int[][] levels =
        {
            new[] { 5, 12, 13, 14 }, new[] { 6, 14, 16, 18 }, new[] { 10, 14, 16, 18 }, new[] { 11, 21, 24, 27 },
            new[] { 15, 21, 24, 27 }, new[] { 16, 28, 32, 36 }, new[] { 20, 28, 32, 36 }, new[] { 21, 35, 40, 45 },
            new[] { 25, 35, 40, 45 }, new[] { 26, 42, 48, 54 }, new[] { 30, 42, 48, 54 },
        };
        Launch();
        Do("click StartButton", "wait 2");
        // Stages 6 to 10 read 14/16/18, and each later band adds 7, 8 and 9, reaching 42/48/54 at
        // 26 to 30. Stage 5 stands apart at 12/13/14.
        foreach (int[] l in levels)
        {
            Assert.Contains($"Star3Text: {l[1]}歩以内に脱出\nStar2Text: {l[2]}歩以内に脱出\nStar1Text: {l[3]}歩以内に脱出",
                Do("click Stage" + l[0] + "Button", "wait 0.3", "look"));
        }
        foreach (int[] l in levels)
        {
            // Play relaunches for each level and, with the group already saved, leaves it as it
            // is. The in-stage map must show the same three limits.
            Play(l[0], intro: 12f);
            Assert.Contains($"FootMax3Text: {l[1]}歩以内に脱出\nFootMax2Text: {l[2]}歩以内に脱出\nFootMax1Text: {l[3]}歩以内に脱出",
                Do("click MapButton", "wait 0.6", "look"));
        }
    }

    [Fact]
    public void DailyBonus_ComesOnlyWhenTheSavedDateDiffersFromToday()
    {
        DateTime now = DateTime.Now;
        // Launches afresh and waits 5 s after Start, long enough for any bonus to land; the
        // default of 3 matches the starting points.
        int HintPointsAfterStart()
        {
            Launch();
            Do("click StartButton", "wait 5");
            return PlayerPrefs.GetInt("MazeHintPoint", 3);
        }
        void LastBonus(int year, int month, int day)
        {
            PlayerPrefs.SetInt("MazeDailyYear", year);
            PlayerPrefs.SetInt("MazeDailyMonth", month);
            PlayerPrefs.SetInt("MazeDailyDay", day);
        }
        // With no saved date there is no bonus, but today's date is stored.
        Assert.Equal(3, HintPointsAfterStart());
        Assert.Equal(now.Day, PlayerPrefs.GetInt("MazeDailyDay", 0));
        // A second launch on the same day adds nothing.
        Assert.Equal(3, HintPointsAfterStart());
        // When only the year differs, a bonus comes.
        LastBonus(now.Year - 1, now.Month, now.Day);
        Assert.Equal(4, HintPointsAfterStart());
        // When only the month differs, a bonus also comes. now.Month % 12 + 1 stays within 1 to
        // 12, so December gives 1, and the date is not today whether it lies in the past or the
        // future.
        LastBonus(now.Year, now.Month % 12 + 1, now.Day);
        Assert.Equal(5, HintPointsAfterStart());
    }

    [Fact]
    public void Reward_IsLockedUntilAnHourHasPassedSinceTheLastClaim()
    {
        string RewardPanel(double minutesAgo)
        {
            // The claim time is stored as ToBinary text, minutesAgo before now.
            PlayerPrefs.SetString("MazeLastTime", DateTime.Now.AddMinutes(-minutesAgo).ToBinary().ToString());
            Launch();
            return Do("click StartButton", "wait 2", "click RewardOpenButton", "wait 0.5", "look");
        }
        // At 59 minutes the reward button is kept off the panel; at 61 it shows.
        Assert.DoesNotContain("ReWardButton", RewardPanel(59));
        Assert.Contains("ReWardButton", RewardPanel(61));
    }

    [Fact]
    public void Reset_ARetryKeepsTheStageMissionAndSettingsButStartsTheRunAfresh()
    {
        // Three saved stars on stage 2 open its mission.
        SaveStars(0, 3);
        Play(2, "MissionButton");
        // Sound off and reversed turns are set before the run, to see whether the retry keeps
        // them.
        Do("click SettingButton", "wait 0.6", "click SoundOffButton", "click TurnReverseButton", "click SettingCloseButton", "wait 0.5");
        Keys("Up Left Up Right Right Up Up Left Up");
        // The retry keeps stage 2, mission mode and the silenced sources, but the count is back to
        // 0 and the key is no longer held.
        string retry = Do("wait 14", "click ClearRetryButton", "wait 8", "look");
        Assert.Contains("MainStageNumber: 2", retry);
        Assert.Contains("ChallengeText: MISSION", retry);
        Assert.Contains("FootCountText: 0", retry);
        Assert.DoesNotContain("KeyImage", retry);
        Assert.Equal(new[] { 0f, 0f, 0f }, Volumes());
        // With turns still reversed, Left turns N to E. So Up, Left, Up from (1, 1) ends at (2, 2)
        // facing E, taking the key again with 2 steps.
        string walk = Keys("Up Left Up") + Look();
        Assert.Contains("camera: cell (2, 2) facing E", walk);
        Assert.Contains("FootCountText: 2", walk);
        Assert.Contains("KeyImage: カギ", walk);
    }

    [Fact]
    public void Hazard_SeeingTheEnemyIsHeldWhileNearAndDropsOnceFar()
    {
        Play(26, intro: 12f);
        // After Level26ToEnemy plus Right, the player at (2, 0) faces the enemy at (1, 0).
        Keys(PlayTests.Level26ToEnemy + " Right");
        // Walking on to (1, 4) keeps the in-sight warning and the silent music.
        string held = Keys("Right Up Left Up Right Up Up Up") + Do("wait 0.5", "look");
        Assert.Contains("camera: cell (1, 4) facing N", held);
        Assert.Contains("TextFeildText: !!!", held);
        Assert.Equal(0f, Volumes()[0]);
        // Two more keys take the warning away and bring the volume back to 0.5. Three more bring
        // the near warning at 0.1.
        Assert.DoesNotContain("TextFeildText", Keys("Left Up") + Do("wait 0.5", "look"));
        Assert.Equal(0.5f, Volumes()[0]);
        Assert.Contains("TextFeildText: 気配を感じる…", Keys("Left Left Up") + Look());
        Assert.Equal(0.1f, Volumes()[0]);
    }

    [Fact]
    public void Blocking_WallsAndALockedFakeDoorStopAStepButASeeThroughWallDoesNot()
    {
        Play(10);
        // Stage 10 starts at (1, 1) facing W, and stepping back into the wall leaves both position
        // and count unchanged.
        string back = Keys("Down") + Look();
        Assert.Contains("camera: cell (1, 1) facing W", back);
        Assert.Contains("FootCountText: 0", back);
        // Ten Ups count as 9 steps: the last meets the locked fake door at (4, 3) and shows the
        // locked message.
        string locked = Keys("Up Left Up Left Up Up Up Left Up Up Up Right Up Up") + Look();
        Assert.Contains("camera: cell (4, 3) facing E", locked);
        Assert.Contains("FootCountText: 9", locked);
        Assert.Contains("TextFeildText: カギがかかっている...", locked);
        // On stage 29, after the first Up and closing the letter, two more Ups go on to (5, 0)
        // facing S with all 3 counted, so the see-through wall stops none of them.
        Play(29);
        string through = Keys("Up") + Do("wait 1", "click LetterCloseButton", "wait 0.5") + Keys("Up Up") + Look();
        Assert.Contains("camera: cell (5, 0) facing S", through);
        Assert.Contains("FootCountText: 3", through);
    }
}
