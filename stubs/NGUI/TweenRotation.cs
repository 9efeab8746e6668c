// Stand-in for NGUI's TweenRotation: tweens the object's local rotation between two euler angles, per axis
// or (quaternionLerp) along the shortest arc.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool quaternionLerp;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (quaternionLerp)
			transform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor);
		else
			transform.localEulerAngles = new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
	}
}
