/*
 * Toggles whether a multi item is selected for the next use, shown by selectorIcon and the multi
 * count label. ButtonClick decrypts the stored multiSlime count through FacebookConnection after
 * the press animation. It selects when at least one is held and none of the multiUsed, rainbowUsed
 * and bombUsed flags is set. It deselects when multiUsed alone is set, so only one of the three
 * items can be selected through these buttons. The stored count itself is left unchanged.
 */
using UnityEngine;
using System.Collections;

public class UseMulti : MonoBehaviour 
{
	public Animation pressAnimation;

	public UILabel currentAmount;
	public GameObject selectorIcon;

	public GameObject facebookGO;
	FacebookConnection myFB;
	int curentSlimeValue;
	string temp;
	
	public void Awake()
	{
		if(GameObject.Find("-FacebookGO"))
		{
			facebookGO = GameObject.Find("-FacebookGO");
			myFB = facebookGO.GetComponent<FacebookConnection>();
			currentAmount.text = "x" + myFB.Decrypt(PlayerPrefs.GetString("multiSlime"));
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

		DecryptMultiValue();

		if(curentSlimeValue > 0 && PlayerPrefs.GetInt("multiUsed") != 1 && PlayerPrefs.GetInt("rainbowUsed") != 1 && PlayerPrefs.GetInt("bombUsed") != 1)
		{	
			PrepareToUse();
			selectorIcon.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("multiUsed") == 1 && PlayerPrefs.GetInt("rainbowUsed") != 1 && PlayerPrefs.GetInt("bombUsed") != 1)
		{
			CancelUse();
			selectorIcon.SetActive(false);
		}
	}
	
	public void PrepareToUse()
	{
		PlayerPrefs.SetInt("multiUsed",1);

		// With a stored count of 2 the label reads x1 while selected; CancelUse shows x2 again.
		currentAmount.text = "x" + (curentSlimeValue - 1).ToString();

		Debug.Log("Using multi");
	}
	
	public void CancelUse()
	{
		PlayerPrefs.SetInt("multiUsed",0);

		currentAmount.text = "x" + curentSlimeValue.ToString();

		Debug.Log("NOT Using multi");
	}

	public void DecryptMultiValue()
	{
		// With no FacebookConnection, temp is empty and the count parses as 0, so selection is
		// refused.
		temp = myFB ? myFB.Decrypt(PlayerPrefs.GetString("multiSlime")) : string.Empty;
		int.TryParse(temp, out curentSlimeValue);
	}

	public void DisableSelector()
	{
		selectorIcon.SetActive(false);
	}
}
