/*
 * End-of-level star display. Awake finds GameManager and shows the award background while the
 * level's PlayerPrefs key is still 0. It also makes sure Rated exists, reads winsToShowRate from
 * FacebookConnection when that object is present, bumps the RateAt win counter, then starts
 * StarsAnimations. That coroutine reveals stars 0.4 seconds apart with an effect on each and
 * handles the first three-star award. After 1.5 seconds it shows either the rate window or the end
 * buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StarRating : MonoBehaviour {
	
	public GameObject oneStar;
	public GameObject twoStar;
	public GameObject threeStar;
	public GameObject awardCoins;
	public GameObject specialFXSpawn;
	public GameObject mainMenuButton;
	public GameObject restartLevelButton;
	public GameObject nextLevelButton;
	public GameObject threeStarBgAward;
	public GameObject threeStarAward;
	public GameObject threeStarBg;
	public GameObject rateUsWindow;
	public int winsToShowRate;
	public GameObject facebookGO;
	public GameObject shopButton;
	public GameObject buyLifesButton;
	
	GameObject gmGO;
	GameManager gm;
	int totalWins;
	
	void Awake () {
	    gmGO = GameObject.Find("GameManagerPanel");
	    gm = gmGO.GetComponent<GameManager>();
		
		
		
		if (PlayerPrefs.GetInt(Application.loadedLevelName) == 0) {
			threeStarBgAward.SetActive(true);
			threeStarBg.SetActive(false);
		}
		
		// Rated 0 means not yet rated; only a value of 1 stops the RateAt counter below.
		if (!PlayerPrefs.HasKey("Rated"))
		{
			PlayerPrefs.SetInt("Rated", 0);
		}

		if(GameObject.Find("-FacebookGO")){
			facebookGO = GameObject.Find("-FacebookGO");
			winsToShowRate = facebookGO.GetComponent<FacebookConnection>().winsToShowRate;
			
		}

		// RateAt counts wins since the rate window last opened: the first win ever writes 1, and
		// later wins add 1 unless Rated is 1. With winsToShowRate 3, the third win reaches 3, the
		// window opens, and the count resets to 0.
		if (PlayerPrefs.HasKey("RateAt")){
			if(PlayerPrefs.GetInt ("Rated") != 1) {
				totalWins = PlayerPrefs.GetInt("RateAt") + 1;			
				PlayerPrefs.SetInt("RateAt", totalWins);
			}
		} 
		else 
		{ 
			
			PlayerPrefs.SetInt("RateAt", 1);
		}
		
		StartCoroutine(StarsAnimations());
	}


	 IEnumerator StarsAnimations () {			
				yield return new WaitForSeconds(0.4f);				
				// Score bands are inclusive at the lower threshold, as in SendLevelComplete.
				// Below onestarAward, no stars appear.
				if (gm.score >= gm.onestarAward && gm.score < gm.twostarAward) {
					
					oneStar.SetActive(true);
					Instantiate(specialFXSpawn, oneStar.transform.position, Quaternion.Euler(0,180,0));
						
				}
				else if (gm.score >= gm.twostarAward && gm.score < gm.threestarAward) {
					
					oneStar.SetActive(true);
					Instantiate(specialFXSpawn, oneStar.transform.position, Quaternion.Euler(0,180,0));
					
					yield return new WaitForSeconds (0.4f);
					
					twoStar.SetActive(true);
					Instantiate(specialFXSpawn, twoStar.transform.position, Quaternion.Euler(0,180,0));
					
				}
				else if (gm.score >= gm.threestarAward) {
					
					oneStar.SetActive(true);
					Instantiate(specialFXSpawn, oneStar.transform.position, Quaternion.Euler(0,180,0));
					
					yield return new WaitForSeconds (0.4f);
					
					twoStar.SetActive(true);
					Instantiate(specialFXSpawn, twoStar.transform.position, Quaternion.Euler(0,180,0));
					yield return new WaitForSeconds(0.4f);
					
					// A level key of 0 marks the first three-star win. The award star variant
					// shows, then the key becomes 1 and the coins appear, so replays show the
					// plain star.
					if (PlayerPrefs.GetInt(Application.loadedLevelName) == 0){
						threeStarAward.SetActive(true);
						Instantiate(specialFXSpawn, threeStar.transform.position, Quaternion.Euler(0,180,0));
					}
					else{
						threeStar.SetActive(true);
						Instantiate(specialFXSpawn, threeStar.transform.position, Quaternion.Euler(0,180,0));
					}
					if (PlayerPrefs.GetInt(Application.loadedLevelName) == 0){
						yield return new WaitForSeconds(0.4f);
						PlayerPrefs.SetInt(Application.loadedLevelName, 1);
						awardCoins.SetActive(true);
						yield return new WaitForSeconds(0.4f);
					}
				}
			yield return new WaitForSeconds(1.5f);						
		  			
			// Shop and Plus are found by name and their colliders disabled while the rate window
			// is up; CloseRateWindow re-enables them.
			if (PlayerPrefs.GetInt("RateAt") >= winsToShowRate && PlayerPrefs.GetInt("Rated") == 0 ) {
				rateUsWindow.SetActive(true);
				shopButton = GameObject.Find("Shop");
				buyLifesButton = GameObject.Find("Plus");

				shopButton.collider.enabled = false;
				buyLifesButton.collider.enabled = false;
				PlayerPrefs.SetInt("RateAt", 0);
				
				} else {
				
				mainMenuButton.SetActive(true);
				restartLevelButton.SetActive(true);
				nextLevelButton.SetActive(true);
			}
			
			}
}
