/*
 * Dismisses the rate window when its button is released: sets time scale back to 1, plays the
 * press animation, and after 0.3 seconds re-enables the Shop and Plus colliders and brings back
 * the three end-of-level buttons.
 */
using UnityEngine;
using System.Collections;

public class CloseRateWindow : MonoBehaviour {
	
	public Animation pressAnimation; 
	public GameObject rateUsWindow; 
	public GameObject mainMenuButton;
	public GameObject restartLevelButton;
	public GameObject nextLevelButton;
	public GameObject shopButton;
	public GameObject buyLifesButton;
	
	void OnPress (bool isDown)
	{
		if (!isDown)
		{
			StartCoroutine("ButtonClick");
		}
	}
	
	IEnumerator ButtonClick () {
	
		Time.timeScale = 1f;
		
		pressAnimation.PlayQueued ("Button");
		yield return  new WaitForSeconds (0.3f);	

		gameObject.transform.localScale = new Vector3(1,1,1);
		
		// Both buttons are looked up by name on each press, replacing any inspector value;
		// GameObject.Find only returns active objects.
		shopButton = GameObject.Find("Shop");
		buyLifesButton = GameObject.Find("Plus");

		shopButton.collider.enabled = true;
		buyLifesButton.collider.enabled = true;
		
		mainMenuButton.SetActive(true);
		restartLevelButton.SetActive(true);
		nextLevelButton.SetActive(true);
		rateUsWindow.SetActive(false);
	}
}
