/*
 * Fades a tk2dBaseSprite's alpha as a UITweener. Begin takes the sprite's present alpha as from,
 * and OnUpdate rebuilds the color with the lerped alpha: from 1 to 0 at factor 0.5 gives alpha
 * 0.5, and factor is clamped at both ends.
 */
using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

[RequireComponent(typeof(tk2dBaseSprite))]
public class TweenAlpha_tk2d : UITweener
{
	public float from;
	public float to = 1;

	tk2dBaseSprite _sprite;

	tk2dBaseSprite Sprite
	{
		get
		{
			if (_sprite == null) _sprite = GetComponent<tk2dBaseSprite>();
			return _sprite;
		}
	}

	float alpha { get { return Sprite.color.a; } set { Sprite.color = new Color(Sprite.color.r,Sprite.color.g,Sprite.color.b,value); } }

	protected override void OnUpdate (float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }

	static public TweenAlpha_tk2d Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha_tk2d comp = UITweener.Begin<TweenAlpha_tk2d>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		return comp;
	}
}
