// Attribute names of a scenario line, used as .ToString().ToLower() (the names are the attribute keys).
public enum EnumContent
{
	NO,
	SLOT,
	COLOR,
	FRAME,
	STATE,
	X,
	Y,
	Z,
	W,
	H,
	SEQNO,
}
