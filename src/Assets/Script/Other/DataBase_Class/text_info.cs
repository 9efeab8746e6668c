using System;

// The four lines of one character text.
[Serializable]
public class text_info
{
	public string _id_text = string.Empty;
	public Data_Text _data_text1 = new Data_Text();
	public Data_Text _data_text2 = new Data_Text();
	public Data_Text _data_text3 = new Data_Text();
	public Data_Text _data_text4 = new Data_Text();
}
