using System;

// A text of the database, in English.
[Serializable]
public class Data_Text
{
	public string _text_eng = string.Empty;
}
