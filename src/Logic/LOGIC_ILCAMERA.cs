/*
 * Moves the logic content to the action's X and Y. When FRAME is 0 the move is immediate;
 * otherwise a position tween runs, and its finish callback, Tween_Position_End, removes itself and
 * then completes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LOGIC_ILCAMERA : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Logic parent_manager;
	private string TAG = "LOGIC_ILZOOM";

	public void OnPlay( Actions action )
	{
		string[] checkString = {"frame", "x", "y"};
		
		if ( IsContain(action, checkString) ){

			float _dur = float.Parse(action.FRAME);
			// X and Y go through int.Parse, so fractional values throw; FRAME is parsed as a float
			// and handed to the tween.
			Vector3 _pos = new Vector3(int.Parse(action.X), int.Parse(action.Y), 0);
			
			if(_dur != 0)
			{
				MonoSingleton<Manager_Game>.instance.UseTweenPositon(parent_manager._Content, _pos, 0 , _dur, this, "Tween_Position_End");
			}else{
				parent_manager._Content.transform.localPosition = _pos;
				CallComplete();
			}
		}else{	ShowLog(EnumLogKind.ERROR, "Action not contain checkString"); 	}
	}

	public void Tween_Position_End(GameObject target){
		// Unhooking stops a later tween on the same object from firing this handler again.
		target.GetComponent<TweenPosition>().RemoveOnFinished(new EventDelegate(this, "Tween_Position_End"));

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
