using System;

// The save title of one scene.
[Serializable]
public class Save_Text_List
{
	public string _id = string.Empty;
	public Data_Text _text = new Data_Text();
}
