/*
 * Tweens the whole color of a tk2dBaseSprite as a UITweener, with RequireComponent keeping the
 * sprite on the object. Begin reads the sprite's present color into from and stores the target in
 * to, so the change starts from what is already shown.
 */
using UnityEngine;

/// <summary>
/// Tween the object's color.
/// </summary>

[RequireComponent(typeof(tk2dBaseSprite))]
public class TweenColor_tk2d : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	tk2dBaseSprite _sprite;

	tk2dBaseSprite Sprite
	{
		get
		{
			if (_sprite == null) _sprite = GetComponent<tk2dBaseSprite>();
			return _sprite;
		}
	}

	Color color { get { return Sprite.color; } set { Sprite.color = value; } }

	
	/// <summary>
	/// Channels move independently; opaque black to opaque white at factor 0.25 gives (0.25, 0.25,
	/// 0.25, 1).
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { color = new Color(	Mathf.Lerp(from.r, to.r, factor),
	                                                                                     	Mathf.Lerp(from.g, to.g, factor),
	                                                                                     	Mathf.Lerp(from.b, to.b, factor),
	                                                                                     	Mathf.Lerp(from.a, to.a, factor));
	}

	static public TweenColor_tk2d Begin (GameObject go, float duration, Color color)
	{
		TweenColor_tk2d comp = UITweener.Begin<TweenColor_tk2d>(go, duration);
		comp.from = comp.color;
		comp.to = color;
		return comp;
	}
}
