/*
 * Records a won level in MadLevelManager's profile: 1, 2 or 3 stars set the matching star_1 to
 * star_3 flags, and the level is marked completed. A loss records nothing. An empty name falls
 * back to the loaded scene name.
 */
using UnityEngine;

public class FinishLevel : MonoBehaviour {
	
	public void CompleteLevel(int completedStars, bool gameWon, string currentLevelName){
		
		if (currentLevelName == string.Empty){
			currentLevelName = Application.loadedLevelName;
		}
		
			
			if (gameWon){
				switch(completedStars){
				case 3:
					MadLevelManager.MadLevelProfile.SetLevelBoolean (currentLevelName, "star_1", true);
					MadLevelManager.MadLevelProfile.SetLevelBoolean (currentLevelName, "star_2", true);
					MadLevelManager.MadLevelProfile.SetLevelBoolean (currentLevelName, "star_3", true);
					
					// Three stars credit 10 gems only while the level's PlayerPrefs key reads 0,
					// which GetInt also returns when the key is missing.
					if (PlayerPrefs.GetInt(currentLevelName) == 0) { 
						Unibiller.CreditBalance("gems", 10);	
					}							
					break;
				case 2:
					MadLevelManager.MadLevelProfile.SetLevelBoolean (currentLevelName, "star_1", true);
					MadLevelManager.MadLevelProfile.SetLevelBoolean (currentLevelName, "star_2", true);
					
					break;
				case 1:
					MadLevelManager.MadLevelProfile.SetLevelBoolean (currentLevelName, "star_1", true);
					
					break;
					
				// Zero or any other count still marks the level completed below, with no star
				// flags set.
				default:
					break;
				}
				MadLevelManager.MadLevelProfile.SetCompleted (currentLevelName, true);
			}
				
	}
}
