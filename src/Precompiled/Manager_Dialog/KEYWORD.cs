/*
 * Prints a keyword into the current dialog line and plays an arrow animation beside it. OnPlay
 * measures the width of the line's existing text with a hidden TextMesh and marks the keyword's
 * flag as played. It then sets the parent's callScript to KEYWORD and passes the bracketed,
 * green-tagged keyword to Manager_Dialog.AddDialog. When typing finishes,
 * Manager_Dialog.ShowAllText calls AddDialog_Complete, which measures the line again and places
 * the animation from the two widths.
 */
using UnityEngine;
using UnityEngine.UI;
using Utage;

public class KEYWORD : MonoBehaviour , IChildGenericManager{

	[SerializeField]private Manager_Dialog parent_manager;
	[SerializeField]private GameObject temp_Text;

	float temp_size;

	private string TAG = "KEYWORD";

	public void OnPlay(Actions action)
	{
		
		string[] checkString = {"no"};
		if (IsContain (action, checkString)) {
			
			if (parent_manager.Get_text_field (parent_manager._Line)!=null) {
				temp_Text.gameObject.GetComponent<TextMesh>().text = parent_manager.Get_text_field(parent_manager._Line).GetComponent<UguiNovelText>().text;
			} else {
				temp_Text.gameObject.GetComponent<TextMesh>().text = string.Empty;
			}
			// This is the width before the keyword is added; AddDialog_Complete uses it as the
			// keyword's starting point.
			temp_size = temp_Text.GetComponent<Renderer> ().bounds.size.x;

			Manager_Flag mf = Manager_Flag.instance;
			mf.AddDictionary (mf._Dictionary_Flag_Play, action.NO, "true");

			parent_manager._callScript = EnumCategory.KEYWORD;
			string text = Manager_DataBase.instance.get_Keyword (action.NO);
			text = Manager_DataBase.instance.get_Keyword (action.NO);
			text = Add_Parenthesis (text);
			text = Add_Color (text);


			parent_manager.AddDialog(text);

		}
		else
			ShowLog (EnumLogKind.ERROR, "Action not contain checkString");		
	}

	public void AddDialog_Complete (){
		// This is cleared so that a later ShowAllText falls to its default branch instead of
		// calling back into this method.
		parent_manager._callScript = EnumCategory.NONE;

		GameObject now_field = parent_manager.Get_text_field(parent_manager._Line);

		TextMesh tm = temp_Text.gameObject.GetComponent<TextMesh> ();
		tm.text = parent_manager.Get_text_field(parent_manager._Line).GetComponent<UguiNovelText>().text;
		// Removes the color tags that Add_Color inserted, so the width is measured on the text
		// without that markup.
		tm.text = tm.text.Replace("<color=#00ff00>", string.Empty).Replace("</color>", string.Empty);

		// Takes the middle of the keyword and adds 80. For example, a width of 200 before and 300
		// after gives (300 - 200) * 0.5 + 200 + 80 = 330.
		float size = (tm.GetComponent<Renderer> ().bounds.size.x - temp_size)*0.5f + temp_size + 80f;


		float y_value = now_field.transform.localPosition.y;
		y_value = y_value - 272f - 18f;

		GameObject AnimArrow = Manager_Story.instance.manager_animation.CreateAnim ("050", "100",size.ToString(), y_value.ToString(), "205");
		AnimArrow.GetComponent<Anim_Manager> ().UseTweenColor (new Color (1f, 1f, 1f, 1f));
		Destroy (AnimArrow, 1f);

		CallComplete ();
	}

	private string Add_Parenthesis(string target){
		return "["+target+"]";
	}

	private string Add_Color(string target){
		return "<color=#00ff00>"+target+"</color>";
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
