/*
 * Runs a BR action in the dialog script. Depending on the action's BWF value and the play mode, it
 * either completes at once or waits for a click. Completing moves Manager_Dialog's line counter
 * on, hides the cursor and reports the BR tag. While it waits, Manager_Game reads _br_State and
 * calls watingForClick when the background is clicked. In auto mode a delayed CallComplete is
 * scheduled instead, and CancleCompleteInvoke or Manager_Game's CancelInvoke calls can drop it.
 */
using UnityEngine;

public class BR : MonoBehaviour, IChildGenericManager 
{
	[SerializeField]
	private Manager_Dialog parent_manager;

	private string TAG = "BR";


	public void OnPlay(Actions action) 
	{
		string[] tempString = { "bwf" };
		if (IsContain(action, tempString))
		{
			// During save replay or in skip mode no wait is entered, so the story keeps moving
			// without input.
			if (MonoSingleton<Manager_LoadScene>.instance._isLoadGame || MonoSingleton<Manager_Game>.instance._game_type == Enum_Game_Type.SKIP)
			{
				CallComplete();
				return;
			}

			if (MonoSingleton<Manager_Game>.instance._game_type == Enum_Game_Type.AUTO)
			{
				Manager_Game mg = MonoSingleton<Manager_Game>.instance;

				switch (action.BWF)
				{
					case "0":
						CallComplete();
						break;
					case "1":
						mg._br_State = Enum_STATE_BR.NEED_CLICK;
						mg._typing_State = Enum_Typing_Type.TYPING;
						parent_manager.cursor_show();
						// Invoke counts scaled time, so this delay gets shorter when skip mode
						// raises Time.timeScale.
						Invoke("CallComplete", MonoSingleton<Manager_CommonData>.instance._delay_Auto);
						break;

					default:
						break;
				}
			}
			else
			{
				Manager_Game mg = MonoSingleton<Manager_Game>.instance;

				switch (action.BWF)
				{
					case "0":
						CallComplete();
						break;
					case "1":
						mg._br_State = Enum_STATE_BR.NEED_CLICK;
						mg._typing_State = Enum_Typing_Type.TYPING;
						parent_manager.cursor_show();
						break;

					default:
						
						break;
				}
			}
		}
		else
		{
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	public void CancleCompleteInvoke() 
	{
		CancelInvoke("CallComplete");
	}

	public void watingForClick()
	{
		Manager_Game mg = MonoSingleton<Manager_Game>.instance;
		mg._br_State = Enum_STATE_BR.ALREADY_CLICK;

		CallComplete();
	}


	public void CallComplete() 
	{
		parent_manager._Line++;
		parent_manager.cursor_hide();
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
