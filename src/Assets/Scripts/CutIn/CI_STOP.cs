/*
 * Removes the cut-in from a Manager_Cutin slot: the slot is cleared through the one-argument
 * set_slot, the object is destroyed, and completion is reported. An empty slot skips straight to
 * completion, so stopping an already empty slot still completes.
 */
using UnityEngine;

public class CI_STOP : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Cutin parent_manager;

	private string TAG = "CI_STOP";

	public void OnPlay(Actions action)
	{
		string[] checksStrings = new string[]{
			EnumContent.SLOT.ToString().ToLower()
		};
		if (IsContain(action, checksStrings))
		{
			GameObject temp_go = null;

			temp_go = getSlotObject(int.Parse(action.SLOT));
			if (temp_go != null)
			{
                DestroyCutin(temp_go, int.Parse(action.SLOT));
			}
			else
			{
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

		return null;
	}

	private void EnterSlot(int num)
	{
		 parent_manager.set_slot(num);
	}

	/// <summary>
	/// The slot is cleared first, so get_slot returns null for it from here on.
	/// </summary>
	private void DestroyCutin(GameObject temp_go, int num)
	{
		EnterSlot(num);
        Destroy(temp_go);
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
