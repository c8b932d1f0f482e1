/*
 * Each physics step, destroys its object once its world y drops below -75.
 */
using UnityEngine;

public class despawnRock : MonoBehaviour {

	void Start () {
	
	}

	void FixedUpdate () {
	   if (gameObject.transform.position.y < -75 ) {
	  		Destroy(gameObject);
		}
	}
}
