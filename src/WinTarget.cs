/*
 * Sets up a level's start screen. CheckWinTarget shows "Level N" from the digits in
 * FacebookConnection's levelName. It syncs the FXToggle buttons with the stored sound and music
 * prefs, hides the pause controls, disables tk2d UI input and starts the intro overlay's fade or
 * no-fade coroutine. It then appends one goal line per enabled WinningConditions mode to the
 * target label, so combined modes stack.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class WinTarget : MonoBehaviour {
	
	public FXToggle myMaster;
	public GameObject pauseMenuPanel;
	public UILabel winningTargetText;
	public WinningConditions winning;
	public GameObject mytk2dCamera;
	public GameObject pauseButton;
	public GameObject myAudioSource;
	public GameObject waterSound;
	public GameObject gameTargetPanel;
	public GameObject fadeIntroPanel;
	public bool enableFadeIntroPanel;
	public UILabel curentLevelNumber;
	
	GameObject facebookGO;
	
	

		
	public void CheckWinTarget () {
		
		if(GameObject.Find("-FacebookGO")){
			
			facebookGO = GameObject.Find("-FacebookGO");
			
			string resultString = Regex.Match(facebookGO.GetComponent<FacebookConnection>().levelName, @"\d+").Value;
			int resultInt = int.Parse(resultString);
			
			curentLevelNumber.text = "Level " + resultInt;
			
		}

		
		// The pause menu is active only while the toggles are synced, and it is turned off again
		// right after.
		pauseMenuPanel.SetActive(true);
		// A stored sound value of 1 enables the water sound and sets the toggle with FX_OFF; any
		// other value disables it and uses FX_ON. Missing keys change nothing.
		if(PlayerPrefs.HasKey("sound")){
			if(PlayerPrefs.GetInt("sound") == 1) { 				
				waterSound.GetComponent<AudioSource>().enabled = true;
				myAudioSource.GetComponent<AudioSource>().enabled = true;
				myMaster.slaveClickLoad(soundButtonType.FX_OFF); 
			} else {
				
				waterSound.GetComponent<AudioSource>().enabled = false;
				myAudioSource.GetComponent<AudioSource>().enabled = true;
				myMaster.slaveClickLoad(soundButtonType.FX_ON);
			}
		}
		if(PlayerPrefs.HasKey("music")){
			if(PlayerPrefs.GetInt("music") == 1) { 			
				myAudioSource.GetComponent<AudioSource>().enabled = true;
			} else {
				myMaster.slaveClickLoad(soundButtonType.MUSIC_ON);
				myAudioSource.GetComponent<AudioSource>().enabled = true;
			}
		}
			pauseMenuPanel.SetActive(false);
			pauseButton.SetActive(false);			
			mytk2dCamera.GetComponent<tk2dUICamera>().enabled = false;
			
		// The overlay is activated first in both branches because Unity cannot start a coroutine
		// on an inactive GameObject; FadeInLevel later freezes time and destroys the overlay.
		if (enableFadeIntroPanel) {
			fadeIntroPanel.SetActive(true);
			fadeIntroPanel.GetComponent<FadeInLevel>().StartCoroutine("myFadeOut");
		}
		else {
			fadeIntroPanel.SetActive(true);
			fadeIntroPanel.GetComponent<FadeInLevel>().StartCoroutine("noFade");
		}
		
		if (winning.isTimerGame){
			// A goal line gets a leading newline only when the label already has text, so the
			// first line never starts blank; the bracket codes are NGUI colour tags around the
			// numbers.
			if(winningTargetText.text == string.Empty){
				winningTargetText.text = winningTargetText.text + "You have [32cd32]" + winning.TimeGiven + "[-] seconds" ;
			}else{
				winningTargetText.text = winningTargetText.text + "\nYou have [32cd32]" + winning.TimeGiven + "[-] seconds" ;
			}
		}
		if (winning.isScoreGame){
			if(winningTargetText.text == string.Empty){
				winningTargetText.text = winningTargetText.text + "Get at least [32cd32]" + winning.scoreToReach + "[-] points" ;
			}else{
				winningTargetText.text = winningTargetText.text + "\nGet at least [32cd32]" + winning.scoreToReach + "[-] points" ;
			}
		}
		if (winning.isGetTypesGame){
			if(winningTargetText.text == string.Empty){
				winningTargetText.text = winningTargetText.text + "Collect the Dropletz\'s" ;
			}else{
				winningTargetText.text = winningTargetText.text + "\nCollect the Dropletz\'s" ;
			}
		}
		
		if (winning.isClearShadedGame){
			if(winningTargetText.text == string.Empty){
				winningTargetText.text = winningTargetText.text + "Clear the Jelly Blocks" ;
			}else{
				winningTargetText.text = winningTargetText.text + "\nClear the Jelly Blocks" ;
			}
		}
		if (winning.isTreasureGame){
			if(winningTargetText.text == string.Empty){
				// Counts under 2, including 0, use the singular candy; for example, 3 gives
				// candies.
				if(winning.numOfTreasures < 2){
					winningTargetText.text = winningTargetText.text + "Bring [32cd32]"+ winning.numOfTreasures + "[-] candy to the bottom";
				}
				else{
					winningTargetText.text = winningTargetText.text + "Bring [32cd32]"+ winning.numOfTreasures + "[-] candies to the bottom";
				}
			}else{
				if(winning.numOfTreasures < 2){
					winningTargetText.text = winningTargetText.text + "\nBring [32cd32]"+ winning.numOfTreasures + "[-] candy to the bottom";
				}
				else{
					winningTargetText.text = winningTargetText.text + "\nBring [32cd32]"+ winning.numOfTreasures + "[-] candies to the bottom";
				}
			}
		}
	}
}
