/*
 * Opens the shop panel when its button is released and shows the player's gem balance from
 * Unibiller. Awake finds and hides ShopPanel if none was assigned, subscribes to the biller's
 * ready event and initialises it. It refreshes the gem label at once and again when the biller
 * reports ready; BuyRainbow and RemoveAds call RefreshGemsLabel after spending gems. In game
 * levels ButtonClick links the shop's buy buttons to the level's own count labels and hides the
 * level's result buttons. It records those buttons in ShopPanelHideButtons so CloseShop can
 * restore them, then plays the fly-in clip. The main menu uses its own scale and clip.
 */
using UnityEngine;
using System.Collections;

public class OpenShop : MonoBehaviour 
{
	public GameObject shopPanel;
	public GameObject levelButtonsDraggable;
	public Animation pressAnimation;
	public UILabel myGems;

	/// <summary>
	/// These hold the OK, restart and next-level buttons hidden while the shop is open; the same
	/// objects are also stored on ShopPanelHideButtons.
	/// </summary>
	public GameObject button1, button2,button3;

	void Awake()
	{
		if(shopPanel == null)
		{
			// GameObject.Find only returns active objects, so the panel must be active at scene
			// load for this lookup to succeed.
			shopPanel = GameObject.Find("ShopPanel");
			// Hidden at once so the panel only appears through ButtonClick.
			shopPanel.SetActive(false);
		}

		Unibiller.onBillerReady += onInitialised;
		Unibiller.Initialise();

		RefreshGemsLabel();
	}

	void onInitialised (UnibillState result)
	{
		RefreshGemsLabel();
	}

	void OnDestroy()
	{
		// Unsubscribing stops the static event from calling back into this component after it is
		// destroyed.
		Unibiller.onBillerReady -= onInitialised;
	}

	public void RefreshGemsLabel()
	{
		myGems.text = Unibiller.GetCurrencyBalance("gems").ToString();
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
		// The collider stays off until the fly-in finishes, so further presses are ignored while
		// the panel animates.
		collider.enabled = false;

		pressAnimation.PlayQueued("Button");
		yield return new WaitForSeconds(0.3f);
		transform.localScale = new Vector3(1f, 1f, 1f);

		//When NOT in 'MainMenu' so there are return arrow
		if(shopPanel != null && Application.loadedLevelName != "MainMenu")
		{
			shopPanel.SetActive(true);

			GameObject Buy_bomb_Main = shopPanel.transform.FindChild("Buy_bomb_Main").gameObject;

			if(Buy_bomb_Main != null)
			{
				if(GameObject.Find("Buy_bomb"))
				{
					// The shop's bomb button gets the level's bombLabel as its second count label,
					// so buying there also updates the in-level count.
					Buy_bomb_Main.GetComponent<BuyBomb>().currentAmount2 = GameObject.Find("Buy_bomb").transform.FindChild("bombLabel").GetComponent<UILabel>();
				}
			}

			GameObject Buy_rainbow_Main = shopPanel.transform.FindChild("Buy_rainbow_Main").gameObject;

			if(Buy_rainbow_Main != null)
			{
				if(GameObject.Find("Buy_rainbow"))
				{
					Buy_rainbow_Main.GetComponent<BuyRainbow>().currentAmount2 = GameObject.Find("Buy_rainbow").transform.FindChild("rainbowLabel").GetComponent<UILabel>();
				}
			}

			GameObject Buy_multiSpecial_Main = shopPanel.transform.FindChild("Buy_multiSpecial_Main").gameObject;

			if(Buy_multiSpecial_Main != null)
			{
				if(GameObject.Find("Buy_multi"))
				{
					Buy_multiSpecial_Main.GetComponent<BuyMulti>().currentAmount2 = GameObject.Find("Buy_multi").transform.FindChild("multiLabel").GetComponent<UILabel>();
				}
			}

			if(GameObject.Find("OK Button"))
			{
				// The chained assignment stores the same button both here and on
				// ShopPanelHideButtons, where CloseShop reads it.
				button1 = shopPanel.GetComponent<ShopPanelHideButtons>().button1 = GameObject.Find("OK Button");

				if(button1 != null)
				{
					button1.SetActive(false);
				}
			}

			if(GameObject.Find("RestartButton"))
			{
				button2 = shopPanel.GetComponent<ShopPanelHideButtons>().button2 = GameObject.Find("RestartButton");
				
				if(button2 != null)
				{
					button2.SetActive(false);
				}
			}

			if(GameObject.Find("NextLevelButton"))
			{
				button3 = shopPanel.GetComponent<ShopPanelHideButtons>().button3 = GameObject.Find("NextLevelButton");
				
				if(button3 != null)
				{
					button3.SetActive(false);
				}
			}

			yield return new WaitForSeconds (0.1f);
			// In levels the panel starts at 0.15 scale before its clip; the main-menu branch uses
			// 0.9.
			shopPanel.transform.localScale = new Vector3(0.15f,0.15f,1f);
			shopPanel.GetComponent<Animation>().PlayQueued("PanelFlyInFromLeft");
			yield return new WaitForSeconds(shopPanel.GetComponent<Animation>().GetClip("PanelFlyInFromLeft").length);
			yield return new WaitForSeconds (0.3f);
			collider.enabled = true;
		}
		//When IN 'MainMenu' so there are NO return arrow, cos its own there
		else if(shopPanel != null && Application.loadedLevelName == "MainMenu")
		{
			shopPanel.SetActive(true);
			yield return new WaitForSeconds (0.1f);
			shopPanel.transform.localScale = new Vector3(0.9f,0.9f,1f);
			shopPanel.GetComponent<Animation>().PlayQueued("PanelFlyInFromLeftShopMain");
			yield return new WaitForSeconds(shopPanel.GetComponent<Animation>().GetClip("PanelFlyInFromLeftShopMain").length);
			yield return new WaitForSeconds (0.3f);
			collider.enabled = true;
		}
	}
}
