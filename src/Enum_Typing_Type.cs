// Whether the dialog text is being typed out.
public enum Enum_Typing_Type
{
	/// <summary>
	/// NONE is zero, the default value before any typing.
	/// </summary>
	NONE,
	TYPING,
	TYPEND,
}
