/*
 * Drives the game through the scene list that Program builds and through Program.Run command
 * lines, then reads component fields, PlayerPrefs, Scorecard's static totals and captured console
 * text to check each behaviour. Scene objects, Time.timeScale, PlayerPrefs and Scorecard statics
 * carry over from one test to the next. So most tests begin with Load, and several plant values
 * first that the load must reset, keep or read. Log turns the ad, Play Games and Blit log lines
 * into strings that can be searched.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each job through the scenes as the example builds them, on its typed commands. The engine's state is
// static, so all tests stand in this one class, which xunit runs one test at a time.
public class GameTests
{
    // The player starts on golf_menu, as the example does.
    static GameTests()
    {
        Program.Build();
        Load(0);
    }

    /// <summary>
    /// Matches the exact type name among the active scene's components, and the first match wins. A
    /// type that is absent from the scene gives null.
    /// </summary>
    static T Get<T>() where T : Component => (T)Program.Find(typeof(T).Name);

    // What the game logs while it acts.
    static string Log(Action act)
    {
        var log = new StringWriter();
        // Console keeps writing here after Log returns. Each later Log call swaps in a fresh
        // writer, so every returned string holds only the output of its own act.
        Console.SetOut(log);
        act();
        return log.ToString();
    }

    /// <summary>
    /// Each line is a full Program.Run, so every line ends with at least one frame. The effects of
    /// one line are in place before the next line runs.
    /// </summary>
    static string Run(params string[] lines) => Log(() => Array.ForEach(lines, Program.Run));

    /// <summary>
    /// LoadScene only queues the index. The empty Run supplies the frame that builds the scene and
    /// calls Awake, Start and a first Update.
    /// </summary>
    static string Load(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
        return Run("");
    }

    [Fact]
    public void MenuOpensSignedInWithScoresAndAdsCached()
    {
        // Zero is planted so the assert below shows that loading golf_menu puts the time scale
        // back to 1.
        Time.timeScale = 0;
        // Saved before the load, so the score texts asserted below must come from PlayerPrefs at
        // load time.
        PlayerPrefs.SetInt("bestScore", 70);
        PlayerPrefs.SetInt("lastScore", 75);
        var log = Load(0);
        var menu = Get<MainMenu>();
        Assert.Equal(1, Time.timeScale);
        Assert.Same(GooglePlayGames.PlayGamesPlatform.Instance, Social.Active);
        // The stub Play Games platform always reports success and names the machine's user.
        Assert.Equal(("Sign Out", Environment.UserName), (menu.signInStatusText.text, menu.authStatusText.text));
        Assert.Equal((false, false, true), (menu.aboutPanel.activeSelf, menu.statsPanel.activeSelf, menu.mainMenu.activeSelf));
        Assert.Equal(("70", "75"), (menu.bestScoreText.text, menu.lastScoreText.text));
        Assert.Contains("AdMob initialised for YOUR_ADMOB_APP_ID", log);
        Assert.Contains("Chartboost interstitial cached at MainMenu", log);
        Assert.Contains("Chartboost rewarded video cached at MainMenu", log);
    }

    [Fact]
    public void SignInButtonSignsOutAndInAndAFailedSignInShowsSignIn()
    {
        Load(0);
        var menu = Get<MainMenu>();
        Run("MainMenu.signInBtn");
        Assert.Equal(("Sign In", "Not Signed In"), (menu.signInStatusText.text, menu.authStatusText.text));
        Run("MainMenu.signInBtn");
        // The asserts pin the exact casing of each path: "Sign Out" after load, "Sign out" after a
        // tap, and "Sign in" after a failed callback.
        Assert.Equal(("Sign out", Environment.UserName), (menu.signInStatusText.text, menu.authStatusText.text));
        // Called directly because the stub platform never reports a failed sign-in.
        menu.SignInCallback(false);
        Assert.Equal(("Sign in", "Not Signed In"), (menu.signInStatusText.text, menu.authStatusText.text));
    }

    [Fact]
    public void MenuPanelsOpenAndGoBack()
    {
        Load(0);
        var menu = Get<MainMenu>();
        Run("MainMenu.Btn_About");
        Assert.Equal((true, false, false), (menu.aboutPanel.activeSelf, menu.statsPanel.activeSelf, menu.mainMenu.activeSelf));
        // Two taps in one Run: back to the main menu, then on to stats.
        Run("MainMenu.Btn_MainMenu", "MainMenu.Btn_Stats");
        Assert.Equal((false, true, false), (menu.aboutPanel.activeSelf, menu.statsPanel.activeSelf, menu.mainMenu.activeSelf));
        Run("MainMenu.Btn_MainMenu");
        Assert.Equal((false, false, true), (menu.aboutPanel.activeSelf, menu.statsPanel.activeSelf, menu.mainMenu.activeSelf));
    }

    [Fact]
    public void LeaderboardsListTheRoundsReportedScoresAndAchievementsOpen()
    {
        Load(18);
        Scorecard.scoreThisRound = 68;
        // The scene change from gameOver takes effect in this Run's closing frame, so the next
        // line already taps golf_menu's MainMenu.
        Run("GameOver.gameOver");
        var log = Run("MainMenu.Btn_Leaderboards", "MainMenu.Btn_Achievements");
        // The stub platform keeps the last score for each board id and lists them all when the
        // leaderboard UI opens.
        Assert.Contains("LEADERBOARD_LOWER_SCORE_ID 68", log);
        // Expected values are read from PlayerPrefs at assert time, so totals left by earlier
        // tests do not matter.
        foreach (var (board, key) in new[] { ("MOST_ACES", "HoleInOnes"), ("MOST_BIRDIES", "Birdies"), ("MOST_ROUNDS_UNDER_PAR", "RoundsUnderPar") })
            Assert.Contains($"LEADERBOARD_{board}_ID {PlayerPrefs.GetInt(key)}", log);
        Assert.Contains("Achievements opened", log);
    }

    [Fact]
    public void ExitQuitsThePlayer()
    {
        Load(0);
        Run("MainMenu.Btn_Exit");
        // Player.quit is static and outlives the test, so it is cleared for the tests that follow.
        Assert.True(Player.quit);
        Player.quit = false;
    }

    [Fact]
    public void PlayShowsTheCachedInterstitialAndLoadsHole01OnTheNextFrame()
    {
        Load(0);
        // Tap is called outside Run, so no frame follows. The interstitial shows at once, but the
        // load waits for the next frame, which is why build index 0 is still active.
        Assert.Contains("Chartboost interstitial shown at MainMenu", Log(() => Program.Tap("MainMenu.Btn_Play")));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run("");
        Assert.Equal("Hole01", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Hole01StartsANewRound()
    {
        // Nonzero totals are planted first. Only Hole01's scene gets a startGame component, and
        // loading it must zero them all.
        Scorecard.scoreThisRound = Scorecard.score_backNine = Scorecard.hole_18_score = Scorecard.birdiesThisRound = Scorecard.quadrupleBogeysThisRound = 5;
        Assert.Contains("Chartboost rewarded video cached at MainMenu", Load(1));
        Assert.Equal(0, Scorecard.scoreThisRound + Scorecard.score_backNine + Scorecard.hole_18_score + Scorecard.birdiesThisRound + Scorecard.quadrupleBogeysThisRound);
    }

    [Fact]
    public void FlyoverStartsWithoutTheBannerAndEndsOnTheAimCamera()
    {
        Load(1);
        var menu = Get<GameMenu>();
        // Each hole's AdsManager shows the banner in Start on load, and Btn_play must destroy it.
        Assert.Contains("AdMob banner YOUR_ADMOB_BANNER_ID destroyed", Run("GameMenu.Btn_play"));
        Assert.Equal((false, true), (menu.startScreen.activeSelf, menu.FlyOverScreen.activeSelf));
        Run("GameMenu.Btn_stopFlyover");
        Assert.Equal((true, false), (menu.GameScreen.activeSelf, menu.FlyOverScreen.activeSelf));
        // Program.Hole builds the aim camera disabled, so this shows that stopFlyover swaps the
        // two cameras.
        Assert.Equal((true, false), (menu.aimCamera.aimCamera.enabled, menu.aimCamera.flyoverCamera.enabled));
    }

    [Fact]
    public void AudioButtonMutesAndUnmutesTheMusic()
    {
        Load(1);
        var music = Get<GameMenu>().music;
        Run("GameMenu.Btn_audio");
        Assert.True(music.mute);
        Run("GameMenu.Btn_audio");
        Assert.False(music.mute);
    }

    /// <summary>
    /// The round's buttons, which pausing disables and the end of a hole hides.
    /// </summary>
    static Button[] Buttons(GameMenu menu) => new[] { menu.btnPause, menu.btnVideo, menu.btnShoot };

    [Fact]
    public void SpaceOrPauseButtonPausesAndResumeUndoesIt()
    {
        Load(2);
        var menu = Get<GameMenu>();
        foreach (var pause in new[] { "key Space", "GameMenu.Btn_Pause" })
        {
            // "key" adds Space to Input.keysDown for this Run's single frame only, because Player
            // clears the set when that frame ends.
            Run(pause);
            Assert.Equal((true, 0f), (menu.PauseMenu.activeSelf, Time.timeScale));
            Assert.All(Buttons(menu), b => Assert.False(b.interactable));
            Run("GameMenu.Btn_resume");
            Assert.Equal((false, 1f), (menu.PauseMenu.activeSelf, Time.timeScale));
            Assert.All(Buttons(menu), b => Assert.True(b.interactable));
        }
    }

    static string[] Strokes(int count) => Enumerable.Repeat("Scorecard.addStroke", count).ToArray();

    // The hole is over: its text shows, the round's buttons are hidden, and the scoreboard follows 3 seconds later.
    static void MaxStrokesTaken(GameMenu menu)
    {
        Assert.Equal((" Max Strokes Taken", "10"), (menu.scorecard.InTheHoleText.text, menu.StrokesText.text));
        Assert.All(Buttons(menu), b => Assert.False(b.gameObject.activeSelf));
        // "wait 2.9" gives Math.Round(174) frames of 1/60 s: the loop runs while frames > 1, and
        // Run adds its own closing frame.
        Run("wait 2.9");
        Assert.False(menu.scoreBoard.activeSelf);
        // Six more frames make 180, or three seconds, which is enough for the scoreboard to
        // appear.
        Run("wait 0.1");
        Assert.Equal((true, false, false), (menu.scoreBoard.activeSelf, menu.GameScreen.activeSelf, menu.inTheHole.activeSelf));
    }

    [Fact]
    public void StrokesCountOnTheHoleItsNineAndTheRoundAndTheTenthEndsTheHole()
    {
        Load(1);
        var card = Get<Scorecard>();
        Run(Strokes(2));
        Assert.Equal(("2", "2", "2", "2"), (card.scoreText_Hole_01.text, card.strokesThisHoleText.text, card.scoreText_FrontNine.text, card.scoreText_ScoreThisRound.text));
        // Hole10 opens the back nine. The round total of 12 is Hole01's 2 strokes, kept in
        // Scorecard's statics across the load, plus this hole's 10.
        Load(10);
        card = Get<Scorecard>();
        Run(Strokes(10));
        Assert.Equal(("10", "10", "12"), (card.scoreText_Hole_10.text, card.scoreText_BackNine.text, card.scoreText_ScoreThisRound.text));
        Assert.Equal(10, Scorecard.hole_10_score);
        MaxStrokesTaken(Get<GameMenu>());
    }

    [Fact]
    public void MulliganTakesAStrokeOffTheHoleItsNineAndTheRound()
    {
        Load(1);
        var card = Get<Scorecard>();
        // Three strokes less one mulligan leave 2 on every total.
        Run(Strokes(3).Append("Scorecard.takeMulligan").ToArray());
        Assert.Equal(("2", "2", "2", "2"), (card.scoreText_Hole_01.text, card.strokesThisHoleText.text, card.scoreText_FrontNine.text, card.scoreText_ScoreThisRound.text));
        Load(11);
        card = Get<Scorecard>();
        // 1 - 1 = 0 on Hole11, while the round keeps Hole01's 2 and hole_01_score is untouched.
        Run("Scorecard.addStroke", "Scorecard.takeMulligan");
        Assert.Equal(("0", "0", "2"), (card.scoreText_Hole_11.text, card.scoreText_BackNine.text, card.scoreText_ScoreThisRound.text));
        Assert.Equal((2, 0), (Scorecard.hole_01_score, Scorecard.hole_11_score));
    }

    [Fact]
    public void TakeMaxFromThePauseMenuTopsTheHoleUpToTen()
    {
        Load(1);
        var menu = Get<GameMenu>();
        // Btn_takeMax is tapped while paused; the next assert shows it also unpauses and hides the
        // pause menu.
        Run(Strokes(3).Concat(new[] { "GameMenu.Btn_Pause", "GameMenu.Btn_takeMax" }).ToArray());
        Assert.Equal((1f, false), (Time.timeScale, menu.PauseMenu.activeSelf));
        // Three strokes on a fresh Hole01 are topped up to 10 on the hole, the front nine and the
        // round.
        Assert.Equal((10, 10, 10, 10), (menu.scorecard.scoreThisHole, Scorecard.hole_01_score, Scorecard.score_frontNine, Scorecard.scoreThisRound));
        MaxStrokesTaken(menu);
        Load(12);
        // The Hole01 load above zeroed the back nine, so takeMax on Hole12 gives a back nine of 10
        // and a round of 10 + 10 = 20.
        Run("GameMenu.Btn_takeMax");
        Assert.Equal((10, 20), (Scorecard.score_backNine, Scorecard.scoreThisRound));
    }

    /// <summary>
    /// Pars come from Program.pars: Hole01 is 4 and Hole03 is 3. So 2 strokes on Hole01 is an eagle
    /// (-2), and 8 on Hole03 is +5, past quadruple.
    /// </summary>
    [Theory]
    [InlineData(3, 1, "Hole In One!!!", "acesThisRound")]
    [InlineData(1, 2, "Eagle!!", "eaglesThisRound")]
    [InlineData(3, 2, "Birdie!", "birdiesThisRound")]
    [InlineData(3, 3, "Par", "parsThisRound")]
    [InlineData(3, 4, "Bogey", "bogeysThisRound")]
    [InlineData(3, 5, "Double Bogey", "doubleBogeysThisRound")]
    [InlineData(3, 6, "Triple Bogey", "tripleBogeysThisRound")]
    [InlineData(3, 7, "Quadruple Bogey", "quadrupleBogeysThisRound")]
    [InlineData(3, 8, "Other Score", null)]
    [InlineData(3, 9, "Other Score", null)]
    public void HoleResultAgainstParCountsInOneCounter(int hole, int strokes, string text, string counter)
    {
        Load(hole);
        // Every public static field ending in sThisRound is read before and after, so each row
        // must raise only its named counter by one. A null counter expects no change.
        var counters = typeof(Scorecard).GetFields().Where(f => f.Name.EndsWith("sThisRound")).ToArray();
        var before = counters.Select(f => (int)f.GetValue(null)).ToArray();
        Run(Strokes(strokes).Append("Scorecard.updateStatsForThisHole").ToArray());
        Assert.Equal(text, Get<Scorecard>().InTheHoleText.text);
        Assert.Equal(before.Zip(counters, (n, f) => f.Name == counter ? n + 1 : n), counters.Select(f => (int)f.GetValue(null)));
    }

    [Fact]
    public void NextHoleLoadsOnTheNextFrameWithTheInterstitialAfterHole9()
    {
        Load(1);
        // Tapped outside Run: the banner goes at once, but Hole02 waits for the next frame.
        var log = Log(() => Program.Tap("GameMenu.Btn_nextScene"));
        Assert.Contains("AdMob banner YOUR_ADMOB_BANNER_ID destroyed", log);
        Assert.DoesNotContain("interstitial shown", log);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Run("");
        Assert.Equal("Hole02", SceneManager.GetActiveScene().name);
        Load(9);
        Assert.Contains("Chartboost interstitial shown at HomeScreen", Run("Scorecard.addStroke", "GameMenu.Btn_nextScene"));
        Assert.Equal("Hole10", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MainMenuFromThePauseMenuRestoresTheTimeScale()
    {
        Load(3);
        Run("GameMenu.Btn_Pause");
        // Tapped outside Run to show that the time scale is restored at the tap itself, before the
        // menu loads.
        Log(() => Program.Tap("GameMenu.Btn_mainMenu"));
        Assert.Equal(1, Time.timeScale);
        Run("");
        Assert.Equal("golf_menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RoundEndSavesStatsAndBestScoreAndGoesBackToTheMenu()
    {
        // Seeded totals: three rounds of 2 birdies each take CompletedRounds from 2 to 5 and
        // Birdies from 4 to 10.
        PlayerPrefs.SetInt("bestScore", 0);
        PlayerPrefs.SetInt("CompletedRounds", 2);
        PlayerPrefs.SetInt("Birdies", 4);
        PlayerPrefs.SetInt("RoundsUnderPar", 1);
        // Each tuple holds a score, the best score expected after it and the expected
        // RoundsUnderPar. 70 replaces the planted best of 0, 72 keeps 70, and 66 lowers the best
        // and raises the under-par count from 1 to 2.
        foreach (var (score, best, underPar) in new[] { (70, 70, 1), (72, 70, 1), (66, 66, 2) })
        {
            // Hole01 starts a fresh round, then Hole18 is where gameOver ends it.
            Load(1);
            Load(18);
            Scorecard.scoreThisRound = score;
            Scorecard.birdiesThisRound = 2;
            var log = Run("GameOver.gameOver");
            Assert.Contains("Chartboost interstitial shown at HomeScreen", log);
            Assert.Contains("AdMob banner YOUR_ADMOB_BANNER_ID destroyed", log);
            Assert.Equal((score, best, underPar), (PlayerPrefs.GetInt("lastScore"), PlayerPrefs.GetInt("bestScore"), PlayerPrefs.GetInt("RoundsUnderPar")));
            var menu = Get<MainMenu>();
            Assert.Equal((best.ToString(), score.ToString()), (menu.bestScoreText.text, menu.lastScoreText.text));
        }
        Assert.Equal((5, 10), (PlayerPrefs.GetInt("CompletedRounds"), PlayerPrefs.GetInt("Birdies")));
    }

    [Fact]
    public void DragTurnsTheAimCameraYawOnly()
    {
        Load(1);
        // RollCamMobile sits on the aim camera's object in Program.Hole, so this is the transform
        // that a drag turns.
        var view = Get<RollCamMobile>().transform;
        view.eulerAngles = new Vector3(10, 0, 5);
        // The drag runs from x 100 to 40 over three frames. The assert shows a yaw of -0.2 and the
        // planted pitch and roll cleared to 0.
        Run("GameMenu.Btn_stopFlyover", "drag 100 40");
        Assert.Equal((0f, -0.2f, 0f), (view.eulerAngles.x, MathF.Round(view.eulerAngles.y, 4), view.eulerAngles.z));
    }

    /// <summary>
    /// Picks the instance id that Blit's log prints for the material built on the named effect's
    /// shader. Wire names that shader Type.field, for example GrayscaleEffect.shader.
    /// </summary>
    static string Material(string log, string effect) => Regex.Match(log, @"material (\d+) \(" + effect).Groups[1].Value;

    [Fact]
    public void ImageEffectsPassTheImageThroughTheirMaterials()
    {
        Load(1);
        var log = Run("GameMenu.Btn_stopFlyover");
        // Wire gives each unassigned shader and texture field a new object named Type.field, and
        // Blit's log echoes that name.
        Assert.Contains("(ColorCorrectionEffect.shader): _RampTex=ColorCorrectionEffect.textureRamp", log);
        Assert.Contains("(GrayscaleEffect.shader): _RampTex=GrayscaleEffect.textureRamp, _RampOffset=0", log);
        var first = Material(log, "GrayscaleEffect");
        // The same id on a later frame shows the effect keeps one material while it stays enabled.
        Assert.Equal(first, Material(Run(""), "GrayscaleEffect"));
        var effect = Get<GrayscaleEffect>();
        // Disabling calls OnDisable through the stub's enabled setter; after re-enabling, the next
        // render must use a new material.
        effect.enabled = false;
        effect.enabled = true;
        Assert.NotEqual(first, Material(Run(""), "GrayscaleEffect"));
        // A camera object with an effect but no wired shader, added straight to the active scene;
        // one frame must leave the effect disabled.
        var bare = new GameObject("no shader");
        bare.AddComponent<Camera>();
        var unsupported = bare.AddComponent<ColorCorrectionEffect>();
        Run("");
        Assert.False(unsupported.enabled);
    }
}
