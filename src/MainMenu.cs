/*
 * Runs the main menu scene. On wake it restores normal time, activates Google Play Games as
 * Unity's Social platform and tries to sign in, showing the result on the sign-in button and the
 * player name. On start it shows the menu panel, fills in best and last scores from PlayerPrefs,
 * starts mobile ads and caches Chartboost ads for later scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GoogleMobileAds.Api;

public class MainMenu : MonoBehaviour
{
    public GameObject mainMenu, aboutPanel, statsPanel;

    public Text signInStatusText, authStatusText;
    public Text lastScoreText;
    private int lastScore;
    public Text bestScoreText;
    private int bestScore;


    public AdsManager adsManager;
    public int strokesThisHole;

    void Awake()
    {
        // Leaving a hole while paused can leave timeScale at 0, and that value carries into this
        // scene.
        Time.timeScale = 1.0f;
        Application.targetFrameRate = 300;
        //Google play Sign in
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // Activate makes Play Games the Social backend, so the Social calls here and in GameOver
        // go to it.
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) => {
            //Show signed in user!
            signInStatusText.text = success ? "Sign Out" : "Sign In";
            authStatusText.text = success ? Social.localUser.userName : "Not Signed In";
        });
    }

    // Use this for initialization
    void Start()
    {
        aboutPanel.SetActive(false);
        statsPanel.SetActive(false);
        mainMenu.SetActive(true);

        // Both keys read 0 until GameOver first stores them.
        bestScore = PlayerPrefs.GetInt("bestScore");
        bestScoreText.text = bestScore.ToString();
        lastScore = PlayerPrefs.GetInt("lastScore");
        lastScoreText.text = lastScore.ToString();

        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        // Caching here is what lets the hasInterstitial checks in Btn_Play and
        // GameMenu.Btn_nextScene succeed.
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.MainMenu);
    }

    public void signInBtn()
    {
        // One button signs in or out, depending on the current authentication.
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            //Sign In
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);

        }
        else
        {
            //Sign Out
            PlayGamesPlatform.Instance.SignOut();
            //Change Text
            signInStatusText.text = ("Sign In");
            authStatusText.text = ("Not Signed In");
        }
    }
    public void SignInCallback(bool success)
    {
        if (success)
        {
            signInStatusText.text = ("Sign out");
            authStatusText.text = Social.localUser.userName;
        }
        else
        {
            signInStatusText.text = ("Sign in");
            authStatusText.text = ("Not Signed In");
        }
    }
    public void Btn_Play()
    {
        SceneManager.LoadScene("Hole01");
        // The ad appears only when a cached one is ready; otherwise the hole loads with no ad.
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenu))
        {
            Debug.Log("Show Chartboost Ad");
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
        }
    }
    public void Btn_Exit()
    {
        Application.Quit();
    }
    public void Btn_About()
    {
        aboutPanel.SetActive(true);
        mainMenu.SetActive(false);
    }
    public void Btn_Stats()
    {
        statsPanel.SetActive(true);
        mainMenu.SetActive(false);
    }
    public void Btn_MainMenu()
    {
        aboutPanel.SetActive(false);
        statsPanel.SetActive(false);
        mainMenu.SetActive(true);
    }
    public void Btn_Leaderboards()
    {
        Social.ShowLeaderboardUI();
    }
    public void Btn_Achievements()
    {
        Social.ShowAchievementsUI();
    }
}
