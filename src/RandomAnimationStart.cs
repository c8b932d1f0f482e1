/*
 * Starts the attached tk2d sprite animation at a random time between 0 and 20 seconds.
 */
using UnityEngine;

public class RandomAnimationStart : MonoBehaviour {

	public tk2dSpriteAnimator myAnimator;

	void Awake () {
		myAnimator = gameObject.GetComponent<tk2dSpriteAnimator>();
		myAnimator.PlayFrom(Random.Range(0f, 20f));

	}
}
