// How the story advances: by taps, automatically, or skipping.
public enum Enum_Game_Type
{
	/// <summary>
	/// NONE is the tap-driven default, neither automatic nor skipping.
	/// </summary>
	NONE,
	AUTO,
	SKIP,
}
