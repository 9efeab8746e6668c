using System;
using UnityEngine;

// Where a game starts or is replayed to: the story, its line, the player's name, the logic screen and the 16 PARAM values.
[Serializable]
public class SaveLoadData
{
	// the length of PARAM.param_point
	private const int PAREM_COUNT = 16;

	/// <summary>
	/// Unity's serializer saves these private fields through SerializeField and matches them by
	/// name, so renaming one drops values saved under the old name.
	/// </summary>
	[SerializeField]
	string XML_Name = string.Empty;
	[SerializeField]
	string XML_Index = string.Empty;
	[SerializeField]
	string Player_Name_First = string.Empty;
	[SerializeField]
	string Player_Name_Family = string.Empty;
	[SerializeField]
	string logic_data = string.Empty;
	[SerializeField]
	int[] Parem = new int[PAREM_COUNT];

	public string _XML_Name
	{
		get { return XML_Name; }
		set { XML_Name = value; }
	}
	public string _XML_Index
	{
		get { return XML_Index; }
		set { XML_Index = value; }
	}
	public string _Player_Name_First
	{
		get { return Player_Name_First; }
		set { Player_Name_First = value; }
	}
	public string _Player_Name_Family
	{
		get { return Player_Name_Family; }
		set { Player_Name_Family = value; }
	}
	public string _logic_data
	{
		get { return logic_data; }
		set { logic_data = value; }
	}
	public int[] _Parem
	{
		get { return Parem; }
		// The setter stores the given array itself, at any length, so the 16-value length holds
		// only as long as callers keep it.
		set { Parem = value; }
	}
}
