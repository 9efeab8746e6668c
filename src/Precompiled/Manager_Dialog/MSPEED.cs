/*
 * Sets a typing speed from the script that replaces the player's setting until ResetPage clears
 * isMspeed. WAIGHT is mapped to a number of frames per character, stored in seconds, and the step
 * completes at once.
 */
using UnityEngine;

public class MSPEED : MonoBehaviour , IChildGenericManager{

	[SerializeField]private Manager_Dialog parent_manager;

	private string TAG = "MSPEED";

	public void OnPlay(Actions action)
	{
		string[] checkString = {"waight"};
		if (IsContain (action, checkString)) {

			parent_manager._isMspeed = true;

			float typing_speed = 0;

			switch (action.WAIGHT) {
			case "0":
				typing_speed = 4f;
				break;
			case "1":
				typing_speed = 2f;
				break;
			case "2":
				typing_speed = 1f;
				break;
			case "3":
				typing_speed = 0f;
				break;
			default :
				typing_speed = 0f;
				break;
			}
			// Assumes 60 frames per second. For example, "1" gives 2 / 60 ≈ 0.033 s per character,
			// and 0 makes Typing_mspeed show the whole line at once.
			parent_manager._typingSpeed_m = typing_speed / 60f;

			CallComplete ();

		}
		else
			ShowLog (EnumLogKind.ERROR, "Action not contain checkString");		
	}


	public void CallComplete(){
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
