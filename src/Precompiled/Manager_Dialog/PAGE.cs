/*
 * Starts and ends pages and keeps the backlog. START stores the top line number, sets typing to
 * TYPING and completes. END records the page in Log_List and removes or keeps the speaker name,
 * then calls Manager_Dialog.ResetPage, which clears the page and completes through EndComplete.
 * Each log entry holds the shown lines, the speaker name, the play flag, and a SaveLoadData
 * snapshot of the story position, names and parameters.
 */
using UnityEngine;
using System.Collections.Generic;
using Utage;
using System.Linq;

public class PAGE : MonoBehaviour , IChildGenericManager{

	[SerializeField]private Manager_Dialog parent_manager;

	private string TAG = "PAGE";

	[SerializeField]private List<Log_Data> Log_List = new List<Log_Data>();
	public List<Log_Data> _Log_List{
		get{ return Log_List; }
	}

	public void OnPlay(Actions action)
	{
		string[] checkString = {"state"};
		if (IsContain (action, checkString)) {
			changePageValue (action);
		}
		else
			ShowLog (EnumLogKind.ERROR, "Action not contain checkString");
	}



	void changePageValue(Actions action){

		switch (action.STATE) {
		case "START":
			parent_manager._isPageStart = true;
			//top
			if (action.ToString ().Contains ("top")) {
				parent_manager._Line = int.Parse (action.TOP);

				Manager_Game.instance._typing_State = Enum_Typing_Type.TYPING;

				CallComplete ();

			} else {
				ShowLog (EnumLogKind.ERROR, "top is null");
			}

			break;
		case "END":
			
			// The log is taken before ResetPage destroys the dialog objects it reads.
			AddLog ();

			//sd가 있으면
			if (action.ToString ().Contains ("sd")){
				if (action.SD !="SPEAKER_CHK") {
					parent_manager._speaker.Speaker_Destroy ();
				} else {
					parent_manager._is_existName = true;
				}
			} else {
				parent_manager._speaker.Speaker_Destroy ();
			}


			Manager_Game.instance._typing_State = Enum_Typing_Type.NONE;
			// ResetPage ends by calling EndComplete, so this step's completion comes from there.
			parent_manager.ResetPage (); //목록 초기화
			break;
		default:
			ShowLog (EnumLogKind.ERROR, "state string is error");
			break;
		}
	}

	public void AddLog(){

		Log_Data temp_log_data = new Log_Data ();
		// Entries are marked as not clickable while either the logic sequence or the liarsart
		// sequence has started.
		if (Manager_Story.instance.manager_logic._isLogic_Start == false && Manager_Story.instance.manager_liarsart._isStart == false) {
			temp_log_data._isCanClick = true;
		} else {
			temp_log_data._isCanClick = false;
		}

		int temp_log_dialog_childCount = parent_manager._dialog_parent.transform.childCount;
		// Four children are read as a name line followed by three text lines, so child 0 becomes
		// the name.
		if (temp_log_dialog_childCount == 4) {//이름이 포함된 줄
			temp_log_data._text_name = parent_manager._dialog_parent.transform.GetChild (0).gameObject.GetComponent<UguiNovelText> ().text;
			temp_log_data._text [0] = parent_manager._dialog_parent.transform.GetChild (1).gameObject.GetComponent<UguiNovelText> ().text;
			temp_log_data._text [1] = parent_manager._dialog_parent.transform.GetChild (2).gameObject.GetComponent<UguiNovelText> ().text;
			temp_log_data._text [2] = parent_manager._dialog_parent.transform.GetChild (3).gameObject.GetComponent<UguiNovelText> ().text;
		} else {//일반
			temp_log_data._text = Get_DialogueText ();
			if (parent_manager._speaker._current_text != null) {
				temp_log_data._text_name = parent_manager._speaker._current_text.GetComponent<UguiNovelText> ().text;
			}
		}
		temp_log_data._playflag = Manager_Playerprefab.instance._flag_play;

		SaveLoadData temp_save_load = new SaveLoadData ();
		temp_save_load._Player_Name_Family = Manager_Story.instance._Player_Name_Family;
		temp_save_load._Player_Name_First = Manager_Story.instance._Player_Name_First;
		temp_save_load._XML_Index = (Manager_Story.instance._current_Index -1).ToString ();
		temp_save_load._XML_Name = Manager_Story.instance._current_Story.name;
		temp_save_load._logic_data = Manager_Game.instance._logicData;
		// The array is cloned so that later changes to param_point do not alter the stored
		// snapshot.
		temp_save_load._Parem = (int[])Manager_Story.instance.manager_if._param.param_point.Clone ();
		temp_log_data._data = temp_save_load;
		Log_List.Add(temp_log_data);
		// Keeps at most 50 entries by dropping the oldest one.
		if(Log_List.Count >50)
		{
			_Log_List.RemoveAt(0);
		}
	}


	string[] Get_DialogueText(){
		int temp_log_dialog_childCount = parent_manager._dialog_parent.transform.childCount;

		// Always returns three entries, padded with empty strings; with two children the result is
		// [t0, t1, ""].
		string[] returnValue = new string[3];

		for (int i = 0; i < 3; i++) {
			if (i < temp_log_dialog_childCount) {
				returnValue [i] = parent_manager._dialog_parent.transform.GetChild (i).gameObject.GetComponent<UguiNovelText> ().text;
			} else {
				returnValue [i] = string.Empty;
			}
		}
		return returnValue;
	}


	/// <summary>
	/// The tiny Invoke delay moves completion out of the current call chain, so ResetPage finishes
	/// first.
	/// </summary>
	public void EndComplete(){
		Invoke ("CallComplete", 0.001f);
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
