/*
 * Intro overlay cleared by one of two coroutines started by name from WinTarget. Each waits 0.1
 * seconds and fades the UIPanel alpha to zero, over fadeInTime or at once. Then it shows the play
 * button, freezes time and destroys this overlay.
 */
using UnityEngine;
using System.Collections;

public class FadeInLevel : MonoBehaviour {

	public float fadeInTime;
	public GameObject playButton;
	
	void Awake () {
		
	}
	
	IEnumerator myFadeOut () {
		yield return new WaitForSeconds(0.1f);
		TweenAlpha.Begin(GetComponent<UIPanel>().gameObject, fadeInTime, 0f);
		yield return new WaitForSeconds(fadeInTime);
		playButton.SetActive(true);
		Time.timeScale = 0;
		Destroy(gameObject);
	}
	

	IEnumerator noFade () {
		yield return new WaitForSeconds(0.1f);
		TweenAlpha.Begin(gameObject.GetComponent<UIPanel>().gameObject, 0f, 0f);
		
		playButton.SetActive(true);
		Time.timeScale = 0;
		Destroy(gameObject);
	}
		
}
