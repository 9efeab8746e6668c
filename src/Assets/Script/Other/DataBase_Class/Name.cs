using System;

// A speaker's name.
[Serializable]
public class Name
{
	public string _id_name = string.Empty;
	public Data_Text _name_text = new Data_Text();
}
