// A command manager: Manager_Story hands it each line of its categories.
public interface IGenericManager
{
	void OnPlay(Actions action);
	IChildGenericManager GetTargetScript(EnumCategory category);
	void OnComplete();
	/// <summary>
	/// The commands shown pass their TAG as childName.
	/// </summary>
	void OnComplete(string childName);
	void ShowLog(EnumLogKind kind, string text);
}
