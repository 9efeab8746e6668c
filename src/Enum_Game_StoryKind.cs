// The story of the build (Manager_ControllStroy._kind).
public enum Enum_Game_StoryKind
{
	/// <summary>
	/// Member names become path folders through Get_Kind. Renaming one changes the resource path.
	/// </summary>
	BLIND,
	GHOST,
	PANDEMIC,
	PARASITE,
	DOLL,
	CLUB,
}
