// The typing speed of the dialog text (option; the name is stored in PlayerPrefs).
public enum Enum_Typing_Speed
{
	/// <summary>
	/// Names are saved in PlayerPrefs, so renaming one loses a player's saved choice.
	/// </summary>
	SLOW,
	NORMAL,
	FAST,
	MAX,
}
