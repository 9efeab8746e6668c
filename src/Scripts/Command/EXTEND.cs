/*
 * Runs extended commands selected by PARAM1. "16" moves the param16 sprite and sets or fades its
 * colour, "31" switches the story tutorial flag, and any other value just reports completion.
 */
using UnityEngine;

public class EXTEND : MonoBehaviour,IChildGenericManager {

	[SerializeField]	private Manager_Commend parent_manager;
	[SerializeField]	private GameObject param16;

	private string TAG = "EXTEND";
	
	//------------------------------------------------------------------------
	public void OnPlay(Actions action){
		
		string[] checkString = {"param1"};
		if (IsContain (action, checkString)) {

				switch(action.PARAM1){
				case "16" : Param16(action.PARAM2, action.PARAM3, action.PARAM4); break;
				case "31" : Param31(action.PARAM2); break;
				default : CallComplete(); break;
				}
		
		} else {
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	public void Param16(string param2, string param3, string param4){

		// Only z comes from PARAM3; x and y stay at 480 and -272.
		Vector3 temp_V = new Vector3(480,-272,float.Parse(param3));

		float time = float.Parse(param4) / 60f; //60=1.0f   1초.   30 = 0.5  0.5초
		Color temp_color = Color.black;

		// PARAM2 "0" gives opaque black and "1" gives fully transparent black. Any other value
		// keeps Color.black, which is also opaque.
		switch(param2){
		case "0" : temp_color = new Color(0,0,0,1); break;
		case "1" : temp_color = new Color(0,0,0,0); break;
		}

		param16.transform.localPosition = temp_V;

		if(time == 0){
			param16.GetComponent<tk2dSprite>().color = temp_color;
			CallComplete();

		}else{ 
			// A tween starts only if the colour would change. Either way, completion is reported
			// at once rather than when the fade ends.
			if(param16.GetComponent<tk2dSprite>().color != temp_color){
				MonoSingleton<Manager_Game>.instance.UseTweenColor(param16, temp_color, 0f, time, this, "Tweencolor_End");
			}
			else{
				Debug.LogWarning("param16 color same tmep_color");
			}

			CallComplete();
		}
	}

	public void Param31(string param2){

		// For PARAM2 values other than "0" or "1", nothing is set and CallComplete is not called.
		switch(param2){
		case "0" : MonoSingleton<Manager_Story> .instance.manager_si._is_tutorial = false; CallComplete(); break;
		case "1" : MonoSingleton<Manager_Story> .instance.manager_si._is_tutorial = true; CallComplete(); break;
		}
	}
	
	public void Tweencolor_End(GameObject target){
		
		target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this,"Tweencolor_End"));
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
