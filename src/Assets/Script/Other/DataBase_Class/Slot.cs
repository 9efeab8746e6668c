using System;
using System.Collections.Generic;

// The keywords of the slots of one logic screen.
[Serializable]
public class Slot
{
	public string _logic_id = string.Empty;
	public List<Slot_id> _slot_id = new List<Slot_id>();
}
