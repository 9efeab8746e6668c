// The state of the FWAIT (timed wait) command.
public enum Enum_STATE_FWAIT
{
	NONE,
	NEED_CLICK,
	ALREADY_CLICK,
	CANT_CLICK,
	/// <summary>
	/// SKIP_CLICK exists only here; BR and PBR have no such state.
	/// </summary>
	SKIP_CLICK,
}
