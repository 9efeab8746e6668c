/*
 * Shows or removes one mark sprite over the logic background. A nonzero TYPE loads the prefab of
 * that name from 01_Prefabs/06_LOGIC under the back sprite parent, starts an alpha tween toward 1
 * lasting 0.25 and keeps the sprite in temp_go; TYPE "0" destroys the kept sprite and clears the
 * logic-start flag.
 */
using UnityEngine;

public class LOGIC_DRAW_MARK : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Logic parent_manager;
	private string TAG = "LOGIC_DRAW_MARK";
	[SerializeField]
	private GameObject temp_go;

	public void OnPlay( Actions action )
	{
		string[] checkString = {"type"};
		
		if ( IsContain(action, checkString) ){

			if (action.TYPE == "0")
			{
				if (temp_go != null)
					GameObject.Destroy(temp_go.gameObject);

				parent_manager._isLogic_Start = false;
			}
			else
			{
				string _type = action.TYPE;

				GameObject _temp_sprite = Resources.Load("01_Prefabs/06_LOGIC/" + _type, typeof(GameObject)) as GameObject;
				_temp_sprite = GameObject.Instantiate(_temp_sprite, parent_manager._Parent_sprite_back.transform);

				_temp_sprite.transform.localPosition = new Vector3(480f, -272f, 600f);
				MonoSingleton<Manager_Game>.instance.UseTweenAlpha_Tk2d(_temp_sprite, 1, 0, 0.25f);

				// Only the newest sprite is kept, so a later "0" removes just the last one placed.
				temp_go = _temp_sprite;
			}

			CallComplete();
		}else{	ShowLog(EnumLogKind.ERROR, "Action not contain checkString"); 	}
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
