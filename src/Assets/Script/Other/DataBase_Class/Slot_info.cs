using System;

// One keyword of a slot (_flag "0" = always listed, else a play flag that must be "true").
[Serializable]
public class Slot_info
{
	public string _flag = string.Empty;
	public Data_Text _text_slot = new Data_Text();
	public Data_Text _text_comment = new Data_Text();
}
