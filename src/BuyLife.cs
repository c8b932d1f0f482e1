/*
 * Shop button that spends gems to add one life stored in PlayerPrefs, then restarts the life
 * timers and refreshes the shop's gem label.
 */
using UnityEngine;
using System.Collections;

public class BuyLife : MonoBehaviour {
	public Animation pressAnimation;
	public GameObject lifeCalc;
	public GameObject myGems;
	public int lifePrice;
	public int Maxlives = 5;

	public void Awake(){
	

		
	}
	void OnPress(bool isDown)
	{
		if(!isDown)
		{
			StartCoroutine("ButtonClick");
		}
	}
	IEnumerator ButtonClick()
	{
		pressAnimation.PlayQueued("Button");
		yield return new WaitForSeconds(.3f);
		gameObject.transform.localScale = new Vector3(1f,1f,1f);
		
		myGems = GameObject.Find ("Shop");

		// Buys only when the balance covers lifePrice and lives are below Maxlives. With the
		// default Maxlives of 5 and 4 lives, one life is added, giving 5.
		if(Unibiller.GetCurrencyBalance ("gems") >= lifePrice && (PlayerPrefs.GetInt ("playerLives") < Maxlives))
		{
			Unibiller.DebitBalance ("gems", lifePrice);

			PlayerPrefs.SetInt ("playerLives", PlayerPrefs.GetInt ("playerLives")+1);

			// At five or more lives, both timestamps are set to the current time.
			if(PlayerPrefs.GetInt ("playerLives") > 4)
			{
				PlayerPrefs.SetString("fullLifeAt", System.DateTime.Now.ToString ());
				PlayerPrefs.SetString("nextLifeAt", System.DateTime.Now.ToString ());
			}

			if(lifeCalc != null)
			{
				Debug.Log ("buying life and setting timer");
				// SetLives runs first, then the timer coroutine is started on the LifeCalculator
				// component, so it runs there rather than on this button.
				lifeCalc.GetComponent<LifeCalculator>().SetLives();
				lifeCalc.GetComponent<LifeCalculator>().StartCoroutine("SetLivesTimer");
				
			}
			Analytics.gua.sendEventHit ("Bought Item", "Life", null, -1);
			myGems.GetComponent<OpenShop>().RefreshGemsLabel();
		}
	
	}
}
