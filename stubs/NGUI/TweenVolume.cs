// Stand-in for NGUI's TweenVolume: tweens the volume of the AudioSource on the same object.
using UnityEngine;

public class TweenVolume : UITweener
{
	public float from = 1f;
	public float to = 1f;

	AudioSource mSource;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (mSource == null) mSource = GetComponent<AudioSource>();
		if (mSource != null) mSource.volume = Mathf.Lerp(from, to, factor);
	}
}
