/*
 * Holds the player's option settings as a singleton that survives scene loads, clamps them through
 * properties, and mirrors them into PlayerPrefs. Awake either seeds defaults on first run or reads
 * the saved values, then calls SetOptionValue on both branches, so the clamps also apply to loaded
 * data and everything is written back. It also starts and ends analytics sessions, counts minutes
 * of play on a repeating timer and reports a play-time bucket on quit. PlsyButtonSE spawns
 * one-shot sound-effect objects at the stored SE volume.
 */
using UnityEngine;

public class Manager_CommonData : MonoSingleton<Manager_CommonData>
{
    [SerializeField]
    EnumLanguage language;
 
    [SerializeField]
    float volume_bgm;//bgm볼륨 0~10
    [SerializeField]
    float volume_se;//se볼륨 0~10
    [SerializeField]
    Enum_Typing_Speed typing_speed;//타이핑 속도
    [SerializeField]
    bool isCanSkip;
    [SerializeField]
    int delay_Auto;//auto딜레이(1~5);

    public EnumLanguage _language
    {
        get
        {
            return language;
        }
        set
        {
            language = value;
        }
    }
    /// <summary>
    /// Out-of-range values are clamped, not rejected: 12 becomes 10 and -3 becomes 0.
    /// </summary>
    public float _volume_bgm {
		get{ return volume_bgm;}
		set{ 
			if (value > 10) {
				volume_bgm = 10;
			} else if (value < 0) {
				volume_bgm = 0;
			} else {
				volume_bgm = value;
			}
		}
	}
	/// <summary>
	/// Same 0..10 clamp as BGM; PlsyButtonSE multiplies this by 0.1 to get an AudioSource volume of
	/// 0..1.
	/// </summary>
	public float _volume_se {
		get{ return volume_se;}
		set{ 
			if (value > 10) {
				volume_se = 10;
			} else if (value < 0) {
				volume_se = 0;
			} else {
				volume_se = value;
			}
		}
	}
	public Enum_Typing_Speed _typing_speed {
		get{ return typing_speed;}
		set{ typing_speed = value;}
	}
	public bool _isCanSkip {
		get{ return isCanSkip;}
		set{ isCanSkip = value;}
	}
	/// <summary>
	/// Clamped to 1..5, so a stored 0 (GetInt's default for a missing key) reads back as 1.
	/// </summary>
	public int _delay_Auto {
		get{ return delay_Auto; }
		set {
			if (value > 5) {
				delay_Auto = 5;
			} else if (value < 1) {
				delay_Auto = 1;
			} else {
				delay_Auto = value;
			}
		}
	}
	void Awake () {
		DontDestroyOnLoad (this.gameObject);
		Application.targetFrameRate = 60;
		// On first run the defaults are set on the fields, then every saved key is wiped, and only
		// then is the marker written, so the marker is the one key left before SetOptionValue
		// runs.
		if (PlayerPrefs.GetString ("Played") != "True") {
			ResetOptionData ();
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetString ("Played", "True");
		} else {
			GetOptionValue ();
		}
		// Re-applies the clamping setters and writes all five options to PlayerPrefs.
		SetOptionValue (_volume_bgm, _volume_se, _typing_speed, _isCanSkip, _delay_Auto);

        IgaworksUnityAOS.IgaworksUnityPluginAOS.InitPlugin();
        // Change_min first fires after 60 seconds and then every 60 seconds, so play_min counts
        // whole minutes since Awake.
        InvokeRepeating("Change_min", 60f, 60f);

        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.setDeferredLinkListener();
        IgaworksUnityAOS.IgaworksUnityPluginAOS.OnReceiveDeferredLink = mOnReceiveDeferredLink;
        Debug.Log("Current Unity version is UNITY_5_3_OR_NEWER");
    }
    void mOnReceiveDeferredLink(string deeplink)
    {
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("deeplink: {0}", deeplink);
    }
    void Change_min()
    {
        play_min++;
    }
    /// <summary>
    /// Minute counter, read only at quit to choose a retention bucket.
    /// </summary>
    int play_min=0;
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // app가 백그라운드로 진입했을때
            Debug.Log("go to Background");
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
        }
        else
        {
            // app가 foreground로 진입했을때
            Debug.Log("go to Foreground");
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
        }
    }
    void OnApplicationQuit()
    {
        
        CancelInvoke("Change_min");
        // The buckets are half-open: 14 minutes reports Play_15_Min_Below, 15 reports
        // Play_30_Min_Below, 59 reports Play_60_Min_Below, and 60 or more reports
        // Play_60_Min_Over.
        if (play_min < 15)
        {
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("Play_15_Min_Below");
        }
        else if (play_min < 30)
        {
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("Play_30_Min_Below");
        }
        else if (play_min < 60)
        {
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("Play_60_Min_Below");
        }
        else
        {
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("Play_60_Min_Over");
        }
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
    }
    public void ResetOptionData()
    {
        _volume_bgm = 7;
        _volume_se = 7;
        _typing_speed = Enum_Typing_Speed.NORMAL;
        _isCanSkip = false;
        _delay_Auto = 2;
    }
    /// <summary>
    /// Assigns through the properties first, so the clamped values are what gets saved: _bgm 15
    /// stores 10.
    /// </summary>
    public void SetOptionValue(float _bgm, float _se, Enum_Typing_Speed _speed, bool skip, int _delay)
    {
        _volume_bgm = _bgm;
        _volume_se = _se;
        _typing_speed = _speed;
        _isCanSkip = skip;
        _delay_Auto = _delay;
        PlayerPrefs.SetFloat("_volume_bgm", _volume_bgm);
        PlayerPrefs.SetFloat("_volume_se", _volume_se);
        // The enum and the bool are stored as their ToString text, which GetOptionValue compares
        // against to rebuild them.
        PlayerPrefs.SetString("_typing_speed", _typing_speed.ToString());
        PlayerPrefs.SetString("_isCanSkip", _isCanSkip.ToString());
        PlayerPrefs.SetInt("_delay_Auto", _delay_Auto);
    }
    public void GetOptionValue()
    {
        _volume_bgm = PlayerPrefs.GetFloat("_volume_bgm");
        _volume_se = PlayerPrefs.GetFloat("_volume_se");
        // If the stored text matches none of the four speeds, _typing_speed keeps its current
        // value.
        if (PlayerPrefs.GetString("_typing_speed") == Enum_Typing_Speed.SLOW.ToString())
        {
            _typing_speed = Enum_Typing_Speed.SLOW;
        }
        else if (PlayerPrefs.GetString("_typing_speed") == Enum_Typing_Speed.NORMAL.ToString())
        {
            _typing_speed = Enum_Typing_Speed.NORMAL;
        }
        else if (PlayerPrefs.GetString("_typing_speed") == Enum_Typing_Speed.FAST.ToString())
        {
            _typing_speed = Enum_Typing_Speed.FAST;
        }
        else if (PlayerPrefs.GetString("_typing_speed") == Enum_Typing_Speed.MAX.ToString())
        {
            _typing_speed = Enum_Typing_Speed.MAX;
        }
        // Only text equal to false.ToString() gives false; any other stored text gives true.
        if (PlayerPrefs.GetString("_isCanSkip") == false.ToString())
        {
            _isCanSkip = false;
        }
        else
        {
            _isCanSkip = true;
        }
        _delay_Auto = PlayerPrefs.GetInt("_delay_Auto");
    }
    /// <summary>
    /// Returns a fixed folder name for building Resources paths; the language field is not read.
    /// </summary>
    public string Get_Language()
    {
        return "03_ENG";
    }
    /// <summary>
    /// Loads the named prefab from the SE folder, clones it, plays its AudioSource at _volume_se *
    /// 0.1 (7 gives 0.7), and schedules the clone's destruction after the clip's length. The prefab
    /// must carry an AudioSource with a clip.
    /// </summary>
    public GameObject PlsyButtonSE(string name)
    {
        string path = "01_Prefabs/11_SOUND/02_SE/" + name;
        GameObject temp_go = Resources.Load(path, typeof(GameObject)) as GameObject;
        temp_go = Instantiate(temp_go);

        AudioSource audio = temp_go.GetComponent<AudioSource>();
        audio.volume = _volume_se * 0.1f;
        audio.Play();
        Destroy(temp_go, audio.clip.length);

        return temp_go;

    }
}
