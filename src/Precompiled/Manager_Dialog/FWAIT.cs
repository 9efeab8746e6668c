/*
 * Handles a timed wait using the action's BWF flag and its FRAME value as seconds. With BWF "0",
 * clicks are blocked until a timer sets the shared fwait state to NEED_CLICK, and watingForClick
 * then finishes the step. With "1", the step finishes by itself after delay_auto plus FRAME
 * seconds, unless skipforClick finishes it early. Finishing advances the parent's line, hides the
 * cursor and reports to Manager_Dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class FWAIT : MonoBehaviour , IChildGenericManager{

	[SerializeField]private Manager_Dialog parent_manager;
	[SerializeField]private float delay_auto;

	private string TAG = "FWAIT";


	public void OnPlay(Actions action)
	{
		string[] checkString = {"bwf"};
		if (IsContain (action, checkString)) {
			// With any other BWF value, no state is set and no timer is started.
			switch(action.BWF){
			case "0":
				Manager_Game.instance._fwait_State = Enum_STATE_FWAIT.CANT_CLICK;
				Invoke ("FwaitEnd" , float.Parse (action.FRAME));
				break;
			case "1":
				Manager_Game.instance._fwait_State = Enum_STATE_FWAIT.SKIP_CLICK;
				Invoke ("CallComplete" , (delay_auto) + float.Parse (action.FRAME));
				break;
			}
		}
		else
			ShowLog (EnumLogKind.ERROR, "Action not contain checkString");			
	}
		
	private void FwaitEnd(){
		Manager_Game.instance._fwait_State = Enum_STATE_FWAIT.NEED_CLICK;
	}

	public void watingForClick(){
		Manager_Game.instance._fwait_State = Enum_STATE_FWAIT.ALREADY_CLICK;
		CallComplete ();
	}

	public void skipforClick(){
		Manager_Game.instance._fwait_State = Enum_STATE_FWAIT.ALREADY_CLICK;

		// The pending timer is cancelled first; otherwise it would run CallComplete a second time
		// and advance _Line twice.
		CancelInvoke ("CallComplete");
		CallComplete ();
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
