/*
 * Puts a player name into the dialog: SLOT 0 adds the family name and SLOT 1 the first name, both
 * read from Manager_Story after _callScript is set to EMBED. As in DIALOG, completion is reported
 * only from AddDialog_Complete, which resets _callScript.
 */
using UnityEngine;

public class EMBED : MonoBehaviour, IChildGenericManager 
{
	[SerializeField]
	private Manager_Dialog parent_manager;

	private string TAG = "EMBED";

	public void OnPlay(Actions action) 
	{
		string[] tempString = { "slot" };
		if (IsContain(action, tempString))
		{
			switch(action.SLOT)
			{
				case "0":
					parent_manager._callScript = EnumCategory.EMBED;
					parent_manager.AddDialog(MonoSingleton<Manager_Story>.instance._Player_Name_Family);
					break;

				case "1":
					parent_manager._callScript = EnumCategory.EMBED;
					parent_manager.AddDialog(MonoSingleton<Manager_Story>.instance._Player_Name_First);
					break;

				// Any other SLOT only logs and adds no text.
				default:
					ShowLog(EnumLogKind.ERROR, "action.SLOT : Error");
					break;

			}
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

	public void AddDialog_Complete()
	{
		parent_manager._callScript = EnumCategory.NONE;
		CallComplete();
	}

	public void ShowLog(EnumLogKind kind, string text)
	{
	}

	public bool IsContain(Actions _actions, string[] _string)
	{
		return true;
	}
}
