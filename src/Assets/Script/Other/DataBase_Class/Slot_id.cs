using System;
using System.Collections.Generic;

// The keywords of one slot.
[Serializable]
public class Slot_id
{
	public string _slot_id = string.Empty;
	public List<Slot_info> _slot_info = new List<Slot_info>();
}
