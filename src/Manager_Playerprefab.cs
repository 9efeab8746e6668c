using UnityEngine;

// The player's records, kept in PlayerPrefs.
// _flag_scene, _flag_background, _flag_endgind: each set adds one id to its record, "id,id,id" (readers test .Contains(id)).
// _flag_Rank: the best rank reached, "S".."D" ("" before the first ending).
// _flag_play: the flags of this play-through as one string (see Manager_Flag).
public class Manager_Playerprefab : MonoSingleton<Manager_Playerprefab>
{
	private const string PREFS_KEY_SCENE = "Flag_Scene";
	private const string PREFS_KEY_BACKGROUND = "Flag_Background";
	private const string PREFS_KEY_ENDING = "Flag_Ending";
	private const string PREFS_KEY_RANK = "Flag_Rank";
	private const char SEPARATOR = ',';
	private const string RANKS = "SABCD";

	//the scenes seen (DEMO's NO)
	public string _flag_scene
	{
		get { return PlayerPrefs.GetString(PREFS_KEY_SCENE); }
		set { AddRecord(PREFS_KEY_SCENE, value); }
	}
	//the backgrounds seen (BG_START's NO)
	public string _flag_background
	{
		get { return PlayerPrefs.GetString(PREFS_KEY_BACKGROUND); }
		set { AddRecord(PREFS_KEY_BACKGROUND, value); }
	}
	//the endings reached ("End_<n>")
	public string _flag_endgind
	{
		get { return PlayerPrefs.GetString(PREFS_KEY_ENDING); }
		set { AddRecord(PREFS_KEY_ENDING, value); }
	}
	//the best rank reached: NOVELCLEAR sets "D" for every plain ending, and only a better rank replaces the stored one
	public string _flag_Rank
	{
		get { return PlayerPrefs.GetString(PREFS_KEY_RANK); }
		set {
			string rank = PlayerPrefs.GetString(PREFS_KEY_RANK);
			// A lower index in "SABCD" is a better rank. With "B" stored, "A" replaces it and "C"
			// does not. When nothing is stored yet, the first value is always kept.
			if (rank == string.Empty || RANKS.IndexOf(value) < RANKS.IndexOf(rank)) {
				PlayerPrefs.SetString(PREFS_KEY_RANK, value);
			}
		}
	}
	public string _flag_play
	{
		get
		{
			Manager_Flag manager_flag = MonoSingleton<Manager_Flag>.instance;
			return manager_flag.GetDictionaryString(manager_flag._Dictionary_Flag_Play);
		}
	}

	void Awake()
	{
		// Kept across scene loads.
		DontDestroyOnLoad(this.gameObject);
	}

	//adds the id to the record unless it is there already
	private void AddRecord(string key, string id)
	{
		// Null or empty ids are ignored, so the record never gets an empty element.
		if (string.IsNullOrEmpty(id)) {
			return;
		}
		string record = PlayerPrefs.GetString(key);
		if (record != string.Empty) {
			// Ids are matched as whole elements, so "1" does not match "11" here.
			string[] ids = record.Split(SEPARATOR);
			for (int i = 0; i < ids.Length; i++) {
				if (ids[i] == id) {
					return;
				}
			}
			record += SEPARATOR;
		}
		PlayerPrefs.SetString(key, record + id);
	}
}
