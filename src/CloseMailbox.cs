/*
 * Closes the mailbox when its button is released: plays the press animation, waits 0.3 seconds,
 * resets the button scale, destroys every entry under the grid, then hides the mailbox.
 */
using UnityEngine;
using System.Collections;

public class CloseMailbox : MonoBehaviour {
	
	public Animation pressAnimation; 
	public Transform mailboxGrid;
	public GameObject mailbox;
	
	void OnPress (bool isDown)
	{
		if (!isDown)
		{
			StartCoroutine("ButtonClick");
		}
	}
	
	IEnumerator ButtonClick () {
	
		pressAnimation.PlayQueued ("Button");
		yield return  new WaitForSeconds (0.3f);	
		gameObject.transform.localScale = new Vector3(1,1,1);
		
		foreach(Transform child in mailboxGrid) {
			Destroy(child.gameObject);
		}
		
		mailbox.SetActive(false);
	}
}
