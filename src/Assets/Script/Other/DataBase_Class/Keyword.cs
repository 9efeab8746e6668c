/*
 * Serializable record pairing a keyword id with its English label.
 */
using System;

// A keyword's label.
[Serializable]
public class Keyword
{
	public string _id_keyword = string.Empty;
	public Data_Text _keyword_text = new Data_Text();
}
