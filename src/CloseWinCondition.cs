/*
 * Closes the level-goal panel when its button is released. Time scale goes back to 1, the press
 * animation plays, and after 0.3 seconds the panel flies out to the left. Once the clip's full
 * length has passed, the panel is shrunk to zero and deactivated. Then either the tutorial screen
 * appears, or the WinningConditions timer starts, the pause button returns and tk2d UI camera
 * input is re-enabled.
 */
using UnityEngine;
using System.Collections;

public class CloseWinCondition : MonoBehaviour {
	
	public GameObject gameTargetPanel;
	public GameObject mytk2dCamera;
	public GameObject pauseButton;
	public Animation pressAnimation; 
	public GameObject tutorialScreen;
	public bool showTutorialScreen;
	public WinningConditions gameManagerPanel;
	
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
		
		if (showTutorialScreen)
		{
			gameTargetPanel.animation.PlayQueued("PanelFlyOutToLeft");	
			yield return new WaitForSeconds(gameTargetPanel.animation.GetClip("PanelFlyOutToLeft").length);			
			gameTargetPanel.transform.localScale = new Vector3(0,0,0);
			gameTargetPanel.SetActive(false);
			
			tutorialScreen.SetActive(true);		
		}
		else 
		{
			gameTargetPanel.animation.PlayQueued("PanelFlyOutToLeft");
			yield return new WaitForSeconds (gameTargetPanel.animation.GetClip("PanelFlyOutToLeft").length);
			gameTargetPanel.transform.localScale = new Vector3(0,0,0);
			gameTargetPanel.SetActive(false);			
			
			// The coroutine is started by name, so WinningConditions must have a coroutine method
			// named timer.
			gameManagerPanel.StartCoroutine("timer");
			pauseButton.SetActive(true);			
			mytk2dCamera.GetComponent<tk2dUICamera>().enabled = true;
			
		}
	}
}
