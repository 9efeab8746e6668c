/*
 * Moves the cut-in in a Manager_Cutin slot to the action's X, Y and Z, converted by
 * Manager_Game.convertToVector3. With FRAME 0 the local position is set directly. Otherwise
 * Manager_Game.UseTweenPositon starts a position tween, with End_TweenPosition as the callback
 * name. Completion is reported right after either step: to CI_GROUP while a group plays, and to
 * the manager otherwise. An empty slot also reports completion.
 */
using UnityEngine;

public class CI_MOVE : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_Cutin parent_manager;

    private string TAG = "CI_FADE";


    public void OnPlay(Actions action)
    {
		string[] checksStrings = new string[]{
			EnumContent.SLOT.ToString().ToLower(),
			EnumContent.X.ToString().ToLower(),
			EnumContent.Y.ToString().ToLower(),
			EnumContent.Z.ToString().ToLower(),
			EnumContent.FRAME.ToString().ToLower()
		};
		if (IsContain(action, checksStrings))
		{
			GameObject temp_go = null;

			temp_go = getSlotObject(int.Parse(action.SLOT));
			if (temp_go != null)
			{
				ChangePosition(temp_go, action);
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

	private GameObject getSlotObject(int slotNum)
	{
		GameObject temp_go = parent_manager.get_slot(slotNum);
		if (temp_go != null) { return temp_go; }

		ShowLog(EnumLogKind.ERROR, "slot object is enpty");

		return null;
	}

	public void ChangePosition(GameObject temp_go, Actions action)
	{
		Manager_Game man_game = Manager_Game.instance;

		// The conversion is left to Manager_Game; Y is passed through as given.
		Vector3 position = man_game.convertToVector3(action.X, action.Y, action.Z);
		float play_frame = float.Parse(action.FRAME);

		if (play_frame == 0)
		{
			temp_go.transform.localPosition = position;
			CallComplete();
		}
		else
		{
            man_game.UseTweenPositon(temp_go,
				position,
				0f,
				play_frame,
				this,
				"End_TweenPosition");
			CallComplete();
		}
	}

	/// <summary>
	/// Detaches this component's End_TweenPosition delegate from the target's TweenPosition
	/// finished list.
	/// </summary>
	public void End_TweenPosition(GameObject target)
	{
		target.GetComponent<TweenPosition>().RemoveOnFinished(new EventDelegate(this, "End_TweenPosition"));
	}

	/// <summary>
	/// While a group is playing, completion feeds CI_GROUP's counter instead of the manager's
	/// signal.
	/// </summary>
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
