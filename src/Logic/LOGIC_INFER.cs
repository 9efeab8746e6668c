/*
 * Ends a logic session in two stages. OnPlay marks the logic as ended, frees the cursor and shows
 * button set 1 for MODE "0" or 3 for "1", but does not complete. A later call to Infer_End or
 * Infer_End_1 destroys the back sprite parent's second child, returns input to the game raycaster,
 * hides the given object and the buttons, then completes. Only Infer_End also restores the music
 * saved before "bgm00008".
 */
using UnityEngine;

public class LOGIC_INFER : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Logic parent_manager;
	private string TAG = "LOGIC_INFER";

	public void OnPlay( Actions action )
	{
		string[] checkString = {"mode"};
		
		if ( IsContain(action, checkString) ){
			
			parent_manager._isLogic_End = true;
			parent_manager.Change_Mode(Enum_Logic_Mode.FREE_CURSOR);

			switch(action.MODE)
			{
			// Any other MODE leaves the buttons as they were.
			case "0":	parent_manager._lbc.Show_Button(1);break;
			case "1":	parent_manager._lbc.Show_Button(3);break;
			}
		}else{	ShowLog(EnumLogKind.ERROR, "Action not contain checkString"); 	}
	}

	public void Infer_End(GameObject temp_go){
		Destroy(parent_manager._Parent_sprite_back.transform.GetChild(1).gameObject);

		BGM_START _bgm_start = MonoSingleton<Manager_Story>.instance.manager_bgm._bgm_start;
		
		_bgm_start.DestroyBGM_PlayOld("bgm00008");

		MonoSingleton<Manager_Game>.instance._game_raycaster.enabled = true;
		parent_manager._Logic_raycaster.enabled = false;

		temp_go.gameObject.SetActive(false);
		parent_manager._lbc.Show_Button(-1);

		CallComplete();
	}

	public void Infer_End_1(GameObject temp_go){
		Destroy(parent_manager._Parent_sprite_back.transform.GetChild(1).gameObject);
		
		MonoSingleton<Manager_Game>.instance._game_raycaster.enabled = true;
		parent_manager._Logic_raycaster.enabled = false;
		
		temp_go.gameObject.SetActive(false);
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
