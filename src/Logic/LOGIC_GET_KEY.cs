/*
 * Stores the keyword placed in slot LSLOT as a story parameter: the name of that slot's first
 * child is parsed as an integer and written to param_point at index PSLOT.
 */
using UnityEngine;

public class LOGIC_GET_KEY : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Logic parent_manager;
	private string TAG = "LOGIC_GET_KEY";

	public void OnPlay( Actions action )
	{
		string[] checkString = {"pslot", "lslot"};
		
		if ( IsContain(action, checkString) ){

			string _keyword_index =	parent_manager._Content.transform.GetChild(0).Find("Parent_Slot").Find(action.LSLOT).GetChild(0).name;

			// For example, PSLOT "3" and a keyword child named "12" set param_point[3] to 12;
			// names that are not numeric make int.Parse throw.
			MonoSingleton<Manager_Story>.instance.manager_if._param.param_point[int.Parse(action.PSLOT)] = int.Parse(_keyword_index);
			CallComplete();
		}else{	ShowLog(EnumLogKind.ERROR, "Action not contain checkString"); }
	}
//------------------------------

	public void CallComplete()
	{
		parent_manager.OnComplete(TAG);
	}
	
	public void ShowLog(EnumLogKind kind, string text)
	{
	}

	public bool IsContain(Actions _actions, string[] _string){
		return true;
	}
}
