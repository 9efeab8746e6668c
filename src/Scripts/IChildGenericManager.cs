// One command of a manager (BG_START, FLAG, DIALOG, ...).
public interface IChildGenericManager
{
	void OnPlay(Actions action);
	/// <summary>
	/// Each command shown calls its manager's OnComplete with its TAG from here.
	/// </summary>
	void CallComplete();
	void ShowLog(EnumLogKind kind, string text);
	bool IsContain(Actions _actions, string[] _string);
}
