// Stand-in for 2D Toolkit: the board's UI camera and a sprite animator that records where it plays from.
using UnityEngine;

public class tk2dUICamera : MonoBehaviour
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public float playingFrom = -1f;

	public void PlayFrom(float clipStartTime)
	{
		playingFrom = clipStartTime;
	}
}
