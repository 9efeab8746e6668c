using System;
using System.Collections.Generic;

// The flags of one logic character: _check_flag[0], then pairs (play flag, the touch info used once that flag is set).
[Serializable]
public class Logic_Char_Flag
{
	public string _id = string.Empty;
	public List<string> _check_flag = new List<string>();
}
