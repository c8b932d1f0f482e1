using UnityEngine;

public class SetButtonSize : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		gameObject.animation.PlayQueued("Button");
	}
	
}
