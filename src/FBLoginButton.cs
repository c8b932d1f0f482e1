/*
 * Facebook login button. When it is enabled while FB is already logged in, it hides itself and
 * logedout. On release it plays the press animation, starts login through FacebookConnection, sets
 * fbEnabled to 0 and, if a details panel is assigned, closes it through BackToLevelSelect.
 */
using UnityEngine;
using System.Collections;

public class FBLoginButton : MonoBehaviour
{

	public GameObject facebookGO;
	public Animation pressAnimation; 
	public FacebookConnection myFB;
	public GameObject levelDetailsPanel;
	public GameObject closeLevelDetailsPanel;
	public GameObject logedout;
	
	void Awake(){
		facebookGO = GameObject.Find("-FacebookGO");
		myFB = facebookGO.GetComponent<FacebookConnection>();
		
		// Falls back to this object, so OnEnable always has something to hide.
		if (logedout == null) {
			logedout = gameObject;
		}
	}
	
	void OnEnable () {
	    if (FB.IsLoggedIn) {
	        gameObject.SetActive(false);
	        logedout.SetActive(false);
	    }
	}
	
	void OnPress (bool isDown)
	{
		if (!isDown)
		{
			StartCoroutine("ButtonClick");
		}
	}
	
	
	
	
	IEnumerator ButtonClick () {
	
		pressAnimation.PlayQueued ("Button");
		yield return  new WaitForSeconds (0.3f);	
		gameObject.transform.localScale = new Vector3(1,1,1);		
		myFB.CallFBLogin();
		
		PlayerPrefs.SetInt("fbEnabled",0);
		
		if (levelDetailsPanel != null) {
			closeLevelDetailsPanel.GetComponent<BackToLevelSelect>().closeLevelDetailsPanel();
		}
		
		
	}
}
