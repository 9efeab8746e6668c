/*
 * Dispatches each incoming Actions to one child component chosen by its category, and reports
 * completion through the serialized SignalSender. OnPlay asks GetTargetScript for the child and
 * then calls that child's OnPlay. GetTargetScript is a plain switch over the public fields, and a
 * category with no case yields null, which goes to ShowLog instead. OnComplete sends TAG, or TAG
 * joined to a child name, so listeners can tell which part finished.
 */
using UnityEngine;

public class Manager_Else : MonoBehaviour, IGenericManager
{
	#region IGenericManager.
	private string TAG = "Manager_Else";
	[SerializeField]
	SignalSender _signalComplete;
	#endregion IGenericManager.

	#region Manager_Else.
	public Textwin_In _textwin_in;
	public Textwin_Out _textwin_out;
	public YES_NO_DLG _yes_no_dlg;
	public REVIEW_POPUP _review_popup;
	[SerializeField]
	GameObject textWindow;
	[SerializeField]
	GameObject[] button;
	public PHRASE_FADE _phrase_fade;
	public PHRASE_SET _phrase_set;

	public NOVELCLEAR _novelclear;

	public STOP_SKIP _stop_skip;

	public OPTWND _optwnd;

	public PAD_CTL _pad_ctl;

	public SUBMENU_CTL _submenu_ctl;

	[SerializeField]
	GameObject phrase_parent;

	public GameObject _textWindow
	{
		get { return textWindow; }
	}
	public GameObject[] _button
	{
		get { return button; }
	}

	public GameObject _phrase_parent
	{
		get { return phrase_parent; }
	}
	#endregion Manager_Else.


	#region Implement of IGenericManager.
	public void OnPlay(Actions action)
	{
		IChildGenericManager target_script = GetTargetScript(action.CATEGORY);
		if (target_script != null)
		{
			target_script.OnPlay(action);
		}
		else
		{
			ShowLog(EnumLogKind.ERROR, " category is error");
		}
	}

	/// <summary>
	/// Only the eleven categories below resolve here, and any other returns null. MOVIEPLAY is
	/// routed to _review_popup.
	/// </summary>
	public IChildGenericManager GetTargetScript(EnumCategory category)
	{
		switch (category)
		{
			case EnumCategory.TEXTWIN_IN:
				return _textwin_in;
			case EnumCategory.TEXTWIN_OUT:
				return _textwin_out;
			case EnumCategory.PHRASE_FADE:
				return _phrase_fade;
			case EnumCategory.PHRASE_SET:
				return _phrase_set;
			case EnumCategory.NOVELCLEAR:
				return _novelclear;
			case EnumCategory.YES_NO_DLG:
				return _yes_no_dlg;
			case EnumCategory.STOP_SKIP:
				return _stop_skip;
			case EnumCategory.OPTWND:
				return _optwnd;
			case EnumCategory.PAD_CTL:
				return _pad_ctl;
			case EnumCategory.SUBMENU_CTL:
				return _submenu_ctl;
			case EnumCategory.MOVIEPLAY:
				return _review_popup;

			default:
				return null;
		}
	}
	#region 完了シグナル送信
	public void OnComplete()
	{
		_signalComplete.CallOnNext(TAG);
	}
	/// <summary>
	/// SignalIDとChild名を含めて完了を送信.
	/// </summary>
	/// <param name="childName">Child name.</param>
	public void OnComplete(string childName)
	{
		// For example, a child name of "X" sends "Manager_Else : X", while the parameterless
		// overload sends "Manager_Else" alone.
		_signalComplete.CallOnNext(TAG + " : " + childName);
	}
	#endregion 完了シグナル送信
	#endregion Implement of IGenericManager.


	public void ShowLog(EnumLogKind kind, string text)
	{

	}


}
