/*
 * Holds the command sequence for FRAME seconds. Unity's Invoke calls CallComplete by name after
 * that delay, and only then is the manager told the wait is over.
 */
using UnityEngine;


public class WAIT : MonoBehaviour,IChildGenericManager {

	[SerializeField]	private Manager_Commend parent_manager;

	private string TAG = "WAIT";

	//------------------------------------------------------------------------
	public void OnPlay(Actions action){
		
		string[] checkString = {"frame"};
		if (IsContain (action, checkString)) {
			Invoke("CallComplete", float.Parse(action.FRAME));
		} else {
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	public void CallComplete()
	{
		parent_manager.OnComplete(TAG);
	}
	
	public void ShowLog(EnumLogKind kind, string text)
	{
	}
	
	public bool IsContain(Actions _actions, string[] _string)
	{
		return true;
	}
}
