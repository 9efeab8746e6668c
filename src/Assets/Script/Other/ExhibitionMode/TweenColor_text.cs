/*
 * Tweens the color of a UguiNovelText as a UITweener; RequireComponent keeps that text on the same
 * object. The text component is looked up on first use and cached, and Begin records the current
 * color as from and the argument as to.
 */
using UnityEngine;
using Utage;

/// <summary>
/// Tween the object's color.
/// </summary>

[RequireComponent(typeof(UguiNovelText))]
public class TweenColor_text : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UguiNovelText _text;

	UguiNovelText text
	{
		get
		{
			if (_text == null) _text = GetComponent<UguiNovelText>();
			return _text;
		}
	}

	Color color { get { return text.color; } set { text.color = value; } }

	
	/// <summary>
	/// Lerps each channel separately, with factor clamped to 0..1; white to red at 0.5 gives (1,
	/// 0.5, 0.5, 1).
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { color = new Color(	Mathf.Lerp(from.r, to.r, factor),
	                                                                                     	Mathf.Lerp(from.g, to.g, factor),
	                                                                                     	Mathf.Lerp(from.b, to.b, factor),
	                                                                                     	Mathf.Lerp(from.a, to.a, factor));
	}

	static public TweenColor_text Begin (GameObject go, float duration, Color color)
	{
		TweenColor_text comp = UITweener.Begin<TweenColor_text>(go, duration);
		comp.from = comp.color;
		comp.to = color;
		return comp;
	}
}
