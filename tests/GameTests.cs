using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each job through the scenes as the example builds them, on its typed commands. The engine's state is
// static, so all tests stand in this one class, which xunit runs one test at a time.
public class GameTests
{
    static GameTests() => Program.Build();

    static T Get<T>() where T : Component => (T)Program.Find(typeof(T).Name);

    // What the game logs while it acts.
    static string Log(Action act)
    {
        var log = new StringWriter();
        Console.SetOut(log);
        act();
        return log.ToString();
    }

    static string Run(params string[] lines) => Log(() => Array.ForEach(lines, Program.Run));

    static string Load(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
        return Run("");
    }

    [Fact]
    public void MenuOpensSignedInWithScoresAndAdsCached()
    {
        Time.timeScale = 0;
        PlayerPrefs.SetInt("bestScore", 70);
        PlayerPrefs.SetInt("lastScore", 75);
        var log = Load(0);
        var menu = Get<MainMenu>();
        Assert.Equal(1, Time.timeScale);
        Assert.Same(GooglePlayGames.PlayGamesPlatform.Instance, Social.Active);
        Assert.Equal(("Sign Out", Environment.UserName), (menu.signInStatusText.text, menu.authStatusText.text));
        Assert.Equal((false, false, true), (menu.aboutPanel.activeSelf, menu.statsPanel.activeSelf, menu.mainMenu.activeSelf));
        Assert.Equal(("70", "75"), (menu.bestScoreText.text, menu.lastScoreText.text));
        Assert.Contains("AdMob initialised for YOUR_ADMOB_APP_ID", log);
        Assert.Contains("Chartboost interstitial cached at MainMenu", log);
        Assert.Contains("Chartboost rewarded video cached at MainMenu", log);
    }
}
