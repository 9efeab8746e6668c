/*
 * Restarts an alpha tween on a target: copies the given from, to, delay and duration into its
 * TweenAlpha_tk2d, rewinds it and plays it forward.
 */
using UnityEngine;

public class Anim_Logo : MonoBehaviour {
	[SerializeField] private GameObject sprites;

	private void Start() {
	}

	private void UsetTweenAlpha(GameObject target, float from, float to, float delay, float duration) {
		TweenAlpha_tk2d alpha=target.GetComponent<TweenAlpha_tk2d>();
		alpha.from=from;
		alpha.to=to;
		alpha.delay=delay;
		alpha.duration=duration;
		alpha.ResetToBeginning();
		alpha.PlayForward();
	}
}
