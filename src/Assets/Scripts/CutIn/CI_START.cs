/*
 * Creates a cut-in from a language-specific prefab, puts it in a Manager_Cutin slot and fades it
 * in. Manager_Game converts the position, and CreateCutin instantiates and names the object.
 * EnterSlot resolves a clash with the slot's current object. ChangeColor then colours the first
 * child's tk2dSprite. With a non-zero FRAME, completion is reported only when the colour tween
 * finishes, through End_TweenColor.
 */
using UnityEngine;

public class CI_START : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Cutin parent_manager;

	private string TAG = "CI_START";

	public void OnPlay(Actions action)
	{
		string[] checksStrings = new string[]{
			EnumContent.NO.ToString().ToLower()
            ,EnumContent.SLOT.ToString().ToLower()
			, EnumContent.X.ToString().ToLower()
			, EnumContent.Y.ToString().ToLower()
			, EnumContent.Z.ToString().ToLower()
			, EnumContent.COLOR.ToString().ToLower()
			, EnumContent.FRAME.ToString().ToLower()
		};
        if(IsContain(action,checksStrings))
		{
			GameObject temp_go = null;

            Vector3 position = Manager_Game.instance.convertToVector3(action.X, action.Y, action.Z);

            temp_go = CreateCutin(action.NO, position);
			temp_go = EnterSlot(temp_go, int.Parse(action.SLOT));
			ChangeColor(temp_go, action);

		}
		else
		{
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	/// <summary>
	/// Loads from 01_Prefabs/03_CI/language/NO, so the prefab name must equal NO exactly.
	/// </summary>
	private GameObject CreateCutin(string no, Vector3 position)
	{
		GameObject temp_go = null;

		string path = "01_Prefabs/03_CI/"
			+ Manager_CommonData.instance.Get_Language()
			+ "/"
			+ no;

		temp_go = Resources.Load(path, typeof(GameObject)) as GameObject;
		// With a parent argument, Instantiate treats the position as world space and places the
		// instance under this transform.
		temp_go = Instantiate(temp_go, position, Quaternion.Euler(Vector3.zero), this.transform);
		// Naming the instance after NO drops the (Clone) suffix, so EnterSlot can compare names
		// exactly.
		temp_go.name = no;

		return temp_go;
	}

	/// <summary>
	/// If the slot already holds an object with the same name, the new instance is destroyed and
	/// the existing one is kept and faded. Any other occupant is destroyed and replaced. The slot
	/// is written in every case, including when it was empty.
	/// </summary>
	private GameObject EnterSlot(GameObject temp_go, int num)
	{
		GameObject result = temp_go;

		if (parent_manager.get_slot(num) != null)
		{
			if (parent_manager.get_slot(num).name == temp_go.name)
			{
                Destroy(temp_go);
				result = parent_manager.get_slot(num);
			}
			else
			{
                Destroy(parent_manager.get_slot(num));
				result = temp_go;
			}
		}
		parent_manager.set_slot(num, result);

		return result;

	}

	private void ChangeColor(GameObject temp_go, Actions action)
	{
		GameObject temp_fade = temp_go.transform.GetChild(0).gameObject;

		Manager_Game man_game = Manager_Game.instance;

		Color fade_color = man_game.convertToColor(action.COLOR);

		float play_frame = float.Parse(action.FRAME);

		if(play_frame == 0)
		{
			temp_fade.GetComponent<tk2dSprite>().color = fade_color;

			CallComplete();
		}
		else
		{
			// No completion is reported on this branch; it waits for End_TweenColor.
			man_game.UseTweenColor(temp_fade,
								   fade_color,
								   0f,
								   play_frame,
								   this,
                                   "End_TweenColor"
								   );
		}
	}

	/// <summary>
	/// Reports completion here because the tweened branch of ChangeColor does not.
	/// </summary>
	public void End_TweenColor(GameObject target)
	{
		target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this,"End_TweenColor"));

		CallComplete();
	}

	public void CallComplete()
	{
        if (parent_manager._Is_group_start) { parent_manager._ci_group.playListFinish(); }
        else { parent_manager.OnComplete(TAG); }
	}

	public void ShowLog(EnumLogKind kind, string text)
	{
	}

	public bool IsContain(Actions _actions, string[] _string)
	{
		return true;
	}
}
