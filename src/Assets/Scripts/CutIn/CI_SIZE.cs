/*
 * Rescales the cut-in in a Manager_Cutin slot. Manager_Game.convertToVector3 derives the target
 * scale from the slot object's first child and the action's W and H. The scale is applied to the
 * slot object's localScale at once when FRAME is 0, or through Manager_Game.UseTweenScale
 * otherwise. Completion follows immediately in both cases and goes to CI_GROUP while a group
 * plays.
 */
using UnityEngine;

public class CI_SIZE : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_Cutin parent_manager;

	private string TAG = "CI_SIZE";

	public void OnPlay(Actions action)
    {
		string[] checksStrings = new string[]{
			EnumContent.SLOT.ToString().ToLower()
            ,EnumContent.FRAME.ToString().ToLower()
			, EnumContent.W.ToString().ToLower()
			, EnumContent.H.ToString().ToLower()
		};

		if (IsContain(action, checksStrings))
		{
			GameObject temp_go = null;
			temp_go = GetSlotObject(int.Parse(action.SLOT));
			if (temp_go != null)
			{
				ChangeScale(temp_go, action);
			}
			else
			{
                ShowLog(EnumLogKind.ERROR, "gameobject is null");
				CallComplete();
			}
		}
		else
		{
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	private GameObject GetSlotObject(int slotNum)
	{
		GameObject temp_go = parent_manager.get_slot(slotNum);
		if (temp_go != null) { return temp_go; }

		ShowLog(EnumLogKind.ERROR, "slot object is null");

		return null;
	}

	private void ChangeScale(GameObject temp_go, Actions action)
	{
		Manager_Game man_game = Manager_Game.instance;

		// The first child is only an input to the conversion; the resulting scale is applied to
		// the slot object itself.
		Vector3 scale = man_game.convertToVector3(temp_go.transform.GetChild(0).gameObject,
												  action.W,
												  action.H);
		float play_frame = float.Parse(action.FRAME);

		if (play_frame == 0)
		{
			temp_go.transform.localScale = scale;
			CallComplete();
		}

		else
		{
			man_game.UseTweenScale(temp_go,
				scale,
				0f,
				play_frame,
				this,
				"End_TweenScale");
			CallComplete();
		}
	}

	/// <summary>
	/// Removes this component's End_TweenScale delegate from the target's TweenScale finished list.
	/// </summary>
	public void End_TweenScale(GameObject target)
	{
		target.GetComponent<TweenScale>().RemoveOnFinished(new EventDelegate(this, "End_TweenScale"));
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
