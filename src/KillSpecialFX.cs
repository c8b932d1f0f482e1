/*
 * Destroys its own GameObject once killTime seconds have passed since Awake.
 */
using UnityEngine;
using System.Collections;

public class KillSpecialFX : MonoBehaviour {

	public float killTime;

	// Use this for initialization
	void Awake () {
		StartCoroutine("KillInSeconds");
	}
	
	IEnumerator KillInSeconds () {	
		yield return new WaitForSeconds(killTime);
			Destroy(gameObject);		
	}
}
