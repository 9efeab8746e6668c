using System;
using System.Collections.Generic;

// The character flags of one story (list position = the story kind number).
[Serializable]
public class Logic_Char_Info
{
	public List<Logic_Char_Flag> _flag = new List<Logic_Char_Flag>();
}
