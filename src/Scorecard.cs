/*
 * Keeps golf scoring for an 18-hole round and writes it into UI Text fields. addStroke,
 * takeMulligan and takeMaxStrokes read the current hole from parScript, change the hole, round and
 * front or back nine totals, then call updateScores. updateScores stores scoreThisHole as the
 * current hole's score, capped at 10, and calls gameMenu once the cap is reached.
 * updateStatsForThisHole compares the hole's strokes with parScript.getPar() to pick a result
 * label and raise a per-round counter. startNewGame zeroes the round state, most of which is
 * static and so shared by every Scorecard.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scorecard : MonoBehaviour {

	public ParScript parScript;
	public GameMenu gameMenu;

	/// <summary>
	/// Per-round result counts, raised only by updateStatsForThisHole and zeroed by startNewGame.
	/// </summary>
	public static int acesThisRound = 0;
	public static int eaglesThisRound = 0;
	public static int birdiesThisRound = 0;
	public static int parsThisRound = 0;
	public static int bogeysThisRound = 0;
	public static int doubleBogeysThisRound = 0;
	public static int tripleBogeysThisRound = 0;
	public static int quadrupleBogeysThisRound = 0;
	public static int completedRounds = 0;
	public static int roundsUnderPar = 0;

	/// <summary>
	/// Running stroke totals: a stroke counts toward score_frontNine on holes up to 9 and toward
	/// score_backNine on hole 10 and up.
	/// </summary>
	public static int score_frontNine = 0;
	public static int score_backNine = 0;
	public static int scoreThisRound = 0;

	/// <summary>
	/// Stored score per hole, written only by updateScores for the current hole and capped there at
	/// 10.
	/// </summary>
	public static int hole_01_score = 0;
	public static int hole_02_score = 0;
	public static int hole_03_score = 0;
	public static int hole_04_score = 0;
	public static int hole_05_score = 0;
	public static int hole_06_score = 0;
	public static int hole_07_score = 0;
	public static int hole_08_score = 0;
	public static int hole_09_score = 0;
	public static int hole_10_score = 0;
	public static int hole_11_score = 0;
	public static int hole_12_score = 0;
	public static int hole_13_score = 0;
	public static int hole_14_score = 0;
	public static int hole_15_score = 0;
	public static int hole_16_score = 0;
	public static int hole_17_score = 0;
	public static int hole_18_score = 0;

	/// <summary>
	/// Current hole number, refreshed from parScript by each stroke method; updateScores uses
	/// whatever value was last stored here.
	/// </summary>
	public int hole;
	public int par;

	public int strokesThisHole = 0;
	public int penaltyStrokes = 0;
	/// <summary>
	/// Strokes on the current hole; within this class only startNewGame sets it back to zero.
	/// </summary>
	public int scoreThisHole = 0;
	public int mulligans;



	/// <summary>
	/// Cells for each hole's stored score, all rewritten on every updateScores call.
	/// </summary>
	public Text scoreText_Hole_01;	
	public Text scoreText_Hole_02;	
	public Text scoreText_Hole_03;	
	public Text scoreText_Hole_04;	
	public Text scoreText_Hole_05;	
	public Text scoreText_Hole_06;	
	public Text scoreText_Hole_07;	
	public Text scoreText_Hole_08;	
	public Text scoreText_Hole_09;	
	public Text scoreText_Hole_10;	
	public Text scoreText_Hole_11;	
	public Text scoreText_Hole_12;	
	public Text scoreText_Hole_13;	
	public Text scoreText_Hole_14;	
	public Text scoreText_Hole_15;	
	public Text scoreText_Hole_16;	
	public Text scoreText_Hole_17;	
	public Text scoreText_Hole_18;	
	public Text scoreText_FrontNine;
	public Text scoreText_BackNine;
	public Text scoreText_ScoreThisRound;
	public Text strokesThisHoleText;
	public Text InTheHoleText;

	/// <summary>
	/// Strokes added by the last takeMaxStrokes call to bring the hole to 10.
	/// </summary>
	public int strokesRoundAddMax;

	/// <summary>
	/// Resets the round totals, the per-hole scores and the result counters but not the Text
	/// fields, which keep their old values until updateScores runs.
	/// </summary>
	public void startNewGame(){
		scoreThisHole = 0;
		score_frontNine = 0;
		score_backNine = 0;
		scoreThisRound = 0;

		hole_01_score = 0;
		hole_02_score = 0;
		hole_03_score = 0;
		hole_04_score = 0;
		hole_05_score = 0;
		hole_06_score = 0;
		hole_07_score = 0;
		hole_08_score = 0;
		hole_09_score = 0;
		hole_10_score = 0; 
		hole_11_score = 0;
		hole_12_score = 0;
		hole_13_score = 0;
		hole_14_score = 0;
		hole_15_score = 0;
		hole_16_score = 0;
		hole_17_score = 0;
		hole_18_score = 0;

		acesThisRound = 0;
		eaglesThisRound = 0;
		birdiesThisRound = 0;
		parsThisRound = 0;
		bogeysThisRound = 0;
		doubleBogeysThisRound = 0;
		tripleBogeysThisRound = 0;
		quadrupleBogeysThisRound = 0;
	}


	/// <summary>
	/// Adds one stroke to the round, the hole and whichever nine the current hole belongs to.
	/// </summary>
	public void addStroke(){
		hole = parScript.holeNumber;
		scoreThisRound += 1;
		scoreThisHole += 1;
		Debug.Log ("Score This Hole " + scoreThisHole);
		if(hole <= 9){
		score_frontNine +=1;
		scoreText_FrontNine.text = score_frontNine.ToString();
		}
		if(hole >= 10){
		score_backNine +=1;
		scoreText_BackNine.text = score_backNine.ToString();
		}

 		// Must run after the counters change, since it displays scoreThisHole and stores it as the
 		// score for the current hole.
 		updateScores();

	}

/// <summary>
/// Reverses one stroke on the same totals addStroke raises; nothing here stops them going below
/// zero, so a mulligan at 0 strokes leaves scoreThisHole at -1.
/// </summary>
public void takeMulligan(){
		hole = parScript.holeNumber;
		scoreThisRound -= 1;
		scoreThisHole -=1;
		Debug.Log ("1 Strokes Removed" + scoreThisHole);
		if(hole <= 9){
		score_frontNine -=1;
		scoreText_FrontNine.text = score_frontNine.ToString();
		}
		if(hole >= 10){
		score_backNine -=1;
		scoreText_BackNine.text = score_backNine.ToString();
		}

 		updateScores();

	}

	public void takeMaxStrokes(){
		hole = parScript.holeNumber;
		Debug.Log ("Take Max 10");

			// Brings the hole to exactly 10: with 7 strokes, strokesRoundAddMax is 3 and the hole,
			// round and nine totals each rise by 3; with 12 strokes it is -2 and they drop back to
			// 10.
			strokesRoundAddMax = 10 - scoreThisHole;
			Debug.Log ("Strokes this Round Add Max Strokes" + strokesRoundAddMax);
			scoreThisHole = scoreThisHole + strokesRoundAddMax;
			Debug.Log ("scoreThisHole" + scoreThisHole);
			scoreThisRound += strokesRoundAddMax;
		// The nine's Text is not set here; updateScores writes both nine totals at its end.
		if(hole <= 9){
			score_frontNine += strokesRoundAddMax;
		}
		if(hole >= 10){
			score_backNine += strokesRoundAddMax;
		}
	
		updateScores();

	}
	/// <summary>
	/// Redraws all 18 cells from stored scores first, then stores scoreThisHole for the current
	/// hole and redraws that cell with the raw count, so a hole with 12 strokes shows 12 while its
	/// stored score holds 10.
	/// </summary>
	public void updateScores(){
		scoreText_Hole_01.text = hole_01_score.ToString();
		scoreText_Hole_02.text = hole_02_score.ToString();
		scoreText_Hole_03.text = hole_03_score.ToString();
		scoreText_Hole_04.text = hole_04_score.ToString();
		scoreText_Hole_05.text = hole_05_score.ToString();
		scoreText_Hole_06.text = hole_06_score.ToString();
		scoreText_Hole_07.text = hole_07_score.ToString();
		scoreText_Hole_08.text = hole_08_score.ToString();
		scoreText_Hole_09.text = hole_09_score.ToString();
		scoreText_Hole_10.text = hole_10_score.ToString();
		scoreText_Hole_11.text = hole_11_score.ToString();
		scoreText_Hole_12.text = hole_12_score.ToString();
		scoreText_Hole_13.text = hole_13_score.ToString();
		scoreText_Hole_14.text = hole_14_score.ToString();
		scoreText_Hole_15.text = hole_15_score.ToString();
		scoreText_Hole_16.text = hole_16_score.ToString();
		scoreText_Hole_17.text = hole_17_score.ToString();
		scoreText_Hole_18.text = hole_18_score.ToString();

		strokesThisHoleText.text = scoreThisHole.ToString();

		// Each branch handles one hole number; while the count is at or above 10, every call
		// stores 10 and calls gameMenu.maxStrokesTaken again.
		if (hole == 1){
			hole_01_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_01_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_01.text = scoreThisHole.ToString();
		}
		if (hole == 2){
			hole_02_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_02_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_02.text = scoreThisHole.ToString();
		}
		if (hole == 3){
			hole_03_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_03_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_03.text = scoreThisHole.ToString();
		}
		if (hole == 4){
			hole_04_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_04_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_04.text = scoreThisHole.ToString();
		}
		if (hole == 5){
			hole_05_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_05_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_05.text = scoreThisHole.ToString();
		}
		if (hole == 6){
			hole_06_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_06_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_06.text = scoreThisHole.ToString();
		}
		if (hole == 7){
			hole_07_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_07_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_07.text = scoreThisHole.ToString();
		}
		if (hole == 8){
			hole_08_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_08_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_08.text = scoreThisHole.ToString();
		}
		if (hole == 9){
			hole_09_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_09_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_09.text = scoreThisHole.ToString();
		}
		if (hole == 10){
			hole_10_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_10_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_10.text = scoreThisHole.ToString();
		}
		if (hole == 11){
			hole_11_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_11_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_11.text = scoreThisHole.ToString();
		}
		if (hole == 12){
			hole_12_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_12_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_12.text = scoreThisHole.ToString();
		}
		if (hole == 13){
			hole_13_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_13_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_13.text = scoreThisHole.ToString();
		}
		if (hole == 14){
			hole_14_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_14_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_14.text = scoreThisHole.ToString();
		}
		if (hole == 15){
			hole_15_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_15_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_15.text = scoreThisHole.ToString();
		}
		if (hole == 16){
			hole_16_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_16_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_16.text = scoreThisHole.ToString();
		}
		if (hole == 17){
			hole_17_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_17_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_17.text = scoreThisHole.ToString();
		}
		if (hole == 18){
			hole_18_score = scoreThisHole;
			if (scoreThisHole >= 10) {
				hole_18_score = 10;
				gameMenu.maxStrokesTaken();
			}
			scoreText_Hole_18.text = scoreThisHole.ToString();
		}
		// Totals are written last so they show the change the caller just made, including
		// takeMaxStrokes, which does not write the nine texts itself.
		scoreText_FrontNine.text = score_frontNine.ToString();
		scoreText_BackNine.text = score_backNine.ToString();
		scoreText_ScoreThisRound.text = scoreThisRound.ToString();

	}

	/// <summary>
	/// Classifies the finished hole by strokes minus par and sets InTheHoleText; for example 5
	/// strokes on a par 4 gives stat 1, a Bogey.
	/// </summary>
	public void updateStatsForThisHole(){
int strokes = scoreThisHole;
int parThisHole = parScript.getPar();
int stat = strokes - parThisHole;

// A one-stroke hole always counts as an ace; on a par 3 its stat is -2, and the strokes != 1 check
// keeps it from also counting as an eagle.
if (strokes == 1)
		{
			acesThisRound += 1; // add to stats
			InTheHoleText.text = "Hole In One!!!"; //display ACE text
		}
if (stat == -2 && strokes != 1)
		{
			eaglesThisRound += 1; // add to stats
			InTheHoleText.text = "Eagle!!"; //display EAGLE text
		}
		if (stat == -1)
		{
			birdiesThisRound += 1; // add to stats
			InTheHoleText.text = "Birdie!"; //display BIRDIE text
		}
		if (stat == 0)
		{
			parsThisRound += 1; // add to stats
			InTheHoleText.text = "Par"; //display PAR text
		}
		if (stat == 1)
		{
			bogeysThisRound += 1; // add to stats
			InTheHoleText.text = "Bogey"; //display BOGEY text
		}
		if (stat == 2)
		{
			doubleBogeysThisRound += 1; // add to stats
			InTheHoleText.text = "Double Bogey"; //display DOUBLE BOGEY text
		}
		if (stat == 3)
		{
			tripleBogeysThisRound += 1; // add to stats
			InTheHoleText.text = "Triple Bogey"; //display TRIPLE BOGEY text
		}
		if (stat == 4)
		{
			quadrupleBogeysThisRound += 1; // add to stats
			InTheHoleText.text = "Quadruple Bogey";
		}
		// Five over and more show a label but add to no counter.
		if (stat == 5)
		{
			InTheHoleText.text = "Other Score";
		}
		// A stat below -2 that is not an ace, such as 2 strokes on a par 5 (stat -3), matches no
		// branch and leaves the previous label showing.
		if (stat >= 6)
		{
			InTheHoleText.text = "Other Score";
		}
		
	}
}
