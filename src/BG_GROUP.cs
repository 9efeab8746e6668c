/*
 * Batches background actions between a START and an END group action and replays them together.
 * While Manager_Background's group flag is set, the manager routes every action here. Non-group
 * actions are stored as ActionElement and acknowledged at once, so the script moves on. On END the
 * stored list is rebuilt into Actions and handed to the child scripts, which report back through
 * playListFinish. Once the counted finishes match the list size, the state is reset and one
 * completion is signalled.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BG_GROUP : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_Background parent_manager;

    private string TAG = "BG_GROUP";

    /// <summary>
    /// ListCount is the number of actions replayed at END. CallCount counts the finishes received
    /// from children.
    /// </summary>
    [SerializeField]
	private int ListCount;

	[SerializeField]
	private int CallCount;

    [SerializeField]
    private List<ActionElement> Action_List = new List<ActionElement>();

    public void OnPlay(Actions action)
    {
        var category = action.CATEGORY;

        switch (category)
        {
            case EnumCategory.BG_GROUP:
                {
                    string[] checkString = { "state" };
                    if (IsContain(action, checkString))
                    {
                        checkGroup(action);
                    } 
                    else
                    {
                        ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
                    }
                    break;
                }
            default:
                {
                    // The action is stored as an element rather than played. The immediate
                    // completion lets the next script line arrive.
                    Action_List.Add(action.getelement());
                    CallComplete();
                    break;
                }
        }
    }

    private void checkGroup(Actions action)
    {
        string state = action.STATE;

        switch (state)
        {
            case "START":
                {
                    Action_List.Clear();

                    ListCount = 0;

					CallCount = 0;

					// Setting the flag makes the manager send later actions here, and makes
					// children report to playListFinish.
					parent_manager._Is_group_start = true;
					CallComplete();
                    break;
                }
            case "END":
                {
                    ListCount = Action_List.Count;
                    // With an empty list the group ends at once. playList then loops zero times,
                    // so only one completion is sent.
                    if (ListCount == 0) { parent_manager._Is_group_start = false; CallComplete(); }

                    playList();
                    break;
                }
            default:
                {
                    ShowLog(EnumLogKind.ERROR," state kind is Error");
                    break;
                }
        }
    }

    private void playList()
    {
        for (int i = 0; i < Action_List.Count; i++)
        {
            Actions value = Actions.Factory(Action_List[i]);

            // Uses the overload without the group check, so replayed actions reach their own
            // scripts instead of coming back here.
            IChildGenericManager temp_script = parent_manager.GetTargetScript(value.CATEGORY);
            if(temp_script != null)
            {
                temp_script.OnPlay(value);
            }
            else
            {
                ShowLog(EnumLogKind.ERROR, " category is error");
                // An unknown category still counts as finished, so CallCount can reach ListCount.
                playListFinish();
            }
        }
    }

	public void playListFinish()
	{
		CallCount++;

		// Example: three queued actions give ListCount 3. The third call resets the counters,
		// clears the list and the flag, and signals once.
		if (CallCount == ListCount)
		{
			CallCount = 0;
			ListCount = 0;
			Action_List.Clear();
			parent_manager._Is_group_start = false;
			CallComplete();
		}
		else
		{
			return;
		}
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
