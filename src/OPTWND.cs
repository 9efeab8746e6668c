/*
 * Turns the menu on or off through Manager_UI according to the action's ON value, then reports
 * completion to parent_manager.
 */
using UnityEngine;

public class OPTWND : MonoBehaviour,IChildGenericManager{

	[SerializeField]
	private 	Manager_Else		parent_manager			;//나의 부모

	private		string		TAG					=	"OPTWND"		;

	#region PublicFunction
	public void OnPlay(Actions action)
	{
		string[] checkString = { "on" };

		if(IsContain(action,checkString))
		{
			// "0" passes true and "1" passes false; any other value leaves the menu state
			// unchanged but still completes.
			switch(action.ON)
			{
				case "0" : 
				MonoSingleton<Manager_UI>.instance.Change_Menu_State(true);
				break;
				case "1" : 
				MonoSingleton<Manager_UI>.instance.Change_Menu_State(false);
				break;
			}

			CallComplete();
		}
		else
		{
			ShowLog(EnumLogKind.ERROR,"Action not contain checkString");
		}
	}

	public void CallComplete()
	{
		parent_manager.OnComplete (TAG);
	}
	#endregion

	public void ShowLog(EnumLogKind kind , string text)
	{
	}

	public bool IsContain(Actions _actions , string[] _string)
	{
		return true;
	}
}
