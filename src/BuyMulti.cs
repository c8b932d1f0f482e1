/*
 * Shop button that sells one multiSlime item for multiPrice gems. The count is kept encrypted in
 * PlayerPrefs and is read and written through the FacebookConnection component found on the
 * "-FacebookGO" object. Awake and OnEnable both fill in the count and price labels, so they are
 * current each time the button is enabled.
 */
using UnityEngine;
using System.Collections;

public class BuyMulti : MonoBehaviour {
	public Animation pressAnimation;
	public UILabel currentAmount;
	public UILabel currentAmount2;
	public UILabel specialPriceLabel;
	public GameObject myGems;
	
	public int multiPrice;
	public GameObject facebookGO;
	/// <summary>
	/// Set only when the "-FacebookGO" object exists. ButtonClick uses it for every encrypt and
	/// decrypt of the count.
	/// </summary>
	FacebookConnection myFB;
	
	public void Awake(){
	
		if(GameObject.Find ("-FacebookGO"))
		{
			facebookGO = GameObject.Find ("-FacebookGO");
			myFB = facebookGO.GetComponent<FacebookConnection>();
			currentAmount.text = "x"+ myFB.Decrypt (PlayerPrefs.GetString("multiSlime"));
		}
		if(specialPriceLabel != null)
		{
			specialPriceLabel.text = multiPrice.ToString();
		}
		
	}
	
	void OnEnable() {
	if(GameObject.Find ("-FacebookGO"))
		{
			facebookGO = GameObject.Find ("-FacebookGO");
			myFB = facebookGO.GetComponent<FacebookConnection>();
			currentAmount.text = "x"+ myFB.Decrypt (PlayerPrefs.GetString("multiSlime"));
		}
		if(specialPriceLabel != null)
		{
			specialPriceLabel.text = multiPrice.ToString();
		}
		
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
		
		// Buys only when the balance covers multiPrice and the "Shop" object was found, so that
		// RefreshGemsLabel below has a target.
		if(Unibiller.GetCurrencyBalance ("gems") >= multiPrice && myGems != null)
		{
			Unibiller.DebitBalance ("gems", multiPrice);
			
			
			string temp = myFB.Decrypt (PlayerPrefs.GetString("multiSlime"));
			int curentSlimeValue;
			// If the decrypted text is not a number, TryParse yields 0 and the stored count
			// becomes 1. Otherwise, for example, "3" is stored back as "4".
			int.TryParse(temp, out curentSlimeValue);

			PlayerPrefs.SetString("multiSlime", myFB.Encrypt((curentSlimeValue+1).ToString ()));
			// Each label shows the value read back and decrypted from PlayerPrefs after the write,
			// prefixed with "x".
			currentAmount.text = "x"+ myFB.Decrypt (PlayerPrefs.GetString("multiSlime"));
			
			if(currentAmount2 != null)
			{
				currentAmount2.text = "x"+ myFB.Decrypt (PlayerPrefs.GetString("multiSlime"));
			}
			myGems.GetComponent<OpenShop>().RefreshGemsLabel();
			
			Analytics.gua.sendEventHit ("Bought Item", "|Spec", null, -1);
		}
	}
}
