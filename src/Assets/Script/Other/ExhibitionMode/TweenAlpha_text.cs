/*
 * Fades a UguiNovelText's alpha as a UITweener. Begin starts from the text's current alpha, and
 * OnUpdate writes Mathf.Lerp(from, to, factor), so going from 0 to 1 at factor 0.25 gives 0.25
 * while red, green and blue stay unchanged.
 */
using UnityEngine;
using Utage;

/// <summary>
/// Tween the object's alpha.
/// </summary>

[RequireComponent(typeof(UguiNovelText))]
public class TweenAlpha_text : UITweener
{
	public float from;
	public float to = 1;

	UguiNovelText _text;

	UguiNovelText text
	{
		get
		{
			if (_text == null) _text = GetComponent<UguiNovelText>();
			return _text;
		}
	}

	float alpha { get { return text.color.a; } set { text.color = new Color(text.color.r,text.color.g,text.color.b,value); } }

	protected override void OnUpdate (float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }

	static public TweenAlpha_text Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha_text comp = UITweener.Begin<TweenAlpha_text>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		return comp;
	}
}
