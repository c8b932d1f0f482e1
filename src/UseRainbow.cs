/*
 * Toggles whether a rainbow is selected for the next use, shown by selectorIcon and the rainbow
 * count label. After the press animation, ButtonClick decrypts the stored rainbowSlime count
 * through FacebookConnection. It selects a rainbow when one or more is held and none of the
 * rainbowUsed, bombUsed and multiUsed flags is set. It deselects when rainbowUsed alone is set,
 * keeping the three items mutually exclusive through these buttons. The stored count is not
 * changed here.
 */
using UnityEngine;
using System.Collections;

public class UseRainbow : MonoBehaviour 
{
	public Animation pressAnimation;

	public UILabel currentAmount;
	public GameObject selectorIcon;

	public GameObject facebookGO;
	FacebookConnection myFB;
	int curentSlimeValue;

	public void Awake()
	{
		if(GameObject.Find("-FacebookGO"))
		{
			facebookGO = GameObject.Find("-FacebookGO");
			myFB = facebookGO.GetComponent<FacebookConnection>();
			currentAmount.text = "x" + myFB.Decrypt(PlayerPrefs.GetString("rainbowSlime"));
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

		if(curentSlimeValue > 0 && PlayerPrefs.GetInt("rainbowUsed") != 1 && PlayerPrefs.GetInt("bombUsed") != 1 && PlayerPrefs.GetInt("multiUsed") != 1)
		{	
			PrepareToUse();
			selectorIcon.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("rainbowUsed") == 1 && PlayerPrefs.GetInt("multiUsed") != 1 && PlayerPrefs.GetInt("bombUsed") != 1)
		{
			CancelUse();
			selectorIcon.SetActive(false);
		}
	}
	
	public void PrepareToUse()
	{
		PlayerPrefs.SetInt("rainbowUsed",1);
		
		// A stored "1" shows x0 while selected; CancelUse restores x1.
		currentAmount.text = "x" + (curentSlimeValue - 1).ToString();

		Debug.Log("Using rainbow");
	}
	
	public void CancelUse()
	{
		PlayerPrefs.SetInt("rainbowUsed",0);

		currentAmount.text = "x" + curentSlimeValue.ToString();
		Debug.Log("NOT Using rainbow");
	}

	public void DecryptMultiValue()
	{
		// When myFB is missing the empty string parses to 0, which blocks selection.
		string temp = myFB ? myFB.Decrypt(PlayerPrefs.GetString("rainbowSlime")) : string.Empty;
		int.TryParse(temp, out curentSlimeValue);
	}

	public void DisableSelector()
	{
		selectorIcon.SetActive(false);
	}
}
