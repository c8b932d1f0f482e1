/*
 * On button release, plays a press animation, then re-enables the shop and lives buttons, stores a
 * "Rated" flag, opens the market URL and swaps the rating window for the level navigation buttons.
 */
using UnityEngine;
using System.Collections;

public class RateGame : MonoBehaviour {

    public Animation pressAnimation;

    public string marketURL;

    public GameObject rateUsWindow;
    public GameObject mainMenuButton;
    public GameObject restartLevelButton;
    public GameObject nextLevelButton;
    public GameObject shopButton;
    public GameObject buyLifesButton;

	void OnPress(bool isDown)
    {
        if (!isDown) StartCoroutine("ButtonClick");
	}

    IEnumerator ButtonClick() {
        // WaitForSeconds runs on scaled time, so a paused timeScale of 0 would stall the
        // coroutine.
        Time.timeScale = 1;        
        pressAnimation.PlayQueued("Button");
        yield return new WaitForSeconds(0.3f);
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        // Replaces any Inspector-assigned buttons with scene objects found by name.
        shopButton = GameObject.Find("Shop");
        buyLifesButton = GameObject.Find("Plus");
        shopButton.collider.enabled = true;
        buyLifesButton.collider.enabled = true;
        PlayerPrefs.SetInt("Rated", 1);
        Application.OpenURL(marketURL);
        mainMenuButton.SetActive(true);
        restartLevelButton.SetActive(true);
        nextLevelButton.SetActive(true);		
		rateUsWindow.SetActive(false);
    }
}
