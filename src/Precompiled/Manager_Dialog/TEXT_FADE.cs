/*
 * Changes the alpha of the dialog text. When lines are on screen, each one gets an alpha tween to
 * COLOR's alpha over FRAME, and its UpdateTextAlpha is started with the same target; the step
 * completes without waiting for them. With no lines yet, the color is stored as the parent's
 * save_color, which CreateDialog applies to lines made later.
 */
using UnityEngine;
using UnityEngine.UI;
using Utage;

public class TEXT_FADE : MonoBehaviour , IChildGenericManager{

	[SerializeField]private Manager_Dialog parent_manager;

	private string TAG = "TEXT_FADE";

	public void OnPlay(Actions action)
	{
		string[] checkString = {"color" , "frame"};
		if (IsContain (action, checkString)) {

			int dialog_parent_childCount = parent_manager._dialog_parent.transform.childCount;
			if (dialog_parent_childCount > 0) {
				for (int i = 0; i < dialog_parent_childCount; i++) {
					GameObject get_target = parent_manager._dialog_parent.transform.GetChild (i).gameObject;
					Color saveColor = Manager_Game.instance.convertToColor (action.COLOR);
					Manager_Game.instance.UseTweenAlpha_Text (get_target, saveColor.a, 0f, float.Parse (action.FRAME) , this , "End_TweenColor");

					UpdateTextAlpha temp = get_target.GetComponent<UpdateTextAlpha> ();
					temp._frame = float.Parse (action.FRAME);
					temp._color_target = saveColor;
					temp.FadeStart ();
				}
				CallComplete ();
			} else {
				parent_manager._save_color = Manager_Game.instance.convertToColor (action.COLOR);
				CallComplete ();
			}
		}
		else
			ShowLog (EnumLogKind.ERROR, "Action not contain checkString");		
	}

	/// <summary>
	/// Removes this callback from the tween's finish list so it is not called again when that tween
	/// runs later.
	/// </summary>
	public void End_TweenColor(GameObject target){
		target.GetComponent<TweenAlpha_text> ().RemoveOnFinished (new EventDelegate(this, "End_TweenColor"));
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
