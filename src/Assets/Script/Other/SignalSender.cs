/*
 * Serializable holder that forwards CallOnNext to its Manager_Story's OnNext method.
 */
using UnityEngine;

[System.Serializable]
public class SignalSender
{
	[SerializeField]
	Manager_Story ms;

	public void CallOnNext(string Tag)
	{
		ms.OnNext();
	}
}
