/*
 * Lets the player spend gems to turn ads off, tracked by the adsShow preference, where 1 means
 * show and 0 means off. Awake defaults it to 1, hides this button once it is 0 and otherwise shows
 * the price. A successful purchase debits costToRemoveAds gems, refreshes the Shop's gem label,
 * sets adsShow to 0 and hides the button.
 */
using UnityEngine;
using System.Collections;

public class RemoveAds : MonoBehaviour 
{
	public Animation pressAnimation;

	public GameObject myGems;
	public UILabel removeAdsPrice;

	public int costToRemoveAds;

	void OnPress (bool isDown)
	{
		if(!isDown) 
		{
			StartCoroutine("ButtonClick");
		}
	}
	
	void Awake()
	{
		if(!PlayerPrefs.HasKey("adsShow"))
		{
			PlayerPrefs.SetInt("adsShow", 1);
		}
		
		if(PlayerPrefs.GetInt("adsShow") == 0)
		{
			this.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("adsShow") == 1)
		{
			removeAdsPrice.text = costToRemoveAds.ToString();
		}
	}

	IEnumerator ButtonClick()
	{
		collider.enabled = false;

		pressAnimation.PlayQueued("Button");
		yield return new WaitForSeconds(0.3f);
		transform.localScale = new Vector3(1f, 1f, 1f);

		if(Unibiller.GetCurrencyBalance("gems") >= costToRemoveAds && myGems != null)
		{
			Unibiller.DebitBalance("gems",costToRemoveAds);
			
			myGems.GetComponent<OpenShop>().RefreshGemsLabel();

			PlayerPrefs.SetInt("adsShow",0);

			this.gameObject.SetActive(false);
		}
		else
		{
			// The collider is restored only when the purchase fails; on success the button is
			// hidden instead.
			collider.enabled = true;
		}
	}
}
