using System.Collections.Generic;
using System.Text;
using UnityEngine;

// The scenario flags, kept across scenes.
// _Dictionary_Flag_System: kept across play-throughs (saved in PlayerPrefs on every change).
// _Dictionary_Flag_Play: this play-through only (saved inside each save slot / backlog entry through Manager_Playerprefab._flag_play).
// A dictionary as one string: "key:value,key:value" (no '@', '#' or '%', the separators of the save records).
public class Manager_Flag : MonoSingleton<Manager_Flag>
{
	private const string PREFS_KEY_SYSTEM = "Flag_System";
	private const char SEPARATOR_ENTRY = ',';
	private const char SEPARATOR_VALUE = ':';

	private Dictionary<string, string> Dictionary_Flag_System = new Dictionary<string, string>();
	private Dictionary<string, string> Dictionary_Flag_Play = new Dictionary<string, string>();

	public Dictionary<string, string> _Dictionary_Flag_System
	{
		get { return Dictionary_Flag_System; }
	}
	public Dictionary<string, string> _Dictionary_Flag_Play
	{
		get { return Dictionary_Flag_Play; }
	}

	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		SetDictionary(Dictionary_Flag_System, PlayerPrefs.GetString(PREFS_KEY_SYSTEM));
	}

	//adds the flag, or overwrites its value
	public void AddDictionary(Dictionary<string, string> dictionary, string key, string value)
	{
		if (dictionary == null || key == null) {
			return;
		}
		dictionary[key] = value;
		SaveIfSystem(dictionary);
	}

	//the value of the flag; "false" for a flag never set
	public string GetDictionaryValue(Dictionary<string, string> dictionary, string key)
	{
		string value;
		if (dictionary != null && key != null && dictionary.TryGetValue(key, out value) && value != null) {
			return value;
		}
		return "false";
	}

	//forgets the flags of this play-through
	public void ClearPlay()
	{
		Dictionary_Flag_Play.Clear();
	}

	//adds the flags written by GetDictionaryString (overwriting those with the same key)
	public void SetDictionary(Dictionary<string, string> dictionary, string data)
	{
		if (dictionary == null || string.IsNullOrEmpty(data)) {
			return;
		}
		string[] entries = data.Split(SEPARATOR_ENTRY);
		for (int i = 0; i < entries.Length; i++) {
			int index = entries[i].LastIndexOf(SEPARATOR_VALUE);
			if (index <= 0) {
				continue;
			}
			dictionary[entries[i].Substring(0, index)] = entries[i].Substring(index + 1);
		}
		SaveIfSystem(dictionary);
	}

	//the flags as one string: "key:value,key:value"
	public string GetDictionaryString(Dictionary<string, string> dictionary)
	{
		if (dictionary == null) {
			return string.Empty;
		}
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, string> pair in dictionary) {
			if (sb.Length > 0) {
				sb.Append(SEPARATOR_ENTRY);
			}
			sb.Append(pair.Key).Append(SEPARATOR_VALUE).Append(pair.Value);
		}
		return sb.ToString();
	}

	private void SaveIfSystem(Dictionary<string, string> dictionary)
	{
		if (dictionary == Dictionary_Flag_System) {
			PlayerPrefs.SetString(PREFS_KEY_SYSTEM, GetDictionaryString(Dictionary_Flag_System));
		}
	}
}
