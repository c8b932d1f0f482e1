/*
 * Closes the shop panel when its button is released and undoes what opening it changed. While this
 * component is enabled, the level-select drag and panel scripts stay switched off. After the press
 * animation, ButtonClick switches them back on and toggles LevelDetailsPanel off and on. It then
 * reactivates the up to three buttons OpenShop stored in ShopPanelHideButtons and plays the
 * fly-out clip for the current scene. The panel is deactivated only after that clip's length has
 * elapsed.
 */
using UnityEngine;
using System.Collections;

public class CloseShop : MonoBehaviour 
{
	public GameObject shopPanel;
	public GameObject levelButtonsDraggable;
	public GameObject madPanelScript;

	public Animation pressAnimation;

	void OnPress (bool isDown)
	{
		if(!isDown) 
		{
			StartCoroutine("ButtonClick");
		}
	}

	void OnEnable()
	{
		if(levelButtonsDraggable != null && madPanelScript != null)
		{
			levelButtonsDraggable.GetComponent<MadLevelManager.MadDragStopDraggable>().enabled = false;
			madPanelScript.GetComponent<MadLevelManager.MadPanel>().enabled = false;
		}
	}

	IEnumerator ButtonClick()
	{
		pressAnimation.PlayQueued("Button");
		yield return new WaitForSeconds(0.3f);
		transform.localScale = new Vector3(1f, 1f, 1f);

		if(levelButtonsDraggable != null && madPanelScript != null)
		{
			levelButtonsDraggable.GetComponent<MadLevelManager.MadDragStopDraggable>().enabled = true;
			madPanelScript.GetComponent<MadLevelManager.MadPanel>().enabled = true;
		}

		if(GameObject.Find("LevelDetailsPanel"))
		{
			GameObject tempLevel = GameObject.Find("LevelDetailsPanel");

			// Turning the panel off and back on makes Unity run its components' OnDisable and
			// OnEnable again.
			tempLevel.SetActive(false);
			tempLevel.SetActive(true);
		}

		// These slots are filled by OpenShop only in game levels, so in the main menu they can be
		// null.
		if(shopPanel.GetComponent<ShopPanelHideButtons>().button1 != null)
		{
			shopPanel.GetComponent<ShopPanelHideButtons>().button1.SetActive(true);
		}
		if(shopPanel.GetComponent<ShopPanelHideButtons>().button2 != null)
		{
			shopPanel.GetComponent<ShopPanelHideButtons>().button2.SetActive(true);
		}
		if(shopPanel.GetComponent<ShopPanelHideButtons>().button3 != null)
		{
			shopPanel.GetComponent<ShopPanelHideButtons>().button3.SetActive(true);
		}

		//Game levels and the main menu use different fly-out animations
		if(Application.loadedLevelName != "MainMenu")
		{
			shopPanel.GetComponent<Animation>().PlayQueued("PanelFlyOutToLeft");
			yield return new WaitForSeconds(shopPanel.GetComponent<Animation>().GetClip("PanelFlyOutToLeft").length);
		}
		else
		{
			shopPanel.GetComponent<Animation>().PlayQueued("PanelFlyOutToLeftShopMain");
			yield return new WaitForSeconds(shopPanel.GetComponent<Animation>().GetClip("PanelFlyOutToLeftShopMain").length);
		}

		// Deactivating only after the wait lets the fly-out clip finish, since an inactive object
		// does not animate.
		shopPanel.SetActive(false);

	}
}
