/*
 * Starts the attached tk2d sprite animation at a random time between 0.1 and 1 seconds.
 */
using UnityEngine;

public class RandomAnimationEnd : MonoBehaviour {

	public tk2dSpriteAnimator myAnimator;

	void Awake () {
		myAnimator = gameObject.GetComponent<tk2dSpriteAnimator>();
		myAnimator.PlayFrom(Random.Range(0.1f, 1f));


	}
}
