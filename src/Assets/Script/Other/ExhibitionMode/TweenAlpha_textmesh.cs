/*
 * Fades a TextMesh's alpha as a UITweener. The component is fetched once and cached, Begin records
 * the current alpha as the start, and each update sets Mathf.Lerp(from, to, factor) while keeping
 * red, green and blue.
 */
using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

public class TweenAlpha_textmesh : UITweener
{
	public float from;
	public float to = 1;

	TextMesh _text;

	TextMesh text
	{
		get
		{
			if (_text == null) _text = GetComponent<TextMesh>();
			return _text;
		}
	}

	float alpha { get { return text.color.a; } set { text.color = new Color(text.color.r,text.color.g,text.color.b,value); } }

	protected override void OnUpdate (float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }

	static public TweenAlpha_textmesh Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha_textmesh comp = UITweener.Begin<TweenAlpha_textmesh>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		return comp;
	}
}
