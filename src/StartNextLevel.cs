/*
 * Next-level button. On release it sets time scale to 1 and takes the first digit run in
 * FacebookConnection's levelName as the level number. If lives remain, it stores the next level's
 * name and loads the loader scene. The collider stays off during the press and for 0.3 seconds
 * after, so repeat presses are ignored.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class StartNextLevel : MonoBehaviour
{
	public Animation pressAnimation; 
	public GameObject facebookGO;
	
	string mylevel;
	string nextLevel;
	
	void Awake(){
		facebookGO = GameObject.Find("-FacebookGO");		
	}
	
	void OnPress (bool isDown)
	{
		if (!isDown)
		{
			StartCoroutine("ButtonClick");
		}
	}
	

	
	IEnumerator ButtonClick () {
	
		Time.timeScale = 1f;
		
		string resultString = Regex.Match(facebookGO.GetComponent<FacebookConnection>().levelName, @"\d+").Value;
		int resultInt = int.Parse(resultString);
		
		
		if (resultInt == 100) {
			Application.LoadLevel("end");
		}
		
		
		gameObject.collider.enabled = false;
		pressAnimation.PlayQueued ("Button");
		yield return  new WaitForSeconds (0.3f);	
		gameObject.transform.localScale = new Vector3(1,1,1);
		if (PlayerPrefs.GetInt("playerLives") > 0){
			// For example, levelName level7 gives 7, so level8 is stored before the loader scene
			// loads.
			facebookGO.GetComponent<FacebookConnection>().levelName = "level" + (resultInt + 1);
			Application.LoadLevel("loader");
		}
		yield return new WaitForSeconds(0.3f);
		gameObject.collider.enabled = true;
	}
}
