using System;

// One choice of a select (SI).
[Serializable]
public class Selectinfo_Data
{
	public string _id_unique = string.Empty;
	public Data_Text _Selectinfo_text = new Data_Text();
	public string _courage_need = string.Empty;
	public string _courage_get = string.Empty;
	public string _return_flag = string.Empty;
}
