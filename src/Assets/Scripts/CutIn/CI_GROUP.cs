/*
 * Batches cut-in actions and replays them together. A START state clears the queue and sets the
 * manager's group flag. From then on Manager_Cutin routes every action here, and the default
 * branch stores it. END records the queue length and dispatches each stored action to its handler.
 * Those handlers' completions come back through playListFinish until the count matches, which
 * closes the group.
 */
using System.Collections.Generic;
using UnityEngine;

public class CI_GROUP : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Cutin parent_manager;

	private string TAG = "CI_GROUP";

	[SerializeField]
	private List<ActionElement> Action_List = new List<ActionElement>();

	[SerializeField]
	private int ListCount;
	[SerializeField]
	private int CallCount;

    public void OnPlay(Actions action)
    {
        EnumCategory category = action.CATEGORY;
		switch (category)
		{
			case EnumCategory.CI_GROUP:
				string[] checksStrings = new string[]{
					EnumContent.STATE.ToString().ToLower()
				};
				if (IsContain(action, checksStrings))
				{
					checkGroup(action);
				}
				else
				{
					ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
				}
				break;

			// Each queued action is acknowledged to the manager immediately, before it has
			// actually run.
			default:
				Action_List.Add(action.getelement());
				CallComplete();
				break;
		}
    }

	private void checkGroup(Actions action)
	{
		switch (action.STATE)
		{
			case "START":
				Action_List.Clear();
				ListCount = 0;
				CallCount = 0;
				parent_manager._Is_group_start = true;
				CallComplete();
				break;

			case "END":
                ListCount = Action_List.Count;
				// An empty group closes at once; playList then loops zero times.
				if (ListCount == 0) { parent_manager._Is_group_start = false; CallComplete(); }
                playList();
				break;

			default:
				ShowLog(EnumLogKind.ERROR," state kind is Error");
				break;
		}
	}

	/// <summary>
	/// Handlers are looked up without the group check, so each runs its own behaviour while the
	/// flag is still set, and its CallComplete routes back to playListFinish.
	/// </summary>
	private void playList()
	{
        for(int i=0;i<Action_List.Count;i++)
        {
            Actions action = Actions.Factory(Action_List[i]);

            IChildGenericManager iCutInGroupChild = parent_manager.GetTargetScript(action.CATEGORY);
            if (iCutInGroupChild != null)
            {
                iCutInGroupChild.OnPlay(action);
            }
            else
            {
                ShowLog(EnumLogKind.ERROR," category is error");
                // A missing handler still counts as one finished action, so the count can still
                // reach ListCount.
                playListFinish();
            }
        }
	}

	public void playListFinish()
	{
		CallCount++;
		// With three queued actions the group completes on the third call; the first two calls
		// only log progress.
		if(CallCount == ListCount)
		{
			CallCount = 0;
			ListCount = 0;
			Action_List.Clear();
			parent_manager._Is_group_start = false;
			CallComplete();
		}
		else
		{
			ShowLog(EnumLogKind.DEBUG, CallCount + " / " + ListCount);
		}
	}

	public void CallComplete()
	{
		parent_manager.OnComplete(TAG);
	}

	public void ShowLog(EnumLogKind kind,string text)
	{
	}

	public bool IsContain(Actions _actions, string[] _string)
	{
        return true;
	}
}
