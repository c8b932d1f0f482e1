/*
 * Accepts one life from a request row. After the press animation and a 0.3-second wait, it reads
 * the request id from the child label lifeID. It then asks FacebookConnection to delete that
 * request, passing along the row's parent object.
 */
using UnityEngine;
using System.Collections;

public class CollectLife : MonoBehaviour
{
	
	public Animation pressAnimation; 
	public FacebookConnection myFB;
	
	
	void Awake () {
		myFB = GameObject.Find("-FacebookGO").GetComponent<FacebookConnection>();
	}
	
		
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
		
		string objectID = gameObject.transform.FindChild("lifeID").GetComponent<UILabel>().text;
		GameObject parentLink = gameObject.transform.parent.gameObject;

		myFB.DeleteRequest(objectID, true, parentLink);
		
	}
}
