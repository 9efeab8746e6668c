using System;
using System.Collections.Generic;

// The character texts of one logic screen.
[Serializable]
public class Logic_Char_Text
{
	public string _id_logic = string.Empty;
	public List<text_info> _text_info = new List<text_info>();
}
