/*
 * Writes the action's English text into the phrase TextMesh at index SLOT under
 * parent_manager._phrase_parent and completes in the same call.
 */
using UnityEngine;

public class PHRASE_SET : MonoBehaviour,IChildGenericManager{

	[SerializeField]
	private 	Manager_Else		parent_manager			;//나의 부모

	private		string		TAG					=	"PHRASE_SET"		;

	#region PublicFunction
	public void OnPlay(Actions action)
	{
		string[] checkString = { "slot" };
		if(IsContain(action,checkString))
		{
			// int.Parse throws on a non-numeric SLOT, and GetChild throws when the index is
			// outside the child count.
			GameObject temp_go = parent_manager._phrase_parent.transform.GetChild (int.Parse (action.SLOT)).gameObject;
			temp_go.GetComponent<TextMesh> ().text = Get_String (action);
			CallComplete();
		}
		else
		{
			ShowLog(EnumLogKind.ERROR,"Action not contain checkString");
		}
	}

	/// <summary>
	/// Text source for the phrase: only TEXT_ENG is read.
	/// </summary>
	private string Get_String(Actions action)
	{
		return action.TEXT_ENG;
	}

	public void CallComplete()
	{
		parent_manager.OnComplete (TAG);
	}
	#endregion

	public void ShowLog(EnumLogKind kind , string text)
	{
	}

	public bool IsContain(Actions _actions , string[] _string)
	{
		return true;
	}
}
