using System;

// A position, as integer texts.
[Serializable]
public class Data_Transform
{
	public string _pos_x = string.Empty;
	public string _pos_y = string.Empty;
	public string _pos_z = string.Empty;
}
