/*
 * Scales the parent of the logic content to the action's zoom, either immediately or through a
 * scale tween whose finish callback removes itself and completes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LOGIC_ILZOOM : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Logic parent_manager;
	private string TAG = "LOGIC_ILZOOM";

	public void OnPlay( Actions action )
	{
		string[] checkString = {"frame", "zoom"};
		
		if ( IsContain(action, checkString) ){

			GameObject lcamera = parent_manager._Content.transform.parent.gameObject;
			// ZOOM counts from 1: "0" gives scale 1 and "2" gives 3 on x and y, while z stays 1.
			float _zoom = int.Parse(action.ZOOM)+1;
			float _dur = float.Parse(action.FRAME);

			Vector3 _scale = new Vector3(_zoom, _zoom, 1);
			
			// Zero and negative FRAME values both take the immediate path.
			if(_dur > 0f)
			{
				MonoSingleton<Manager_Game>.instance.UseTweenScale(lcamera, _scale, 0, _dur, this, "Tween_Scale_End");
			}else{
				lcamera.transform.localScale = _scale;
				CallComplete();
			}
		}else{	ShowLog(EnumLogKind.ERROR, "Action not contain checkString"); 	}
	}

	public void Tween_Scale_End(GameObject target){
		target.GetComponent<TweenScale>().RemoveOnFinished(new EventDelegate(this, "Tween_Scale_End"));
		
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
