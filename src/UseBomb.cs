/*
 * Toggles whether a bomb is selected for the next use, shown by selectorIcon and the bomb count
 * label. After the press animation, ButtonClick decrypts the stored bombSlime count through
 * FacebookConnection. It selects a bomb when at least one is held and none of the bombUsed,
 * rainbowUsed and multiUsed flags is set. It deselects when only bombUsed is set, so these buttons
 * allow one item to be selected at a time. The stored count is not changed here.
 */
using UnityEngine;
using System.Collections;

public class UseBomb : MonoBehaviour 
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
			currentAmount.text = "x" + myFB.Decrypt(PlayerPrefs.GetString("bombSlime"));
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

		if(curentSlimeValue > 0 && PlayerPrefs.GetInt("bombUsed") != 1 && PlayerPrefs.GetInt("rainbowUsed") != 1 && PlayerPrefs.GetInt("multiUsed") != 1)
		{	
			PrepareToUse();
			selectorIcon.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("bombUsed") == 1 && PlayerPrefs.GetInt("rainbowUsed") != 1 && PlayerPrefs.GetInt("multiUsed") != 1)
		{
			CancelUse();
			selectorIcon.SetActive(false);
		}
	}
	
	public void PrepareToUse()
	{
		PlayerPrefs.SetInt("bombUsed",1);
		
		// The label shows the count after use: a stored "3" reads x2 while selected, and CancelUse
		// puts back x3.
		currentAmount.text = "x" + (curentSlimeValue - 1).ToString();

		Debug.Log("Using bomb");
	}
	
	public void CancelUse()
	{
		PlayerPrefs.SetInt("bombUsed",0);

		currentAmount.text = "x" + curentSlimeValue.ToString();
		Debug.Log("NOT Using bomb");
	}

	public void DecryptMultiValue()
	{
		// Without a FacebookConnection the string is empty and TryParse gives 0, so no bomb can be
		// selected.
		temp = myFB ? myFB.Decrypt(PlayerPrefs.GetString("bombSlime")) : string.Empty;
		int.TryParse(temp, out curentSlimeValue);
	}

	public void DisableSelector()
	{
		selectorIcon.SetActive(false);
	}
}
