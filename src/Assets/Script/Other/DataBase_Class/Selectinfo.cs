using System;
using System.Collections.Generic;

// The choices of one select (SI).
[Serializable]
public class Selectinfo
{
	public string _id_Selectinfo = string.Empty;
	public List<Selectinfo_Data> _Selectinfo_data = new List<Selectinfo_Data>();
}
