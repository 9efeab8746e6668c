/*
 * Tweens the _color value of a sibling Anim_Color component as a UITweener, fetching that
 * component once and caching it. Begin copies the current _color into from, so the tween starts
 * where the object already is.
 */
using UnityEngine;

/// <summary>
/// Tween the object's color.
/// </summary>

public class TweenAnim_Color : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	Anim_Color target;

	public Anim_Color _target
	{
		get
		{
			if (target == null) target = GetComponent<Anim_Color>();
			return target;
		}
	}

	Color color { get { return _target._color; } set { _target._color = value; } }

	
	/// <summary>
	/// Each channel is interpolated on its own; from white to transparent black at factor 0.5 gives
	/// (0.5, 0.5, 0.5, 0.5).
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { color = new Color(	Mathf.Lerp(from.r, to.r, factor),
	                                                                                     	Mathf.Lerp(from.g, to.g, factor),
	                                                                                     	Mathf.Lerp(from.b, to.b, factor),
	                                                                                     	Mathf.Lerp(from.a, to.a, factor));
	}

	static public TweenAnim_Color Begin (GameObject go, float duration, Color color)
	{
		TweenAnim_Color comp = UITweener.Begin<TweenAnim_Color>(go, duration);
		comp.from = comp.color;
		comp.to = color;
		return comp;
	}
}
