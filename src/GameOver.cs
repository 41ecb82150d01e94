/*
 * Ends a round by adding its Scorecard counters to the stored PlayerPrefs totals. It then reports
 * four of those totals to leaderboards through Unity's Social API and returns to the menu scene
 * with an interstitial. gameOver fixes the order, since updateLeaderboards reads the values that
 * setPlayerPrefs has just written.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class GameOver : MonoBehaviour
{
    public AdsManager adsManager;

    public void gameOver()
    {
        setPlayerPrefs();
        updateLeaderboards();
        // LoadScene completes later, so the banner cleanup below still runs.
        returnToMain();

        if (adsManager.bannerView != null)
        {
            adsManager.bannerView.Destroy();
        }
    }

    public void updateLeaderboards()
    {
        //Leaderboard update
        //Aces
        int aces = PlayerPrefs.GetInt("HoleInOnes");
        // ReportScore is asynchronous; each callback only logs the outcome and nothing is retried.
        Social.ReportScore(aces, "LEADERBOARD_MOST_ACES_ID", (bool success) =>
        {
            Debug.Log("Update Aces Leaderboard " + (success ? "Success" : "Failed"));
        });
        //lower scores
        int lastScore = PlayerPrefs.GetInt("lastScore");
        Social.ReportScore(lastScore, "LEADERBOARD_LOWER_SCORE_ID", (bool success) =>
        {
            Debug.Log("Update LowScores  Leaderboard " + (success ? "Success" : "Failed"));

        });
        //Birdies
        int birdies = PlayerPrefs.GetInt("Birdies");
        Social.ReportScore(birdies, "LEADERBOARD_MOST_BIRDIES_ID", (bool success) =>
        {
            Debug.Log("Update Birdies Leaderboard " + (success ? "Success" : "Failed"));

        });
        //Rounds Under Par
        int roundsUnderPar = PlayerPrefs.GetInt("RoundsUnderPar");
        Social.ReportScore(roundsUnderPar, "LEADERBOARD_MOST_ROUNDS_UNDER_PAR_ID", (bool success) =>
        {
            Debug.Log("Update Rounds Under Par Leaderboard " + (success ? "Success" : "Failed"));

        });
    }
    public void setPlayerPrefs()
    {
        // lastScore is overwritten every round and later reported to the low-score leaderboard.
        PlayerPrefs.SetInt("lastScore", Scorecard.scoreThisRound);

        int bestScore = PlayerPrefs.GetInt("bestScore");
        // GetInt returns 0 for a missing key, so 0 means no best score yet. For example, a stored
        // 0 and a round of 72 stores 72; a stored 70 and a round of 68 stores 68; a round of 74
        // leaves 70.
        if (bestScore == 0)
        {
            PlayerPrefs.SetInt("bestScore", Scorecard.scoreThisRound);
        }
        if (Scorecard.scoreThisRound < bestScore)
        {
            PlayerPrefs.SetInt("bestScore", Scorecard.scoreThisRound);
        }
        // A round of 66 strokes or fewer counts toward RoundsUnderPar.
        if (Scorecard.scoreThisRound <= 66)
        {
            PlayerPrefs.SetInt("RoundsUnderPar", PlayerPrefs.GetInt("RoundsUnderPar") + 1);
        }

        //Stats
        int completedRounds = PlayerPrefs.GetInt("CompletedRounds");
        int holeInOnes = PlayerPrefs.GetInt("HoleInOnes");
        int eagles = PlayerPrefs.GetInt("Eagles");
        int birdies = PlayerPrefs.GetInt("Birdies");
        int pars = PlayerPrefs.GetInt("Pars");
        int bogeys = PlayerPrefs.GetInt("Bogeys");
        int dblBogeys = PlayerPrefs.GetInt("Double Bogeys");
        int triBogeys = PlayerPrefs.GetInt("Triple Bogeys");
        int quadBogeys = PlayerPrefs.GetInt("Quadruple Bogeys");
        PlayerPrefs.SetInt("CompletedRounds", completedRounds + 1);
        PlayerPrefs.SetInt("HoleInOnes", holeInOnes + Scorecard.acesThisRound);
        PlayerPrefs.SetInt("Eagles", eagles + Scorecard.eaglesThisRound);
        PlayerPrefs.SetInt("Birdies", birdies + Scorecard.birdiesThisRound);
        PlayerPrefs.SetInt("Pars", pars + Scorecard.parsThisRound);
        PlayerPrefs.SetInt("Bogeys", bogeys + Scorecard.bogeysThisRound);
        PlayerPrefs.SetInt("Double Bogeys", dblBogeys + Scorecard.doubleBogeysThisRound);
        PlayerPrefs.SetInt("Triple Bogeys", triBogeys + Scorecard.tripleBogeysThisRound);
        PlayerPrefs.SetInt("Quadruple Bogeys", quadBogeys + Scorecard.quadrupleBogeysThisRound);

    }

    public void returnToMain()
    {
        SceneManager.LoadScene("golf_menu");
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
    }
}
