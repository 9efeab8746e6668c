using System;

// One friend-of-a-friend story of the extras ('/' breaks the comment's lines).
[Serializable]
public class FOAF
{
	public string _check_get_flag = string.Empty;
	public Data_Text _data_text = new Data_Text();
	public Data_Text _data_comment = new Data_Text();
}
