/*
 * Wraps one scenario line so that managers read each attribute through an upper-case property,
 * which turns an empty string into null so that a blank attribute and a missing one look the same.
 * Instances come only from Factory, which refuses a null element. The wrapped element is held by
 * reference, so later changes to its fields show through the properties. ToString lists the names
 * of the attributes that are present, in a fixed order.
 */
using System;
using System.Text;

// The command handed to the managers: one ActionElement with its attributes as strings.
// An attribute that is null or "" is absent: its property gives null and ToString() leaves it out.
public class Actions
{
	/// <summary>
	/// Never null, because the private constructor is reached only through Factory, which checks
	/// for it.
	/// </summary>
	private ActionElement element;

	private Actions(ActionElement element)
	{
		this.element = element;
	}

	/// <summary>
	/// A null element throws ArgumentNullException, so every property below can read element
	/// without a null check.
	/// </summary>
	public static Actions Factory(ActionElement element)
	{
		if (element == null) {
			throw new ArgumentNullException("element");
		}
		return new Actions(element);
	}

	/// <summary>
	/// Returns the wrapped element itself rather than a copy, so fields written through it change
	/// what the properties return.
	/// </summary>
	public ActionElement getelement()
	{
		return element;
	}

	/// <summary>
	/// The category is an enum and passes through unchanged; only the string attributes go through
	/// Value.
	/// </summary>
	public EnumCategory CATEGORY { get { return element.category; } }

	/// <summary>
	/// Each string property maps through Value: for example no="bg001" gives "bg001", while no=""
	/// gives null, the same as a line without a no attribute.
	/// </summary>
	public string NO { get { return Value(element.no); } }
	public string FRAME { get { return Value(element.frame); } }
	public string SLOT { get { return Value(element.slot); } }
	public string ON { get { return Value(element.on); } }
	public string OFF { get { return Value(element.off); } }
	public string COLOR { get { return Value(element.color); } }
	public string STATE { get { return Value(element.state); } }
	public string VOL { get { return Value(element.vol); } }
	public string TYPE { get { return Value(element.type); } }
	public string BWF { get { return Value(element.bwf); } }
	public string VAL { get { return Value(element.val); } }
	public string TEXT_ENG { get { return Value(element.text_eng); } }
	public string SEQNO { get { return Value(element.seqno); } }
	public string SD { get { return Value(element.sd); } }
	public string RANGE { get { return Value(element.range); } }
	public string PARAM1 { get { return Value(element.param1); } }
	public string PARAM2 { get { return Value(element.param2); } }
	public string PARAM3 { get { return Value(element.param3); } }
	public string PARAM4 { get { return Value(element.param4); } }
	public string LSLOT { get { return Value(element.lslot); } }
	public string PSLOT { get { return Value(element.pslot); } }
	public string CH { get { return Value(element.ch); } }
	public string CENTER_MOVE { get { return Value(element.center_move); } }
	public string ZOOM { get { return Value(element.zoom); } }
	public string WAIGHT { get { return Value(element.waight); } }
	public string TOP { get { return Value(element.top); } }
	public string MODE { get { return Value(element.mode); } }
	public string LEVEL { get { return Value(element.level); } }
	public string ENABLE { get { return Value(element.enable); } }
	public string X { get { return Value(element.x); } }
	public string Y { get { return Value(element.y); } }
	public string Z { get { return Value(element.z); } }
	public string W { get { return Value(element.w); } }
	public string H { get { return Value(element.h); } }

	// The lower-case names of the attributes present, separated by spaces (e.g. "no frame slot").
	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		// The order of these calls fixes the order of the names in the result; for example, a line
		// with slot="0" and no="bg001" gives "no slot" whatever order the XML used.
		Append(sb, "no", NO);
		Append(sb, "frame", FRAME);
		Append(sb, "slot", SLOT);
		Append(sb, "on", ON);
		Append(sb, "off", OFF);
		Append(sb, "color", COLOR);
		Append(sb, "state", STATE);
		Append(sb, "vol", VOL);
		Append(sb, "type", TYPE);
		Append(sb, "bwf", BWF);
		Append(sb, "val", VAL);
		Append(sb, "text_eng", TEXT_ENG);
		Append(sb, "seqno", SEQNO);
		Append(sb, "sd", SD);
		Append(sb, "range", RANGE);
		Append(sb, "param1", PARAM1);
		Append(sb, "param2", PARAM2);
		Append(sb, "param3", PARAM3);
		Append(sb, "param4", PARAM4);
		Append(sb, "lslot", LSLOT);
		Append(sb, "pslot", PSLOT);
		Append(sb, "ch", CH);
		Append(sb, "center_move", CENTER_MOVE);
		Append(sb, "zoom", ZOOM);
		Append(sb, "waight", WAIGHT);
		Append(sb, "top", TOP);
		Append(sb, "mode", MODE);
		Append(sb, "level", LEVEL);
		Append(sb, "enable", ENABLE);
		Append(sb, "x", X);
		Append(sb, "y", Y);
		Append(sb, "z", Z);
		Append(sb, "w", W);
		Append(sb, "h", H);
		return sb.ToString();
	}

	/// <summary>
	/// Only null and "" count as absent; a whitespace-only value such as " " is kept and counts as
	/// present.
	/// </summary>
	private static string Value(string value)
	{
		return string.IsNullOrEmpty(value) ? null : value;
	}

	/// <summary>
	/// Writes only the key, never its value. A space goes before every key except the first, so the
	/// result has no leading or trailing space and is "" when no attribute is present.
	/// </summary>
	private static void Append(StringBuilder sb, string key, string value)
	{
		if (value == null) {
			return;
		}
		if (sb.Length > 0) {
			sb.Append(' ');
		}
		sb.Append(key);
	}
}
