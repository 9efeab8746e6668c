/*
 * Sets the fade sprite's colour from the action's COLOR: instantly when FRAME is 0, otherwise
 * through a colour tween lasting FRAME. Completion is reported right away in both cases, so the
 * next command runs while the fade continues.
 */
using UnityEngine;

public class SCR_FADE : MonoBehaviour,IChildGenericManager {
	
	[SerializeField]	private Manager_Commend parent_manager;

	[SerializeField]	private GameObject fadeImage;

	public GameObject _fadeImage{
		get{return fadeImage;}
	}
	  
	private string TAG = "SCR_FADE";
	
	//------------------------------------------------------------------------
	public void OnPlay(Actions action){

		string[] checkString = {"frame"};

		if (IsContain (action, checkString)) {

			Manager_Game temp_m =  MonoSingleton<Manager_Game>.instance ;

			Color tmep_color = temp_m.convertToColor(action.COLOR);
			// Unlike EXTEND's Param16, FRAME is passed to the tween unscaled rather than divided
			// by 60.
			float time = float.Parse (action.FRAME);

			if(time == 0){
				fadeImage.GetComponent<tk2dSprite>().color = tmep_color;
				CallComplete();

			} else{ 
				temp_m.UseTweenColor(fadeImage, tmep_color, 0f, time, this, "End_TweenColor");
				CallComplete();
			}
		} else {
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	public void End_TweenColor(GameObject target){
		
		// Removes this callback from the tween's finished list once it has fired.
		target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this,"End_TweenColor"));
	}
	
	public void CallComplete()
	{
		parent_manager.OnComplete(TAG);
	}
	
	public void ShowLog(EnumLogKind kind, string text)
	{
	}
	
	public bool IsContain(Actions _actions, string[] _string)
	{
		return true;
	}
}
