using UnityEngine;

public class RandomAnimationStart : MonoBehaviour {

	public tk2dSpriteAnimator myAnimator;

	void Awake () {
		myAnimator = gameObject.GetComponent<tk2dSpriteAnimator>();
		float x = 20f;
		// Starts at a random point from 0 to 20 so that copies are out of phase.
		float f = Random.Range(0f, x);
		myAnimator.PlayFrom(f);

	}
}
