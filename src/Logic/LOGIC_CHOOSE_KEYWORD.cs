/*
 * Starts a keyword-slot selection and waits for it to end: OnPlay finds the slot named by LSLOT,
 * hands input from the game raycaster to the logic raycaster, enters slot-select mode and shows
 * button set 4. ChooseKeyword reverses each of these changes and only then completes.
 */
using UnityEngine;

public class LOGIC_CHOOSE_KEYWORD : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Logic parent_manager;
	private string TAG = "LOGIC_CHOOSE_KEYWORD";

	public void OnPlay( Actions action )
	{
		string[] checkString = {"lslot"};
		
		if ( IsContain(action, checkString) ){
			
			// Requires content child 0 to have a Parent_Slot holding a child named LSLOT; a
			// missing name makes Find return null, and the gameObject access then throws.
			GameObject _temp_slot = parent_manager._Content.transform.GetChild(0).Find("Parent_Slot").Find(action.LSLOT).gameObject;
			
			MonoSingleton<Manager_Game>.instance._game_raycaster.enabled = false;
			parent_manager._Logic_raycaster.enabled = true;
			parent_manager.Change_Mode(Enum_Logic_Mode.KEYWORD_SLOT_SELECT);
			parent_manager.Change_Slot_Text(_temp_slot);
			parent_manager._lbc.Show_Button(4);
			parent_manager._isLogic_Choose_Keyword = true;
		}else{	ShowLog(EnumLogKind.ERROR, "Action not contain checkString"); }
	}

	public void ChooseKeyword(){
		parent_manager._isLogic_Choose_Keyword = false;
		parent_manager.Change_Mode(Enum_Logic_Mode.FREE_CURSOR);
		parent_manager._Logic_raycaster.enabled = false;
		MonoSingleton<Manager_Game>.instance._game_raycaster.enabled = true;
		parent_manager._lbc.Show_Button(-1);
		CallComplete();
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
