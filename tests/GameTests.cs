/*
 * Plays the example scene through the engine's frames and touches with xUnit, one game rule per
 * test. Each test gets a new prefs file under the temp folder. Restart rebuilds the scene, then
 * runs one frame so every script's Start has run, and sends console output to a writer so that
 * sounds and Play Games logs can be checked. The helpers drive play only through Engine.Touch and
 * Engine.Frame: Press touches a drawn item found by its text, Tap touches a circle, and Hold pins
 * circles in world space. The asserts read GameManager, maingamemanager and the Play Games
 * dictionaries.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played through the example's scene, with the stand-in's frames and touches.</summary>
public class GameTests
{
    GameManager game;
    maingamemanager levels;
    /// <summary>
    /// The same writer is set again on each Restart, so output from every frame of a test, restarts
    /// included, builds up here.
    /// </summary>
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // A new file name for each test keeps high scores saved by one test out of the others and
        // out of the user's own prefs file.
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Restart();
    }

    void Restart()
    {
        PlayerPrefs.file = PlayerPrefs.file; // read anew, as at a new start
        Console.SetOut(output);
        Game.Build();
        Engine.Frame();
        game = GameObject.Find("Main Camera").GetComponent<GameManager>();
        levels = GameObject.Find("gamemanager").GetComponent<maingamemanager>();
    }

    static PlayGamesPlatform PlayGames { get { return (PlayGamesPlatform)Social.Active; } }

    /// <summary>
    /// Only live clones are counted, because MakePrefab took the four prefabs out of Engine.scene,
    /// which FindObjectsOfType reads.
    /// </summary>
    static randommove[] Circles { get { return UnityEngine.Object.FindObjectsOfType<randommove>(); } }

    static Drawn[] Shown(string text)
    {
        return GUI.drawn.Where(d => d.text.Contains(text)).ToArray();
    }

    static void Press(string text)
    {
        // Single throws unless exactly one drawn item contains the text, so a button drawn twice
        // or not at all fails the test right here.
        Rect rect = Shown(text).Single().rect;
        Engine.Touch(rect.x + rect.width / 2, rect.y + rect.height / 2);
    }

    static void Tap(randommove circle)
    {
        // Does the engine's world-to-screen mapping: world (0, 100) becomes screen (540, 1920 / 2
        // − 100) = (540, 860).
        Engine.Touch(Screen.width / 2 + circle.transform.position.x, Screen.height / 2 - circle.transform.position.y);
    }

    static void Wait(int frames, Action each = null)
    {
        for (int i = 0; i < frames; i++)
        {
            // The action runs before each frame, so circles pinned by Hold are in place when that
            // frame checks overlaps, before any Update runs.
            each?.Invoke();
            Engine.Frame();
        }
    }

    static void Hold(randommove[] circles, float x, float y)
    {
        foreach (randommove circle in circles)
            circle.transform.position = new Vector3(x, y, 0);
    }

    void StartLevel(int level)
    {
        levels.gamelevel = level;
        Press("Start Level");
        // Clones made during the press frame get their Start only at the beginning of a later
        // frame.
        Wait(2);
    }

    /// <summary>Sets off one circle, keeps the others out of its way until the chain timer runs out, and
    /// gives the points it scored.</summary>
    int Fail()
    {
        Press("Start Level");
        Wait(2);
        randommove[] circles = Circles;
        int before = game.Score;
        Hold(circles.Take(1).ToArray(), -400, -600);
        Tap(circles[0]);
        // 400 frames are 400 / 60 ≈ 6.67 seconds of game time.
        Wait(400, () => Hold(circles.Skip(1).ToArray(), 400, 800));
        // The difference is taken because game.Score carries over when the player continues: in
        // the Continue test, 10 + 7 + 4 + 1 + 0 = 22.
        return game.Score - before;
    }

    [Fact]
    public void StartScreenLoadsTheBestScoreAndSignsIn()
    {
        // Save writes the temp file, and Restart makes PlayerPrefs read that file again, so the
        // game loads 250 as it would at a new start.
        PlayerPrefs.SetInt("highsccore", 250);
        PlayerPrefs.Save();
        Restart();
        Assert.Single(Shown("Score : 0"));
        Assert.Single(Shown("Start Level 1"));
        Assert.Single(Shown("This nonprofit game"));
        Assert.All(new[] { "Leader Board", "Achievements", "Log In" }, text => Assert.Equal(420, Shown(text).Single().rect.x));
        Assert.Contains("Sound: backgroundmusic", output.ToString());
        Assert.True(PlayGames.authenticated);
        Assert.Equal(250, game.hiscore);
    }

    [Fact]
    public void StartButtonSpawnsTwoCirclesALevelLessOne()
    {
        StartLevel(3);
        // Level 3 gives 2 × 3 − 1 = 5 circles.
        Assert.Equal(5, Circles.Length);
        Assert.All(Circles, c => Assert.StartsWith("circle", c.gameObject.name));
        Assert.Empty(Shown("Start Level"));
        Assert.Empty(Shown("This nonprofit game"));
    }

    [Fact]
    public void CirclesMoveAndBounceInsideThePlayArea()
    {
        StartLevel(10);
        for (int frame = 0; frame < 600; frame++)
        {
            Vector3[] before = Circles.Select(c => c.transform.position).ToArray();
            Engine.Frame();
            for (int i = 0; i < before.Length; i++)
            {
                Vector3 now = Circles[i].transform.position;
                // Checked to three decimals, each step is 4.48 units, which is 4.48 × 60 = 268.8
                // units a second.
                Assert.Equal(4.48, Math.Sqrt(Math.Pow(now.x - before[i].x, 2) + Math.Pow(now.y - before[i].y, 2)), 3);
                // One step of slack on each side lets a circle be a frame past a wall without
                // failing the test.
                Assert.InRange(now.x, -465 - 4.48, 465 + 4.48);
                Assert.InRange(now.y, -680 - 4.48, 865 + 4.48);
            }
        }
    }

    [Fact]
    public void TapSetsOffOneCircleALevel()
    {
        StartLevel(2);
        randommove[] circles = Circles;
        Hold(circles.Take(1).ToArray(), -400, -600);
        Hold(circles.Skip(1).ToArray(), 400, 800);
        Tap(circles[0]);
        Wait(1);
        Assert.Equal(-600, circles[0].transform.position.y);
        Assert.True(circles[0].transform.localScale.x > 50);
        Assert.Contains("Sound: ripple", output.ToString());
        Assert.Equal(10, game.Score);
        Assert.True(levels.livetime < 6);
        // A second tap in the same level must neither set off the other circle nor add points.
        Tap(circles[1]);
        Assert.False(circles[1].attacck);
        Assert.Equal(10, game.Score);
    }

    [Fact]
    public void GrowingCircleSetsOffTheCircleItTouches()
    {
        StartLevel(2);
        randommove[] circles = Circles;
        Hold(circles.Take(1).ToArray(), 0, 0);
        Tap(circles[0]);
        Wait(60, () => Hold(circles.Skip(1).ToArray(), 400, 800));
        Assert.True(levels.livetime < 5.1);
        // At scale 50, each collider's world radius is 0.5 × 50 = 25, so centres 50 apart overlap
        // only once the first circle has grown.
        Hold(circles.Skip(1).Take(1).ToArray(), 50, 0);
        Wait(1);
        Assert.True(circles[1].attacck);
        Assert.Equal(20, game.Score);
        Assert.True(levels.livetime > 5.9);
    }

    [Fact]
    public void LevelGoesUpWhenEveryCircleIsCounted()
    {
        StartLevel(1);
        Tap(Circles.Single());
        Wait(150);
        Assert.Equal(-3000, Circles.Single().transform.position.x);
        Assert.Equal(1, levels.gamelevel);
        Wait(100);
        Assert.Empty(Circles);
        Assert.Equal(2, levels.gamelevel);
        Assert.Single(Shown("Start Level 2"));
    }

    [Fact]
    public void ChainTimerRunningOutFailsAndRetryStartsAgain()
    {
        levels.gamelevel = 2;
        Assert.Equal(10, Fail());
        Assert.Single(Shown("High Score : 10"));
        Assert.Single(Shown("Your Score : 10"));
        Assert.Single(Shown("You Fail"));
        Wait(1);
        // Destroyed objects leave Engine.scene only at the end of a frame, so one more frame runs
        // before the check.
        Assert.Empty(Circles);
        Press("Retry");
        Wait(1);
        Assert.Equal(0, game.Score);
        Assert.Single(Shown("Start Level 1"));
    }

    [Fact]
    public void ContinueKeepsTheLevelForThreePointsLessACircleDownToZero()
    {
        levels.gamelevel = 2;
        // Five rounds of failing and continuing at level 2 score 10, 7, 4, 1 and 0.
        Assert.Equal(new[] { 10, 7, 4, 1, 0 }, new[] { 10, 7, 4, 1, 0 }.Select(_ =>
        {
            int points = Fail();
            Press("Continue");
            Wait(1);
            return points;
        }));
        Assert.Equal(22, game.Score);
        Assert.Single(Shown("Start Level 2"));
        Assert.Equal(0, Fail());
        Press("Retry");
        Wait(1);
        // After Retry, a failed level 2 scores the full 10 again.
        Assert.Equal(10, Fail());
    }

    [Fact]
    public void PassingLevel20CompletesTheGame()
    {
        levels.gamelevel = 20;
        levels.destroycircle = levels.circlenumber;
        // A touch on the frame the last circle is counted still meets the Start button drawn for level 20.
        Press("Start Level");
        Wait(2);
        Assert.Empty(Circles);
        Assert.Equal(21, levels.gamelevel);
        Assert.Single(Shown("High Score : 0"));
        Assert.Single(Shown("Your Score : 0"));
        Assert.Single(Shown("Game Gompleted"));
        Assert.Empty(Shown("Start Level"));
        Assert.Equal(100, PlayGames.achievements["ACHIEVEMENT_GAME_COMPLETED_ID"]);
    }

    [Fact]
    public void HighScoreIsSavedReportedAndKeptAcrossARestart()
    {
        StartLevel(1);
        Tap(Circles.Single());
        Wait(1);
        // The new best is in the file on disk, which shows it was saved and not only set.
        Assert.Contains("highsccore=10", File.ReadAllText(PlayerPrefs.file));
        Assert.Equal(10, PlayGames.leaderboards[Bo_Bo_.leaderboard_score]);
        // A score of 10 gives each goal's progress as a percentage: 10 / 100 × 100 = 10, 10 / 500
        // × 100 = 2, and so on down to 10 / 3000 × 100 ≈ 0.33333, rounded to five places.
        Assert.Equal(new[] { 10, 2, 1, 0.5, 0.33333 }, new[] { Bo_Bo_.achievement_over_100, Bo_Bo_.achievement_over_500,
            Bo_Bo_.achievement_over_1000, Bo_Bo_.achievement_over_2000, Bo_Bo_.achievement_over_3000 }.Select(id => Math.Round(PlayGames.achievements[id], 5)));
        Restart();
        Assert.Equal(10, game.hiscore);
    }

    [Fact]
    public void PlayGamesButtonsSignInAndShowTheBoards()
    {
        // Signing out by hand leaves the Log In press as the only way to sign in again.
        PlayGames.authenticated = false;
        Press("Log In");
        Assert.True(PlayGames.authenticated);
        StartLevel(1);
        Tap(Circles.Single());
        Wait(250);
        Press("Leader Board");
        Press("Achievements");
        // Both Show calls write through Debug.Log to the captured console, so the reported values
        // are checked in the output text.
        Assert.Contains(Bo_Bo_.leaderboard_score + ": best 10", output.ToString());
        Assert.Contains("ACHIEVEMENT_OVER_100_ID: 10%", output.ToString());
    }
}
