// What the save/load screen does with a slot.
public enum Enum_SaveLoad
{
	/// <summary>
	/// LOAD is zero, so it is the default of an unset field.
	/// </summary>
	LOAD,
	SAVE,
}
