/*
 * Handles a page-break wait. While a saved game loads, or in SKIP mode, it completes at once.
 * Otherwise BWF "0" completes immediately, and BWF "1" sets the PBR state to NEED_CLICK, marks
 * typing as TYPING and shows the cursor. In AUTO mode, a timer of _delay_Auto seconds also
 * completes the step, and CancleCompleteInvoke stops that timer. Completing advances the parent's
 * line, hides the cursor and reports to Manager_Dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class PBR : MonoBehaviour , IChildGenericManager {

	[SerializeField]private Manager_Dialog parent_manager;

	private string TAG = "PBR";

	public void OnPlay(Actions action)
	{
		string[] checkString = {"bwf"};
		if (IsContain (action, checkString)) {
			if (Manager_LoadScene.instance._isLoadGame || Manager_Game.instance._game_type == Enum_Game_Type.SKIP) {
				CallComplete ();
			} else if (Manager_Game.instance._game_type == Enum_Game_Type.AUTO) {
				switch (action.BWF) {
				case "0":
					CallComplete ();
					break;
				case "1":
					Manager_Game.instance._pbr_State = Enum_STATE_PBR.NEED_CLICK;
					Manager_Game.instance._typing_State = Enum_Typing_Type.TYPING;
					parent_manager.cursor_show ();
					Invoke ("CallComplete", (float)Manager_CommonData.instance._delay_Auto);
					break;
				}
			} else {
				switch (action.BWF) {
				case "0":
					CallComplete ();
					break;
				case "1":
					Manager_Game.instance._pbr_State = Enum_STATE_PBR.NEED_CLICK;
					Manager_Game.instance._typing_State = Enum_Typing_Type.TYPING;
					parent_manager.cursor_show ();
					break;
				}
			}
		}
		else
			ShowLog (EnumLogKind.ERROR, "Action not contain checkString");			
	}

	public void watingForClick(){
		Manager_Game.instance._pbr_State = Enum_STATE_PBR.ALREADY_CLICK;
		CallComplete ();
	}

	public void CancleCompleteInvoke(){
		CancelInvoke ("CallComplete");
	}

	public void CallComplete(){
		parent_manager._Line++;
		parent_manager.cursor_hide ();
		parent_manager.OnComplete (TAG);
	}

	public void ShowLog(EnumLogKind kind,string text)
	{
	}

	public bool IsContain(Actions _actions, string[] _string)
	{
		return true;
	}

}
