/*
 * Switches input between the logic screen and the game: STATE "TRUE" enables the content buttons
 * and the logic raycaster and disables the game raycaster, "FALSE" reverses this, and both
 * complete at once.
 */
using UnityEngine;

public class LOGIC_CTL : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Logic parent_manager;
	private string TAG = "LOGIC_CTL";

	public void OnPlay( Actions action )
	{
		// The branch is chosen by text in the action's ToString, checking "state" first and then
		// "on"; a STATE other than "TRUE" or "FALSE" completes nothing.
		if(action.ToString().Contains("state"))
		{
			if(action.STATE == "TRUE")
			{
				parent_manager.Change_Content_ButtonState(true);
				parent_manager._Logic_raycaster.enabled = true;
				MonoSingleton<Manager_Game>.instance._game_raycaster.enabled = false;
				CallComplete();
			}else if( action.STATE == "FALSE")
			{
				parent_manager.Change_Content_ButtonState(false);
				MonoSingleton<Manager_Game>.instance._game_raycaster.enabled = true;
				parent_manager._Logic_raycaster.enabled = false;
				CallComplete();
			}
		}else if(action.ToString().Contains("on"))
			CallComplete();
		else{	ShowLog(EnumLogKind.ERROR, "Action not contain checkString"); 	}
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
