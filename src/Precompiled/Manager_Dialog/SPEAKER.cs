/*
 * Shows and removes the speaker name. OnPlay creates a name label unless the parent's is_existName
 * flag says the name was kept from the previous page, then completes at once. Speaker_Create
 * spawns the label and fades it and the background in. Speaker_Destroy fades both out over time
 * seconds, destroys the label after the same delay and clears is_existName.
 */
using UnityEngine;
using UnityEngine.UI;

public class SPEAKER : MonoBehaviour , IChildGenericManager {

	[SerializeField]private Manager_Dialog parent_manager;
	[SerializeField]GameObject defalut_speaker_text;
	[SerializeField]GameObject speaker_text_parent;
	[SerializeField]GameObject speaker_bg;
	[SerializeField]GameObject current_text;
	[SerializeField]float time;

	public GameObject _current_text{
		get{ return current_text; }
	}

	private string TAG = "SPEAKER";


	public void OnPlay(Actions action)
	{
		string[] checkString = {"ch"};
		if (IsContain (action, checkString)) {

			if (!parent_manager._is_existName) {
				// CH "0006" shows the player's family name and first name. Any other CH is parsed
				// as an integer, so leading zeros are dropped before the name lookup ("0012"
				// becomes "12"), and a non-numeric CH makes int.Parse throw.
				if (action.CH == "0006") {
					Speaker_Create (Manager_Story.instance._Player_Name_Family + " " + Manager_Story.instance._Player_Name_First);
				} else {
					Speaker_Create (Manager_DataBase.instance.get_Name (int.Parse (action.CH).ToString()));
				}
			}

			CallComplete ();
		}
		else
			ShowLog (EnumLogKind.ERROR, "Action not contain checkString");		
	}


	public void Speaker_Create(string text){
		GameObject speaker_txt_data = Instantiate (defalut_speaker_text , speaker_text_parent.transform);
		speaker_txt_data.GetComponent<Utage.UguiNovelText> ().text = text;
		current_text = speaker_txt_data;

		ChangeAlpha_BG (1f);
		ChangeAlpha_Text (speaker_txt_data, 1f);
	}

	public void Speaker_Destroy(){
		ChangeAlpha_BG (0f);

		if (current_text != null) {
			ChangeAlpha_Text (current_text, 0f);
		}

		Destroy (current_text, time);
		current_text = null;
		parent_manager._is_existName = false;
	}


	void ChangeAlpha_Text(GameObject target, float alpha)
	{
		Manager_Game.instance.UseTweenAlpha_Text (target, alpha, 0f, time);
	}

	void ChangeAlpha_BG(float alpha)
	{
		Manager_Game.instance.UseTweenAlpha_Tk2d(speaker_bg, alpha, 0f, time);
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
