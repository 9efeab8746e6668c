/*
 * Holds the command manager reference and the ILZOOM tag, and CallComplete reports to the manager
 * under that tag. OnPlay passes zoom and frame to IsContain and does nothing further.
 */
using UnityEngine;

public class ILZOOM : MonoBehaviour,IChildGenericManager {
	
	[SerializeField]	private Manager_Commend parent_manager;
	
	private string TAG = "ILZOOM";
	
	//------------------------------------------------------------------------
	public void OnPlay(Actions action){
		
		string[] checkString = {"zoom","frame"};
		if (IsContain (action, checkString)) {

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
