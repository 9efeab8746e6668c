using System;

// One keyword slot of a logic screen.
[Serializable]
public class Logic_Slot_Info
{
	public string _id_unique = string.Empty;
	public Data_Transform _position = new Data_Transform();
}
