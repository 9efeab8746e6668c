// The state of the BR (wait for a tap) command.
public enum Enum_STATE_BR
{
	/// <summary>
	/// NONE is zero, the default value of an unset field.
	/// </summary>
	NONE,
	NEED_CLICK,
	ALREADY_CLICK,
	CANT_CLICK,
}
