// The mode of the logic (inference) screen.
public enum Enum_Logic_Mode
{
	/// <summary>
	/// FREE_CURSOR is zero, the default value of an unset field.
	/// </summary>
	FREE_CURSOR,
	KEYWORD_SLOT_SELECT,
	COMMENT,
	KEYWORD_ALL,
}
