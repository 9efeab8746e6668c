using System;

// The name of one ending.
[Serializable]
public class EndingList
{
	public string _id = string.Empty;
	public Data_Text _name_text = new Data_Text();
}
