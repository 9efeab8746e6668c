/*
 * Opens the name-entry screen as a dialog step by setting the game type to NONE and spawning the
 * current language's Enter_Name prefab under this object; while a saved game loads, it reports
 * completion at once instead.
 */
using UnityEngine;
using UnityEngine.UI;
using Utage;

public class EMBED_EDIT : MonoBehaviour , IChildGenericManager{

	[SerializeField]private Manager_Dialog parent_manager;

	private string TAG = "EMBED_EDIT";

	public void OnPlay(Actions action)
	{
		if (Manager_LoadScene.instance._isLoadGame) {
			CallComplete ();
			return;
		}

		Manager_Game.instance.Change_Game_Type (Enum_Game_Type.NONE);

		string EnterName_Path = "01_Prefabs/10_Extra/"+Manager_CommonData.instance.Get_Language()+"/00_Common/Enter_Name";
		GameObject EditEnterName = Resources.Load (EnterName_Path, typeof(GameObject))as GameObject;
		// This path does not report completion, so CallComplete has to be called later before
		// Manager_Dialog can continue.
		EditEnterName = Instantiate (EditEnterName , transform);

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
