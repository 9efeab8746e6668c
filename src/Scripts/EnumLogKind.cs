// The kind of a message given to ShowLog.
public enum EnumLogKind
{
	/// <summary>
	/// The OnPlay commands pass ERROR when a line lacks their fields.
	/// </summary>
	ERROR,
	WARNING,
	DEBUG,
}
