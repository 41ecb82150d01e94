/*
 * Moves a hole through its screens: start screen, flyover, play screen, then the in-hole banner
 * and the scoreboard. Pausing sets Time.timeScale to 0, and every way out of the pause menu sets
 * it back to 1. Both stroke-cap paths end in the showScoreBoard coroutine, and the next-hole
 * button advances by build index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameMenu : MonoBehaviour
{
    public GameObject PauseMenu, GameScreen, startScreen, FlyOverScreen, scoreBoard, inTheHole;
    public AimCamera aimCamera;
    public Text StrokesText;
    public Scorecard scorecard;
    public AudioSource music;
    public AdsManager adsManager;

    public Button btnPause, btnVideo, btnShoot;


    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Btn_Pause();
        }
    }

    public void Btn_play()
    {
        if(adsManager.bannerView != null)
        {
            adsManager.bannerView.Destroy();
        }

        startScreen.SetActive(false);
        GameScreen.SetActive(false);
        FlyOverScreen.SetActive(true);
    }

    public void Btn_stopFlyover()
    {
        GameScreen.SetActive(true);
        FlyOverScreen.SetActive(false);
        aimCamera.switchToAimCamera();
    }

    public void Btn_audio()
    {
        music.mute = !music.mute;
    }

    public void Btn_Pause()
    {
        PauseMenu.SetActive(true);
        // The buttons are only made non-interactable, not hidden, so Btn_resume can simply turn
        // them back on.
        btnPause.interactable = false;
        btnVideo.interactable = false;
        btnShoot.interactable = false;

        Time.timeScale = 0f;
    }

    public void Btn_takeMax()
    {
        // Time has to run again first, because showScoreBoard waits with WaitForSeconds, which
        // uses scaled time and would never finish while paused.
        Time.timeScale = 1f;

        scorecard.InTheHoleText.text = " Take Max Strokes";
        StrokesText.text = "10";
        //activate max stroke penalty
        scorecard.takeMaxStrokes();

        inTheHole.SetActive(true);
        //disable the ui buttons
        btnPause.gameObject.SetActive(false);
        btnVideo.gameObject.SetActive(false);
        btnShoot.gameObject.SetActive(false);
        PauseMenu.SetActive(false);
        StartCoroutine(showScoreBoard());
    }

    /// <summary>
    /// Uses the same panel sequence as Btn_takeMax, but it neither restores time scale nor closes
    /// the pause menu, so play must already be running.
    /// </summary>
    public void maxStrokesTaken()
    {
        scorecard.InTheHoleText.text = " Max Strokes Taken";
        StrokesText.text = "10";

        inTheHole.SetActive(true);

        //disable the ui buttons
        btnPause.gameObject.SetActive(false);
        btnVideo.gameObject.SetActive(false);
        btnShoot.gameObject.SetActive(false);

        StartCoroutine(showScoreBoard());
    }

    public IEnumerator showScoreBoard()
    {
        // After three seconds of game time, the in-hole banner gives way to the scoreboard.
        yield return new WaitForSeconds(3f);
        GameScreen.SetActive(false);
        inTheHole.SetActive(false);
        scoreBoard.SetActive(true);
    }

    public void Btn_mainMenu()
    {
		// Time.timeScale carries over between scenes, so it is reset before leaving a paused hole.
		Time.timeScale = 1f;
        SceneManager.LoadScene("golf_menu");
    }

    public void Btn_resume()
    {
        PauseMenu.SetActive(false);
        Time.timeScale = 1f;
        btnPause.interactable = true;
        btnVideo.interactable = true;
        btnShoot.interactable = true;
    }

    public void Btn_nextScene()
    {
        if (adsManager.bannerView != null)
        {
            adsManager.bannerView.Destroy();
        }

        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Loads the scene after this one in build order; LoadScene takes effect later, so the
        // check below still sees this hole's scorecard.
        SceneManager.LoadScene(currentSceneIndex + 1);
        if (scorecard.hole == 9 && ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenu))
        {
            Debug.Log("Show Chartboost Ad");
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        }
    }
}
