using UnityEngine;
using System.Collections;

/// <summary>
/// Shop button that trades gems for one stored bomb power-up, kept encrypted in PlayerPrefs
/// under "bombSlime".
/// </summary>
public class BuyBomb : MonoBehaviour 
{
	public Animation pressAnimation;

	public UILabel currentAmount, currentAmount2;
	public UILabel specialPriceLabel;
	public GameObject myGems;

	public int bombPrice;

	public GameObject facebookGO;
	FacebookConnection myFB;

	public void Awake()
	{
		if(GameObject.Find("-FacebookGO"))
		{
			facebookGO = GameObject.Find("-FacebookGO");
			myFB = facebookGO.GetComponent<FacebookConnection>();
			currentAmount.text = "x" + myFB.Decrypt(PlayerPrefs.GetString("bombSlime"));
		}

		if(specialPriceLabel != null)
		{
			specialPriceLabel.text = bombPrice.ToString();
		}
	}

	/// <summary>
	/// Repeats the Awake refresh so the count is current each time the shop panel is reactivated.
	/// </summary>
	void OnEnable()
	{
		if(GameObject.Find("-FacebookGO"))
		{
			facebookGO = GameObject.Find("-FacebookGO");
			myFB = facebookGO.GetComponent<FacebookConnection>();
			currentAmount.text = "x" + myFB.Decrypt(PlayerPrefs.GetString("bombSlime"));
		}
		
		if(specialPriceLabel != null)
		{
			specialPriceLabel.text = bombPrice.ToString();
		}
	}

	void OnPress (bool isDown)
	{
		if(!isDown) 
		{
			StartCoroutine("ButtonClick");
		}
	}
	
	IEnumerator ButtonClick()
	{
		pressAnimation.PlayQueued("Button");
		yield return new WaitForSeconds(0.3f);
		transform.localScale = new Vector3(1f, 1f, 1f);

		myGems = GameObject.Find("Shop");

		// The purchase only goes through while a "Shop" object exists, since its OpenShop
		// refreshes the gems label afterwards.
		if(Unibiller.GetCurrencyBalance("gems") >= bombPrice && myGems != null)
		{
			Unibiller.DebitBalance("gems",bombPrice);

			string temp = myFB.Decrypt(PlayerPrefs.GetString("bombSlime"));
			int curentSlimeValue;
			// A missing or unparsable stored value leaves the count at 0, so the first purchase
			// stores 1.
			int.TryParse(temp, out curentSlimeValue);
			PlayerPrefs.SetString("bombSlime", myFB.Encrypt((curentSlimeValue + 1).ToString()));

			currentAmount.text = "x" + myFB.Decrypt(PlayerPrefs.GetString("bombSlime"));

			// currentAmount2 is the in-level counter that OpenShop wires up; it stays null in the
			// main menu.
			if(currentAmount2 != null)
			{
				currentAmount2.text = "x" + myFB.Decrypt(PlayerPrefs.GetString("bombSlime"));
			}

			myGems.GetComponent<OpenShop>().RefreshGemsLabel();

			Analytics.gua.sendEventHit("Bought Item", "Bomb", null, -1);
		}
	}
}
