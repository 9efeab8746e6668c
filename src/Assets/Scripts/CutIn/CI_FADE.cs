/*
 * Fades the cut-in in a Manager_Cutin slot. The object is looked up by slot number, and the
 * tk2dSprite on its first child receives the action's colour. The colour is set directly when
 * FRAME is 0, and tweened through Manager_Game.UseTweenColor otherwise. Completion is reported as
 * soon as the colour is set or the tween started. It goes to the running CI_GROUP while a group is
 * playing, and to the parent manager otherwise.
 */
using UnityEngine;

public class CI_FADE : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Cutin parent_manager;

	private string TAG = "CI_FADE";
    public void OnPlay(Actions action)
    {
		string[] checksStrings = new string[]{
			EnumContent.SLOT.ToString().ToLower()
			, EnumContent.COLOR.ToString().ToLower()
            ,EnumContent.FRAME.ToString().ToLower()

		};
		if (IsContain(action, checksStrings))
		{
			GameObject temp_go = GetSlotObject(int.Parse(action.SLOT));
			if (temp_go != null)
			{
				changeColor(temp_go, action);
			}
			else
			{
				ShowLog(EnumLogKind.WARNING, "gameobject is null");
				// An empty slot still counts as completed, so a group waiting on this action can
				// finish.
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
		if(temp_go != null) { return temp_go; }

		ShowLog(EnumLogKind.WARNING, "slot object is empty");

		return null;
	}

	public void changeColor(GameObject temp_go, Actions action)
	{
		// The slot object must have at least one child; GetChild(0) throws when it has none.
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
			man_game.UseTweenColor(temp_fade,
				   				   fade_color,
				   				   0f,
				   				   play_frame,
								   this,
								   "End_TweenColor"
								   );
			CallComplete();
		}
	}

	/// <summary>
	/// Removes this component's End_TweenColor delegate from the target's TweenColor_tk2d finished
	/// list.
	/// </summary>
	public void End_TweenColor(GameObject target)
	{
		target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this, "End_TweenColor"));
	}

	/// <summary>
	/// Inside a group, each completion counts toward CI_GROUP.playListFinish instead of signalling
	/// the manager directly.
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
