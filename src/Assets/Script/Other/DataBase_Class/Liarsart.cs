using System;
using System.Collections.Generic;

// The choices of one Liar's Art (element 0 is the timeout default).
[Serializable]
public class Liarsart
{
	public string _id_liarsart = string.Empty;
	public List<Liarsart_Data> _liarsart_data = new List<Liarsart_Data>();
}
