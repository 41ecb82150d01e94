/*
 * When its scene starts, resets the scorecard for a new round and asks Chartboost to cache a
 * rewarded video for the main menu location.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class startGame : MonoBehaviour {
	public Scorecard scorecard;
	public GameObject scoreCard;
	// Use this for initialization
	void Start () {
		scorecard.startNewGame();
		Chartboost.cacheRewardedVideo(CBLocation.MainMenu);
	}
}
