/*
 * Passes an action's English text to Manager_Dialog.AddDialog with _callScript set to DIALOG.
 * Completion is reported only from AddDialog_Complete, which resets _callScript to NONE and calls
 * OnComplete with the DIALOG tag.
 */
using UnityEngine;

public class DIALOG : MonoBehaviour, IChildGenericManager 
{
	[SerializeField]
	private Manager_Dialog parent_manager;

	private string TAG = "DIALOG";

	public void OnPlay(Actions action) 
	{
		parent_manager._callScript = EnumCategory.DIALOG;
		parent_manager.AddDialog(getUseText(action));
	}

	private string getUseText(Actions action) 
	{
		return action.TEXT_ENG;
	}
		

	public void AddDialog_Complete()
	{
		parent_manager._callScript = EnumCategory.NONE;
		CallComplete();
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
