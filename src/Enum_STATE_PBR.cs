// The state of the PBR (wait for a tap) command.
public enum Enum_STATE_PBR
{
	/// <summary>
	/// Has the same members as Enum_STATE_BR, but is a separate type used for PBR.
	/// </summary>
	NONE,
	NEED_CLICK,
	ALREADY_CLICK,
	CANT_CLICK,
}
