/*
 * Holds one choice's English text with its courage, flag, title and index values, each stored as a
 * string.
 */
using System;

// One choice of a Liar's Art.
[Serializable]
public class Liarsart_Data
{
	public Data_Text _liarsart_text = new Data_Text();
	public string _courage_get = string.Empty;
	public string _return_flag = string.Empty;
	public string _id_title = string.Empty;
	public string _index = string.Empty;
	public string _courage_need = string.Empty;
}
