/*
 * Plays the game from scripted command strings: Launch starts it with a script and Run feeds it
 * more. The commands are waits in seconds, taps, key holds and releases, GUI clicks at screen
 * points, contacts between two named objects, moves, and "show", which prints the screen. The
 * classes cover, in turn, the start screen, choosing players, the match controls, the shuttle, the
 * computer opponent, the end of a match and the menus. Shown picks one object's line from that
 * print, and the tests expect null for an object that is not displayed. Extra launch arguments are
 * PlayerPrefs file lines (key, type letter, value), so a test can begin with opponents unlocked or
 * growth already saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;
using static UnityEngine.Engine;

public class GameTests
{
    [Fact]
    public void StartShowsTitleAndAddsTheLaunchGrowthValue()
    {
        string printed = Launch("wait 2\nshow");
        Assert.Contains("sprite Title", Shown(printed, "Title"));
        Assert.Contains("sprite Begin", Shown(printed, "BeginButton"));
        Assert.Contains("sprite ball", Shown(printed, "Ball"));
        Assert.NotNull(Shown(printed, "Share"));
        Assert.NotNull(Shown(printed, "Feedback"));
        Assert.Contains("audio bgm", Shown(printed, "SoundButton"));
        foreach (string hidden in new[] { "Pause", "PlayerScore", "ComputerScore", "NextRound", "MoreGame" }) Assert.Null(Shown(printed, hidden));
        // On the start screen Pause leaves time running.
        Run("tap Pause");
        Assert.Equal(1, Time.timeScale);
        // The first launch saves 300 growth, written as an int line in the prefs file.
        Assert.Contains("14632_GrowthValue\ti\t300", File.ReadAllLines(PlayerPrefs.file));

        // Relaunching with the saved file adds a multiple of 10 between 10 and 90, so 300 becomes
        // somewhere from 310 to 390.
        Launch("wait 0.1", false, File.ReadAllLines(PlayerPrefs.file));
        int growth = PlayerPrefs.GetInt("14632_GrowthValue");
        Assert.InRange(growth, 310, 390);
        Assert.Equal(0, growth % 10);
    }
}

public class ChooseTests
{
    [Fact]
    public void BeginFadesToTheChooseScreenWithOpenSlotsAndATip()
    {
        string printed = Launch("wait 1.2\ntap BeginButton\nwait 0.1\nshow\ntap BeginButton");
        // Half way through the fade the overlay's collider is on, so the second BeginButton tap
        // lands on the overlay.
        Assert.EndsWith("alpha 0.5 collider on", Shown(printed, "Fade"));
        printed = Run("wait 0.5\nshow");
        Assert.EndsWith("alpha 0 collider off", Shown(printed, "Fade"));
        Assert.Contains("sprite ChooseLevel", Shown(printed, "Title"));
        Assert.Null(Shown(printed, "RightMan"));
        // With no saved prefs the choose screen has eight slot buttons, and four of them show a
        // head, i.e. are open.
        Assert.Equal(8, Regex.Matches(printed, "button ").Count);
        Assert.Equal(4, Regex.Matches(printed, "texture .* Head").Count);
        Assert.Contains("左右箭头控制移动", printed);
        Run("tap BeginButton\nwait 0.1");
        // One more tap after the fade has finished moves condition on to 3.
        Assert.Equal(3, BeiginButton._instance.condition);
    }

    [Fact]
    public void AnOpenSlotPutsItsHeadOnThePlayerALockedOneDoesNothing()
    {
        // Slots sit on a grid four across and two down, at x 180 + 160·column and y 120 + 106·row.
        // The click at (340, 150) hits open slot 2, while (660, 250) hits slot 8, which is locked
        // and leaves Head2 in place.
        string printed = Launch("wait 1.2\ntap BeginButton\nwait 0.6\ngui 340 150\nwait 0.1\ngui 660 250\nwait 0.1\nshow");
        Assert.Contains("sprite Head2", Shown(printed, "LeftHead"));
        // With 600 growth saved, slot 7 at (500, 226) opens, so the click at (500, 250) picks
        // Head7 and shows the player's knife.
        Launch("wait 1.2\ntap BeginButton\nwait 0.6\ngui 500 250\nwait 0.1", false, "14632_GrowthValue\ti\t600");
        Assert.Equal("Head7", Find("LeftHead").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.True(Find("LeftKnife").activeSelf);
    }

    [Fact]
    public void TheOpponentScreenOpensUnlockedSlotsAndSetsTheDifficulty()
    {
        // With UnlockNum 2 the click on slot 3 (500, 150) does nothing. The click on slot 2 sets
        // the opponent's head and chosennum, and only two head textures are shown.
        string commands = "wait 1.2\ntap BeginButton\nwait 0.6\ntap BeginButton\nwait 0.3\ngui 500 150\nwait 0.1\ngui 340 150\nwait 0.1\nshow";
        string printed = Launch(commands, false, "14632_UnlockNum\ti\t2");
        Assert.Contains("sprite Head2", Shown(printed, "RightHead"));
        Assert.Equal(2, pref2._instance.chosennum);
        Assert.Equal(2, Regex.Matches(printed, "texture .* Head").Count);
    }
}

public class MatchTests
{
    [Fact]
    public void BeginAgainStartsTheMatch()
    {
        string printed = Launch(ToMatch + "show", false, "14632_UnlockNum\ti\t3");
        Assert.Contains("sprite Num0", Shown(printed, "PlayerScore"));
        Assert.Contains("sprite Num0", Shown(printed, "ComputerScore"));
        Assert.Contains("sprite net", Shown(printed, "Title"));
        foreach (string control in new[] { "LeftArrow", "RightArrow", "UpArrow", "Hit", "Pause" }) Assert.NotNull(Shown(printed, control));
        Assert.Contains("audio matchbgm", Shown(printed, "MatchSound"));
        Assert.DoesNotContain("audio", Shown(printed, "SoundButton"));
        // With UnlockNum 3 saved, the computer's speed is expected to be 1.8 + 0.15 × 3 = 2.25.
        Assert.Equal(1.8f + 0.15f * 3, AutoControl._instance.MoveSpeed, 4);
    }

    [Fact]
    public void ArrowsMoveThePlayerUntilAWallOrTheNetAndUpJumps()
    {
        // Holding RightArrow for 0.5 s brings the player to x = -1.6. Touching the net then stops
        // it there, and LeftArrow for 0.5 s moves it back by 1 to -2.6.
        Launch(ToMatch + "tap Hit\nwait 0.2\ndown RightArrow\nwait 0.5");
        Transform man = Find("LeftMan").transform;
        Assert.Equal(-1.6f, man.position.x, 1);
        Assert.Equal("RightRunForeward", Find("LeftMan").GetComponent<tk2dSpriteAnimator>().CurrentClip);
        Run("touch LeftMan Net\nwait 0.5");
        Assert.Equal(-1.6f, man.position.x, 1);
        Run("up RightArrow\ndown LeftArrow\nwait 0.5");
        Assert.Equal(-2.6f, man.position.x, 1);
        // After a wall contact the player stays put. UpArrow lifts it more than 0.5 above the
        // ground line at -2.33 and hides the shadow until it lands 0.6 s later.
        Run("touch LeftMan LeftWall\nwait 0.5\nup LeftArrow\ntap UpArrow\nwait 0.3");
        Assert.Equal(-2.6f, man.position.x, 1);
        Assert.True(man.position.y > -2.33f + 0.5f);
        Assert.False(Find("LeftShadow").activeSelf);
        Run("wait 0.6");
        Assert.Equal(-2.33f, man.position.y, 2);
        Assert.True(Find("LeftShadow").activeSelf);
    }

    [Fact]
    public void HitServesThenSwingsHighOrLowByTheShuttlesHeight()
    {
        string printed = Launch(ToMatch + "tap Hit\nwait 0.5\nshow");
        Assert.Contains("audio hit", Shown(printed, "Hit"));
        Transform shuttle = Find("Shuttle").transform;
        // The serve sends the shuttle right and up, with its particles emitting.
        Assert.True(shuttle.position.x > -2 && shuttle.position.y > -1);
        Assert.Contains("emitting", Shown(printed, "Shuttle"));
        Run("tap Hit");
        // A swing at the shuttle's serve height is a high swing. With the shuttle moved down to y
        // = -2, the next swing is a low one.
        Assert.True(RightPlayerControl._instance.getHitting && RightPlayerControl._instance.getUpDownJudge);
        Run("wait 0.6\nmove Shuttle 0 -2\ntap Hit");
        Assert.True(RightPlayerControl._instance.getHitting);
        Assert.False(RightPlayerControl._instance.getUpDownJudge);
        // A low swing ends once: a high swing after it is not cut short.
        Run("wait 1.3\nmove Shuttle 0 0\ntap Hit\nwait 0.1");
        Assert.True(RightPlayerControl._instance.getHitting);
    }
}

public class ShuttleTests
{
    /// <summary>
    /// Reads the shuttle's 2D rigidbody velocity, which the contacts below change directly.
    /// </summary>
    static Vector2 Velocity()
    {
        return Find("Shuttle").rigidbody2D.velocity;
    }

    [Fact]
    public void TheShuttleBouncesOffWallsNetAndTopAndTheRacketsReturnIt()
    {
        Launch(ToMatch + "tap Hit\nwait 0.5");
        Vector2 before = Velocity();
        Run("touch Shuttle RightWall");
        // The right wall reverses x and keeps a tenth of it: vx = 5 becomes -0.5.
        Assert.Equal(before.x * -0.1f, Velocity().x, 3);
        Vector3 net = Find("Title").transform.position;
        Run("touch Shuttle Net\nwait 0.1");
        // The net keeps 1% of the original x speed in the same direction and shifts the net
        // object, which is shown as "Title" during the match.
        Assert.Equal(before.x * 0.01f, Velocity().x, 3);
        Assert.NotEqual(net, Find("Title").transform.position);
        float up = Velocity().y;
        Run("touch Shuttle UpWall");
        // The top wall flips the vertical speed and keeps its size.
        Assert.Equal(-up, Velocity().y, 3);

        Run("wait 0.6\nmove Shuttle -2 -1\ntap Hit\ntouch Shuttle LeftRacket");
        // The player's racket sends a ball from the player's side right and up.
        Assert.True(Velocity().x > 0 && Velocity().y > 0);
    }

    [Fact]
    public void ALandingScoresOnceForTheSideItDidNotLandOn()
    {
        // A second floor touch on the same landing adds no point. A shuttle left to fall on the
        // computer's side scores for the player.
        string printed = Launch(ToMatch + "tap Hit\nwait 2.5\ntouch Shuttle Floor\ntouch Shuttle Floor\nwait 0.1\nshow");
        Assert.Contains("sprite Num1", Shown(printed, "PlayerScore"));
        Assert.Contains("sprite Num0", Shown(printed, "ComputerScore"));
        // Moved to (-3, -2.8) on the player's side, the landing scores for the computer. Half a
        // second later the shuttle is reset to y = -1.6.
        printed = Run("wait 0.5\ntap Hit\nwait 0.3\nmove Shuttle -3 -2.8\ntouch Shuttle Floor\nwait 0.1\nshow");
        Assert.Contains("sprite Num1", Shown(printed, "ComputerScore"));
        Run("wait 0.5");
        Assert.Equal(-1.6f, Find("Shuttle").transform.position.y, 1);
    }

    [Fact]
    public void TheShuttleBouncesOnTheFloorWhenItFallsFast()
    {
        // Touching the floor after 3.5 s instead of 2.5 s gives no point, and the shuttle moves up
        // again.
        string printed = Launch(ToMatch + "tap Hit\nwait 3.5\ntouch Shuttle Floor\nwait 0.1\nshow");
        Assert.Contains("sprite Num0", Shown(printed, "PlayerScore"));
        Assert.True(Velocity().y > 0);
    }
}

public class ComputerTests
{
    /// <summary>
    /// UnlockNum 8 opens all eight opponents, and zero growth keeps slot 7 from opening by growth.
    /// </summary>
    static readonly string[] Difficulty = { "14632_UnlockNum\ti\t8", "14632_GrowthValue\ti\t0" };

    // To the match against opponent n, then the serve.
    static void MatchAgainst(int n)
    {
        // The slot is picked on the choose grid: n = 6 gives column (6-1)%4 = 1 and row (6-1)/4 =
        // 1, so the click lands at (340, 226).
        Launch("wait 1.2\ntap BeginButton\nwait 0.6\ntap BeginButton\nwait 0.3\ngui " + (180 + (n - 1) % 4 * 160) + " " + (120 + (n - 1) / 4 * 106) +
            "\nwait 0.1\ntap BeginButton\nwait 1\ntap Hit\nwait 0.2", false, Difficulty);
        Assert.Equal(n, pref2._instance.chosennum);
    }

    // Holds the shuttle at a point for some frames; true when the computer swung (or, with
    // jump, jumped) on any of them.
    static bool Swings(float x, float y, int frames, bool jump = false)
    {
        // Each step puts the shuttle back and runs 0.02 s, so frames counts those steps. A jump
        // shows as the computer's shadow being hidden, as with the player's jump.
        for (int i = 0; i < frames; i++)
        {
            Run("move Shuttle " + x + " " + y + "\nwait 0.02");
            if (jump ? !Find("RightShadow").activeSelf : AutoControl._instance.getHitting) return true;
        }
        return false;
    }

    [Fact]
    public void TheComputerWalksHomeFollowsTheShuttleAndSwings()
    {
        Launch(ToMatch);
        // The computer starts at about x = 2.3. A shuttle at (3.5, -2) draws it back past 2.35 on
        // its backward run.
        Assert.InRange(Find("RightMan").transform.position.x, 2.25f, 2.35f);
        Run("tap Hit\nwait 0.2\nmove Shuttle 3.5 -2\nwait 0.3");
        Assert.True(Find("RightMan").transform.position.x > 2.35f);
        Assert.Equal("RightRunBackward", Find("RightMan").GetComponent<tk2dSpriteAnimator>().CurrentClip);
        Assert.True(Swings(2.6f, -2.2f, 3), "falling smash");
    }

    [Fact]
    public void TheComputersSwingsFollowTheDifficulty()
    {
        MatchAgainst(1);
        // At (2.3, -0.8) the computer returns from difficulty 2 on, and over 300 steps (6 s) only
        // the higher difficulty jump-smashes.
        Assert.False(Swings(2.3f, -0.8f, 5), "no return at difficulty 1");
        MatchAgainst(2);
        Assert.True(Swings(2.3f, -0.8f, 5), "return at difficulty 2");
        MatchAgainst(3);
        Assert.False(Swings(2.3f, -0.1f, 300, true), "no jump smash at difficulty 3");
        MatchAgainst(8);
        Assert.True(Swings(2.3f, -0.1f, 300, true), "jump smash at difficulty 8");
    }

    // The computer's return: the shuttle turns back toward the player, then a fixed push below
    // difficulty 6, a random one from it on.
    static Vector2 Return(int difficulty)
    {
        MatchAgainst(difficulty);
        Run("move Shuttle 2.3 -0.8\nwait 0.02");
        Vector2 v = Find("Shuttle").rigidbody2D.velocity;
        Run("touch Shuttle RightRacket");
        Vector2 w = Find("Shuttle").rigidbody2D.velocity;
        // Adding back the incoming speed in the reversed direction leaves only the push. For
        // example, v = (3, -1) with w = (-6.4, 3) gives (-3.4, 2).
        return new Vector2(w.x + Math.Abs(v.x), w.y - Math.Abs(v.y));
    }

    [Fact]
    public void TheComputersRacketReturnsByDifficulty()
    {
        Vector2 push = Return(2);
        // At difficulty 2 the push is fixed at (-3.4, 2). At 8 it falls anywhere in x from -3 to
        // -2 and in y from 3 to 5.
        Assert.Equal(-170 * 0.02f, push.x, 3);
        Assert.Equal(100 * 0.02f, push.y, 3);
        push = Return(8);
        Assert.InRange(push.x, -150 * 0.02f, -100 * 0.02f);
        Assert.InRange(push.y, 150 * 0.02f, 250 * 0.02f);
    }
}

public class EndTests
{
    static string Points(int n, bool player)
    {
        // A player point serves and lets the shuttle land on the computer's side after 2.5 s. A
        // computer point moves it onto the player's side. The 0.6 s wait covers the reset.
        string point = player ? "tap Hit\nwait 2.5\ntouch Shuttle Floor\nwait 0.6\n" : "tap Hit\nwait 0.3\nmove Shuttle -3 -2.8\ntouch Shuttle Floor\nwait 0.6\n";
        return string.Concat(Enumerable.Repeat(point, n));
    }

    [Fact]
    public void SevenPointsForThePlayerWinAndUnlockTheNextOpponent()
    {
        string printed = Launch(ToMatch + Points(6, true) + "show");
        Assert.Contains("sprite Num6", Shown(printed, "PlayerScore"));
        printed = Run(Points(1, true) + "show");
        // The seventh point wins, shows the win screen with fireworks and raises UnlockNum to 2.
        Assert.Contains("sprite youwin", Shown(printed, "Score"));
        Assert.Contains("sprite win1", Shown(printed, "Ball"));
        Assert.Contains("audio win", Shown(printed, "BeginButton"));
        Assert.Contains("emitting", Shown(printed, "Firework2"));
        Assert.Null(Shown(printed, "Pause"));
        Assert.Contains("14632_UnlockNum\ti\t2", File.ReadAllLines(PlayerPrefs.file));
    }

    [Fact]
    public void SevenPointsForTheComputerShowTheResultScreen()
    {
        string printed = Launch(ToMatch + Points(7, false) + "wait 0.3\nshow");
        Assert.Contains("sprite GameOver", Shown(printed, "Title"));
        Assert.Contains("sprite Lose", Shown(printed, "Ball"));
        // The result screen reports the record as 0 wins, 1 loss.
        Assert.Contains("本次战绩:0胜1负", printed);
    }

    [Fact]
    public void UnlockingStopsAtTheLastOpponent()
    {
        Launch("wait 1.2\ntap BeginButton\nwait 0.6\ntap BeginButton\nwait 0.3\ngui 660 220\nwait 0.1\ntap BeginButton\nwait 1\n" + Points(7, true),
            false, "14632_UnlockNum\ti\t8");
        // Winning against opponent 8 with UnlockNum 8 still counts as a win but leaves UnlockNum
        // at 8.
        Assert.True(ScoreManager._instance.win1());
        Assert.Contains("14632_UnlockNum\ti\t8", File.ReadAllLines(PlayerPrefs.file));
    }

    [Fact]
    public void AfterAWinNextRoundPlaysTheNextOpponentAndMoreGameGoesToChoose()
    {
        // NextRound and MoreGame tapped during the match change nothing: the score goes on and the
        // opponent stays Head1.
        string printed = Launch(ToMatch + "tap NextRound\ntap MoreGame\nwait 0.5\n" + Points(1, true) + "show");
        Assert.Contains("sprite Num1", Shown(printed, "PlayerScore"));
        Assert.Contains("sprite Head1", Shown(printed, "RightHead"));
        // After a win, NextRound moves to opponent 2, resets the player's score to Num0 and shows
        // Num- on the Score object.
        printed = Run(Points(6, true) + "tap NextRound\nwait 0.2\nshow");
        Assert.Contains("sprite Head2", Shown(printed, "RightHead"));
        Assert.Contains("sprite Num0", Shown(printed, "PlayerScore"));
        Assert.Contains("sprite Num-", Shown(printed, "Score"));
        Assert.Equal(2, pref2._instance.chosennum);
        printed = Run(Points(7, true) + "tap MoreGame\nwait 0.5\nshow");
        Assert.Contains("sprite ChooseLevel", Shown(printed, "Title"));
        // MoreGame after a win returns to the choose screen with condition 2.
        Assert.Equal(2, BeiginButton._instance.condition);
    }

    [Fact]
    public void TheResultScreenSharesItsCountsAndQuits()
    {
        RankTests.StartServer();
        Launch(ToMatch + Points(7, false) + "wait 0.3");
        // The prefs file is deleted first, so finding it again proves the quit button at (620,
        // 300) saves before quitting.
        File.Delete(PlayerPrefs.file);
        Run("gui 620 300\nwait 0.02");
        Assert.True(Engine.quit);
        Assert.True(File.Exists(PlayerPrefs.file));
        Assert.Equal("[2,5,0,0,0,0]", RankTests.Post("getRankAndMyIndex", SystemInfo.deviceUniqueIdentifier, null));

        string printed = Launch(ToMatch + Points(7, false) + "wait 0.3\nshow\ngui 490 370\nwait 0.02\ngui 620 370\nwait 0.02");
        // The result screen shows the saved growth of 300 and the 100 still needed for the next
        // head. The two buttons at y = 370 share the win count and the loss count.
        Assert.Contains("累计游戏成长值：300", printed);
        Assert.Contains("解锁新头像还需成长值100", printed);
        Assert.Contains("Android: currentActivity.openShare(玩转羽毛球，轻松胜0局!", printed);
        Assert.Contains("Android: currentActivity.openShare(玩转羽毛球，什么仇什么怨！居然让我输了1局!", printed);
    }
}

public class ControlTests
{
    [Fact]
    public void PauseStopsTimeAndShowsTheOverlayWhoseButtonsResumeLeaveOrQuit()
    {
        string printed = Launch(ToMatch + "tap Hit\nwait 0.3\ntap Pause\nshow");
        // Pausing sets timeScale to 0 and reuses the Ball, BeginButton, SoundButton and Feedback
        // objects as the overlay while hiding Share.
        Assert.Equal("timeScale 0", printed.Split('\n').First(l => l.StartsWith("timeScale")));
        Assert.Contains("sprite win1", Shown(printed, "Ball"));
        Assert.Contains("sprite Back", Shown(printed, "BeginButton"));
        Assert.Contains("sprite Begin0", Shown(printed, "SoundButton"));
        Assert.Contains("sprite Exit", Shown(printed, "Feedback"));
        Assert.Null(Shown(printed, "Share"));
        Vector3 shuttle = Find("Shuttle").transform.position;
        Run("wait 1");
        // While paused the shuttle does not move. SoundButton then resumes time and the shuttle
        // moves again.
        Assert.Equal(shuttle, Find("Shuttle").transform.position);
        Run("tap SoundButton\nwait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(shuttle, Find("Shuttle").transform.position);
        Run("tap Pause\ntap BeginButton\nwait 0.5");
        // From the overlay, BeginButton leaves for the choose screen with condition 2, and in a
        // fresh match Feedback quits.
        Assert.Equal(2, BeiginButton._instance.condition);
        Launch(ToMatch + "tap Pause\ntap Feedback");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheSoundButtonsSwitchMusicAndEffectsAndSwapBothSprites()
    {
        string printed = Launch("wait 1.2\ntap SoundButton\ntap Share\nshow");
        // One tap turns both music and effects off: SoundButton shows SoundOn without bgm,
        // MatchSound's sprite matches, and a Share tap plays nothing.
        Assert.EndsWith("sprite SoundOn", Shown(printed, "SoundButton"));
        Assert.Equal("SoundOn", Find("MatchSound").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.DoesNotContain("audio", Shown(printed, "Share"));
        printed = Run("tap SoundButton\nshow");
        Assert.EndsWith("sprite SoundOff audio bgm", Shown(printed, "SoundButton"));
        Assert.Equal("SoundOff", Find("MatchSound").GetComponent<tk2dSprite>().CurrentSpriteName);
        printed = Run("tap BeginButton\nwait 0.6\ntap BeginButton\nwait 0.3\ntap BeginButton\nwait 1\ntap MatchSound\ntap Hit\nshow");
        // In the match, MatchSound switches the effects off again, so Hit plays no sound.
        Assert.EndsWith("sprite SoundOn", Shown(printed, "MatchSound"));
        Assert.DoesNotContain("audio", Shown(printed, "Hit"));
    }

    [Fact]
    public void ShareAndFeedbackReachThePhone()
    {
        string printed = Launch("wait 1.2\ntap Share\ntap Feedback");
        // The share from the start screen has a fixed text and an empty second argument.
        Assert.Contains("Android: currentActivity.openShare(史上最无节操的羽毛球，你值得拥有！快来，让我教你做人！, )", printed);
        Assert.Contains("Android: currentActivity.ShowFeedback()", printed);
    }

    [Fact]
    public void EscapeTwiceWithinOneAndAHalfSecondsQuits()
    {
        Launch("wait 2\nkey Escape\nwait 1.6\nkey Escape\nwait 0.1");
        // Escapes 1.6 s apart do not quit, but a third one 0.1 s after the second does.
        Assert.False(Engine.quit);
        Run("key Escape\nwait 1");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheRacketKeepsItsPoseInTheHand()
    {
        Launch("wait 0.1\nmove LeftRacket 0 0\nwait 0.02");
        // A racket moved away returns to its local pose (-2.3, -1.8, -1.6) in the hand by the next
        // frame.
        Assert.Equal(new Vector3(-2.3f, -1.8f, -1.6f), Find("LeftRacket").transform.localPosition);
    }
}
