// Stand-in for NGUI's UITweener (Tasharen Entertainment): the base of every tween. It waits `delay`, then
// moves its factor 0→1 over `duration` (unscaled time by default), calling OnUpdate on each step; at the end it
// disables itself and runs onFinished (delegates stay until removed; a callback may remove or add delegates).
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	bool mStarted;
	float mWait;
	List<EventDelegate> mTemp;

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

	// Back to factor 0 (the object snaps to `from`); the delay counts again from the next Update.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = 0f;
		Sample(mFactor, false);
	}

	public void PlayForward()
	{
		if (!enabled) { enabled = true; mStarted = false; }
	}

	public void AddOnFinished(EventDelegate del)
	{
		if (onFinished == null) onFinished = new List<EventDelegate>();
		if (!onFinished.Contains(del)) onFinished.Add(del);
	}

	public void RemoveOnFinished(EventDelegate del)
	{
		if (onFinished != null) onFinished.Remove(del);
		if (mTemp != null) mTemp.Remove(del);
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.delay = 0f;
		comp.duration = duration;
		if (comp.onFinished == null) comp.onFinished = new List<EventDelegate>();
		comp.onFinished.Clear();
		comp.enabled = true;
		return comp;
	}

	// Called by the engine each frame while the object is active and the component enabled.
	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!mStarted) { mStarted = true; mWait = delay; }
		else if (mWait > 0f) mWait -= dt;
		if (mWait > 1e-5f) return;

		mFactor = duration > 0f ? mFactor + dt / duration : 1f;
		if (mFactor < 1f) { Sample(mFactor, false); return; }

		mFactor = 1f;
		Sample(1f, true);
		enabled = false;
		if (onFinished == null || onFinished.Count == 0) return;

		// NGUI: run the current list while a fresh one collects new delegates; survivors are put back after.
		List<EventDelegate> temp = onFinished;
		mTemp = temp;
		onFinished = new List<EventDelegate>();
		for (int i = 0; i < temp.Count; )
		{
			EventDelegate del = temp[i];
			if (del != null) del.Execute();
			if (i >= temp.Count) break;
			if (!ReferenceEquals(temp[i], del)) continue;
			++i;
		}
		mTemp = null;
		foreach (EventDelegate del in temp)
			if (del != null && !onFinished.Contains(del)) onFinished.Add(del);
	}
}
