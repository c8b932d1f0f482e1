/*
 * Shop button that, after a short press animation, either credits 5000 gems directly when the
 * object is named "5000FreeGems" or starts a store purchase for gemsToGive gems. Either path ends
 * with the gem label on OpenShop being refreshed.
 */
using UnityEngine;
using System.Collections;

public class BuyGems : MonoBehaviour {
	public Animation pressAnimation;
	
	public GameObject myGems;
	
	public int gemsToGive;
	public UILabel pricetag;
	
	/// <summary>
	/// Cleared on every press and release, and set again when the click coroutine starts.
	/// onPurchased only acts while it is true.
	/// </summary>
	bool award = false;
	
	public void Awake(){
	
		try {
			// The product id is the prefix plus gemsToGive, so 500 gives an id ending in "500". A
			// UnityException leaves the label unchanged.
			pricetag.text = Unibiller.GetPurchasableItemById("com.fog.ingamecurrency"+gemsToGive.ToString()).localizedPriceString;
		} catch(UnityException){
			
		}
	}
		void OnPress(bool isDown)
	{
		award = false;
		
		if(!isDown)
		{
			StartCoroutine("ButtonClick");
		}
	}
	IEnumerator ButtonClick()
	{
		award = true;
		
		pressAnimation.PlayQueued("Button");
		// The 0.3 second wait lets the press animation play before the scale is reset and the gems
		// are granted.
		yield return new WaitForSeconds(.3f);
		gameObject.transform.localScale = new Vector3(1f,1f,1f);
		
		if(name == "5000FreeGems")
		{
			Unibiller.CreditBalance("gems", 5000);
			myGems.GetComponent<OpenShop>().RefreshGemsLabel();
			
		} else {
			Unibiller.onPurchaseCancelled += onCancelled;
			Unibiller.onPurchaseFailed += onFailed;
			Unibiller.onPurchaseCompleteEvent += onPurchased;
			Unibiller.initiatePurchase("com.fog.ingamecurrency"+gemsToGive.ToString());
		}
	}
	
	void onPurchased(PurchaseEvent e) {
      	if(award == true)
		{
			award = false;
			myGems = GameObject.Find ("Shop");
			
			myGems.GetComponent<OpenShop>().RefreshGemsLabel();
			Analytics.gua.sendEventHit ("Micro Transaction", e.PurchasedItem.name, null, -1);
		} 
   }
    void onCancelled(PurchasableItem item) {
   }
    void onFailed(PurchasableItem item) {
      
   }
}
