/*
 * Empties an animation slot: it fetches the slot's object from Manager_Animation, clears the slot
 * through the one-argument set_slot, destroys the object and reports completion.
 */
using UnityEngine;

public class ANIMATION_STOP : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Animation parent_manager;

	private string TAG = "ANIMATION_STOP";

	public void OnPlay(Actions action)
	{
		string[] checksStrings = new string[]{
			EnumContent.SLOT.ToString().ToLower()
		};
        if (IsContain(action,checksStrings))
		{
			int slotNum = int.Parse(action.SLOT);
			GameObject temp_go = parent_manager.get_slot(slotNum);

			// The slot is cleared before the object is destroyed, so the manager no longer holds
			// it afterwards.
			parent_manager.set_slot(slotNum);
			Destroy(temp_go);
			CallComplete();
		}
		else
		{
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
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
