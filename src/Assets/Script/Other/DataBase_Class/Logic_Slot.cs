using System;
using System.Collections.Generic;

// The keyword slots of one logic screen.
[Serializable]
public class Logic_Slot
{
	public string _id_logic = string.Empty;
	public List<Logic_Slot_Info> _logic_slot_info = new List<Logic_Slot_Info>();
}
