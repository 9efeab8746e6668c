/*
 * Fades the text window and its buttons out, either instantly or over FRAME, with button input
 * switched off, and reports completion to parent_manager.
 */
using UnityEngine;

public class Textwin_Out : MonoBehaviour,IChildGenericManager{

	[SerializeField]
	private 	Manager_Else		parent_manager			;//나의 부모

	private		string		TAG					=	"Textwin_Out"		;

	#region PublicFunction
	public void OnPlay(Actions action)
	{
		string[] checkString = { "frame" };
		if(IsContain(action,checkString))
		{
			Manager_Game temp_mg = MonoSingleton<Manager_Game>.instance;

			float frame = float.Parse (action.FRAME);

			// Zero frames, or a window that is already fully transparent, hide everything at once
			// and complete within this call.
			if (frame == 0) {
				TextWinOut ();
				CallComplete();
			} else if (parent_manager._textWindow.GetComponent<tk2dSprite>().color.a == 0) {
				TextWinOut ();
				CallComplete();
			} else {
				temp_mg.UseTweenAlpha_Tk2d (parent_manager._textWindow, 0, 0, frame,this,"End_TweenAlpha");

				// Button input is switched off before each button's fade starts, so the buttons
				// cannot be pressed while they fade. Only the window's tween calls End_TweenAlpha.
				for (int i = 0; i < parent_manager._button.Length; i++) {

					parent_manager._button[i].GetComponent<tk2dButton>().enabled = false;
					parent_manager._button[i].GetComponent<BoxCollider>().enabled = false;
					temp_mg.UseTweenAlpha_Tk2d (parent_manager._button[i], 0, 0, frame);
				}
			}
		}
		else
		{
			ShowLog(EnumLogKind.ERROR,"Action not contain checkString");
		}
	}

	/// <summary>
	/// Instant version: makes the window and buttons transparent and turns button input off.
	/// </summary>
	public void TextWinOut()
	{
		parent_manager._textWindow.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		for(int i = 0 ; i < parent_manager._button.Length ; i++)
		{
			parent_manager._button [i].GetComponent<tk2dSprite> ().color = new Color (1,1,1,0);
			parent_manager._button [i].GetComponent<tk2dButton>().enabled = false;
			parent_manager._button [i].GetComponent<BoxCollider>().enabled = false;
		}
	}

	/// <summary>
	/// Unregisters itself from the window's tween, then completes.
	/// </summary>
	public void End_TweenAlpha(GameObject target)
	{
		target.GetComponent<TweenAlpha_tk2d> ().RemoveOnFinished (new EventDelegate (this, "End_TweenAlpha"));
		CallComplete();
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
