/*
 * Turns the final GameManager score into a star count and passes it to FinishLevel with the level
 * name from FacebookConnection. Each band includes its lower threshold. Below the one-star award,
 * the count stays whatever the stars input parsed to, or 0 if that text is not a number. On a win
 * with a known player name, the score is also submitted and storage saved; a loss records 0 stars.
 */
using UnityEngine;
using Fogbit.Aws;
using MiniJSON;


public class SendLevelComplete : MonoBehaviour {
	
	public UIInput starsInput;
	public int starsValue;
	public GameObject gameManager;
	public GameObject facebookGO;
	public bool gameWon;
	public int scoreToReach;
	int playerScore;
	public string levelID;

	
	void Awake ()
	{
		gameManager = GameObject.Find("GameManagerPanel");
		facebookGO = GameObject.Find("-FacebookGO");
	}
	
	public void CompleteTheLevel(){
		// check the final score
		playerScore = gameManager.GetComponent<GameManager>().score;
		
		int.TryParse(starsInput.value, out starsValue);
		
	if (facebookGO != null) {	
		// Without the Facebook object, levelID keeps its inspector value; if that is empty,
		// FinishLevel uses the loaded scene name.
		levelID = facebookGO.GetComponent<FacebookConnection>().levelName;
		}
		
		// how many stars did player got ?
		if (playerScore >= gameManager.GetComponent<GameManager>().onestarAward && playerScore < gameManager.GetComponent<GameManager>().twostarAward)
		{
			starsValue = 1;
		
		}
		else if (playerScore >= gameManager.GetComponent<GameManager>().twostarAward && playerScore < gameManager.GetComponent<GameManager>().threestarAward)
		{
			starsValue = 2;	
		}				
			else if (playerScore >= gameManager.GetComponent<GameManager>().threestarAward)
		{
			starsValue = 3;
			
		}
		
			
		
		
		
		if (gameWon){
			FinishLevel finishLevel = new FinishLevel();
			finishLevel.CompleteLevel(starsValue, gameWon, levelID);
				
			if (facebookGO != null) {  
					if (facebookGO.GetComponent<FacebookConnection>().playerName != string.Empty) 
					{
				facebookGO.GetComponent<FacebookConnection>().myScore = playerScore;
				facebookGO.GetComponent<FacebookConnection>().SubmitScore(levelID, facebookGO.GetComponent<FacebookConnection>().playerName,playerScore);
				Debug.Log("The level name: " + levelID);
				facebookGO.GetComponent<FacebookConnection>().StorageSave();
					}
			}
		}else{
			
		FinishLevel finishLevel = new FinishLevel();
			finishLevel.CompleteLevel(0, gameWon, levelID);
		}
	
}

}
