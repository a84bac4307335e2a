// Stand-in for NGUI's panel, texture and alpha tween: alpha values only, nothing is drawn.
using AnimationOrTween;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UITexture : MonoBehaviour
{
	public float alpha = 1f;
}

/// <summary>
/// Fades the UIPanel or UITexture on its object between from and to. It runs on unscaled time, so
/// panels open while the game is frozen; Toggle means it is not playing.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
	public float from = 0f;
	public float to = 1f;
	public float duration = 1f;
	public Direction direction = Direction.Toggle;

	float mFactor = 0f;

	public void PlayForward () { direction = Direction.Forward; }
	public void PlayReverse () { direction = Direction.Reverse; }

	void Update ()
	{
		if (direction == Direction.Toggle) return;
		mFactor = Mathf.Clamp01(mFactor + (int)direction * Time.unscaledDeltaTime / duration);
		float alpha = from + (to - from) * mFactor;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.alpha = alpha;
		UITexture tex = GetComponent<UITexture>();
		if (tex != null) tex.alpha = alpha;
	}
}

public static class NGUITools
{
	/// <summary>
	/// Both ends included.
	/// </summary>
	public static int RandomRange (int min, int max) { return (min < max) ? Random.Range(min, max + 1) : min; }
}
