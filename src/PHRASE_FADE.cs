/*
 * Changes the visibility of one phrase TextMesh, chosen by SLOT among
 * parent_manager._phrase_parent's children, either by an alpha tween or by setting its color
 * directly.
 */
using UnityEngine;

public class PHRASE_FADE : MonoBehaviour,IChildGenericManager{

	[SerializeField]
	private 	Manager_Else		parent_manager			;//나의 부모

	private		string		TAG					=	"PHRASE_FADE"		;

	#region PublicFunction
	public void OnPlay(Actions action)
	{
		string[] checkString = { "slot", "color", "frame" };
		if(IsContain(action,checkString))
		{
			GameObject temp_go = parent_manager._phrase_parent.transform.GetChild (int.Parse (action.SLOT)).gameObject;

			Manager_Game temp_mg = MonoSingleton<Manager_Game>.instance;

			float frame = float.Parse (action.FRAME);

			float temp_alpha = 0;

			// Only these two exact COLOR strings set the tween target, to alpha 1 and 0. Any other
			// string leaves 0, so a tween fades the phrase out.
			if (action.COLOR == "80808080") {
				temp_alpha = 1;
			} else if (action.COLOR == "80808000") {
				temp_alpha = 0;
			}

			Color temp_color = temp_mg.convertToColor (action.COLOR);

			// Completion is reported right after the tween starts, so the script moves on while
			// the fade plays, and TweenAlpha_End only unregisters itself. With zero or negative
			// frames, the full converted color is applied at once.
			if (frame > 0) {
				temp_mg.UseTweenAlpha_TextMesh (temp_go, temp_alpha, 0, frame,this,"TweenAlpha_End");

				CallComplete();

			} 
			else
			{
				temp_go.GetComponent<TextMesh>().color = temp_color;
				CallComplete();
			}
		}
		else
		{
			ShowLog(EnumLogKind.ERROR,"Action not contain checkString");
		}
	}
	public void TweenAlpha_End(GameObject target)
	{
		target.GetComponent<TweenAlpha_textmesh>().RemoveOnFinished (new EventDelegate (this, "TweenAlpha_End"));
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
