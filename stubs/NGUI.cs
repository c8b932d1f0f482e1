// Stand-in for NGUI, the UI kit the scripts use: labels, inputs, sliders, panels and the alpha tween.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIInput : MonoBehaviour
{
	public string value = string.Empty;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

/// <summary>
/// Moves the panel's alpha on the object to a target over a duration, frame by frame.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
	float from, to, duration, elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = go.GetComponent<UIPanel>().alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.Update();
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float share = duration <= 0f || elapsed >= duration ? 1f : elapsed / duration;
		GetComponent<UIPanel>().alpha = from + (to - from) * share;
	}
}
