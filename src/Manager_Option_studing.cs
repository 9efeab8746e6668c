/*
 * Holds the settings of an options panel: BGM and SE volume, typing speed, skip permission and
 * auto delay. The properties keep each value in its range. On Start it loads saved values from
 * PlayerPrefs, attaches tk2dButton components to the children of "Button", "Button_bot" and the
 * Yes/No "Line" group, then redraws every value display. Each press is routed by the pressed
 * object's name: value buttons change a property and call the matching Change_ method to redraw,
 * "Ok" passes the values to Manager_CommonData.SetOptionValue and applies the volumes to audio
 * sources, and "Back" leaves without that call. "Reset" opens a Yes/No popup whose "Yes" restores
 * the defaults.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 타이틀 씬의 옵션
/// </summary>
public class Manager_Option : MonoBehaviour
{
    [SerializeField]
    private float volume_bgm;   //bgm 볼륨
    [SerializeField]
    private bool isForStart;   //게임시작시 보여줄 옵션인지
    [SerializeField]
    private float volume_se;    //se 볼륨
    [SerializeField]
    private Enum_Typing_Speed typing_speed; //타이핑 속도
    [SerializeField]
    private bool isCanSkip; //스킵이 가능한지
    [SerializeField]
    private int delay_Auto; //오토 딜레이

    /// <summary>
    /// The setter clamps to 0..10, so 12 is stored as 10 and -1 as 0; Change_bgm draws this value
    /// on ten bar segments.
    /// </summary>
    public float _volume_bgm
    {
        get
        {
            return volume_bgm;
        }

        set
        {
            if (value > 10)
            {
                volume_bgm = 10;
            }
            else if (value < 0)
            {
                volume_bgm = 0;
            }
            else
            {
                volume_bgm = value;
            }
        }
    }

    /// <summary>
    /// The only way to set isForStart from outside; there is no getter.
    /// </summary>
    public bool _isFOrSTart
    {
        set
        {
            isForStart = value;
        }
    }

    /// <summary>
    /// Same 0..10 clamp as the BGM volume, drawn by Change_se.
    /// </summary>
    public float _volume_se
    {
        get
        {
            return volume_se;
        }

        set
        {
            if (value > 10)
            {
                volume_se = 10;
            }
            else if (value < 0)
            {
                volume_se = 0;
            }
            else
            {
                volume_se = value;
            }
        }
    }

    public Enum_Typing_Speed _typing_speed
    {
        get
        {
            return typing_speed;
        }

        set
        {
            typing_speed = value;
        }
    }

    public bool _isCanSkip
    {
        get
        {
            return isCanSkip;
        }

        set
        {
            isCanSkip = value;
        }
    }

    /// <summary>
    /// The setter clamps to 1..5: pressing AUTO_UP at 5 tries 6 and stores 5, and a stored 0
    /// becomes 1.
    /// </summary>
    public int _delay_Auto
    {
        get
        {
            return delay_Auto;
        }

        set
        {
            if (value > 5)
            {
                delay_Auto = 5;
            }
            else if (value < 1)
            {
                delay_Auto = 1;
            }
            else
            {
                delay_Auto = value;
            }
        }
    }

    /// <summary>
    /// Loads the saved values before the Change_ calls at the end, so the first redraw shows the
    /// loaded values rather than the serialized ones.
    /// </summary>
    private void Start()
    {
        GetOptionValue();

        // Every child of "Button" becomes a button whose sprite can swap when pressed; the child's
        // object name selects its action in Temp_button_ButtonPressedEvent.
        for (int i = 0; i < transform.Find("Button").childCount; i++)
        {
            Make_Button_sprite(transform.Find("Button").GetChild(i).gameObject);
        }

        GameObject temp = transform.Find("Button_bot").gameObject;
        for (int i = 0; i < temp.transform.childCount; i++)
        {
            Make_Button_sprite(temp.transform.GetChild(i).gameObject);
        }

        //yes no
        temp = transform.Find("YesNo_Parent").Find("Line").gameObject;
        // The Yes/No children use Make_Button, which has no sprite swap and routes to
        // Temp_button_ButtonPressedEvent1.
        for (int i = 0; i < temp.transform.childCount; i++)
        {
            Make_Button(temp.transform.GetChild(i).gameObject);
        }

        Change_bgm();
        Change_se();
        Change_Speed();
        Change_canSkip();
        Change_autodelay();
    }

    /// <summary>
    /// 기본 버튼 만들기
    /// </summary>
    /// <param name="temp_go"></param>
    private void Make_Button(GameObject temp_go)
    {
        // Scale 1 with zero scale and wait times leaves the button at its normal size and fires
        // the handler without a timed delay.
        tk2dButton temp = temp_go.AddComponent<tk2dButton>();
        temp.targetScale = 1;
        temp.scaleTime = 0;
        temp.pressedWaitTime = 0;
        temp.ButtonPressedEvent += Temp_button_ButtonPressedEvent1;
    }

    /// <summary>
    /// Handles only the reset confirmation popup. "Yes" resets and redraws every value; "No" just
    /// hides the popup. Neither writes to PlayerPrefs or Manager_CommonData; that happens only on
    /// Ok.
    /// </summary>
    private void Temp_button_ButtonPressedEvent1(tk2dButton source)
    {
        Manager_CommonData cd = Manager_CommonData.instance;
        switch (source.name)
        {
            case "Yes":
                cd.PlsyButtonSE("se00002");
                ResetOptionData();
                Change_bgm();
                Change_se();
                Change_Speed();
                Change_canSkip();
                Change_autodelay();
                transform.Find("YesNo_Parent").gameObject.SetActive(false);
                break;

            case "No":
                cd.PlsyButtonSE("se00002");
                transform.Find("YesNo_Parent").gameObject.SetActive(false);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 옵션값 리셋
    /// </summary>
    public void ResetOptionData()
    {
        // Writes through the properties, so the clamps apply. Only this component changes until Ok
        // passes the values on.
        _volume_bgm = 7;
        _volume_se = 7;
        _typing_speed = Enum_Typing_Speed.NORMAL;
        _isCanSkip = false;
        _delay_Auto = 2;
    }

    /// <summary>
    /// 캐시로 부터 옵션값(bgm,se볼륨,타입,auto,skip)
    /// </summary>
    public void GetOptionValue()
    {
        // PlayerPrefs.GetFloat returns 0 for a missing key, so without saved values both volumes
        // start at 0.
        _volume_bgm = PlayerPrefs.GetFloat("_volume_bgm");
        _volume_se = PlayerPrefs.GetFloat("_volume_se");

        // Typing speed is stored as the enum's name. If the stored text matches none of the four
        // names, typing_speed keeps whatever value it already had.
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

        // Skip is stored as a bool's text. Only the exact text of false.ToString() turns skip off;
        // any other stored text turns it on.
        if (PlayerPrefs.GetString("_isCanSkip") == false.ToString())
        {
            _isCanSkip = false;
        }
        else
        {
            _isCanSkip = true;
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, which the setter raises to 1.
        _delay_Auto = PlayerPrefs.GetInt("_delay_Auto");
    }

    /// <summary>
    /// sprite로 버튼, 눌릴시 texture바꿔주는 이벤트
    /// </summary>
    /// <param name="temp_go"></param>
    private void Make_Button_sprite(GameObject temp_go)
    {
        // Needs a tk2dSprite on the object, because its current sprite name is the base for all
        // three button states.
        tk2dButton temp = temp_go.AddComponent<tk2dButton>();
        tk2dSprite tk = temp_go.GetComponent<tk2dSprite>();
        string basename = tk.CurrentSprite.name;
        // A name with "_00" gets a pressed sprite with that part changed to "_01", so "btn_00"
        // shows "btn_01" while pressed. Any other name shows the same sprite in every state.
        if (basename.Contains("_00"))
        {
            temp.buttonDownSprite = basename;
            temp.buttonUpSprite = basename;
            temp.buttonPressedSprite = basename.Replace("_00", "_01");
        }
        else
        {
            temp.buttonDownSprite = basename;
            temp.buttonUpSprite = basename;
            temp.buttonPressedSprite = basename;
        }

        temp.targetScale = 1;
        temp.scaleTime = 0;
        temp.pressedWaitTime = 0;
        temp.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
    }

    /// <summary>
    /// 해당하는 버튼 이름별로 적절한 함수를 실행
    /// </summary>
    /// <param name="source"></param>
    private void Temp_button_ButtonPressedEvent(tk2dButton source)
    {
        // Every action plays "se00002" except Back, which plays "se00004".
        Manager_CommonData cd = Manager_CommonData.instance;
        switch (source.name)
        {
            case "BGM_UP":
                cd.PlsyButtonSE("se00002");
                // Going through the property keeps the step inside 0..10, so UP at 10 stays at 10.
                _volume_bgm += 1;
                Change_bgm();
                break;

            case "BGM_DOWN":
                cd.PlsyButtonSE("se00002");
                _volume_bgm -= 1;
                Change_bgm();
                break;

            case "SE_UP":
                cd.PlsyButtonSE("se00002");
                _volume_se += 1;
                Change_se();
                break;

            case "SE_DOWN":
                cd.PlsyButtonSE("se00002");
                _volume_se -= 1;
                Change_se();
                break;

            case "SPEED_SLOW":
                cd.PlsyButtonSE("se00002");
                _typing_speed = Enum_Typing_Speed.SLOW;
                Change_Speed();
                break;

            case "SPEED_NORMAL":
                cd.PlsyButtonSE("se00002");
                _typing_speed = Enum_Typing_Speed.NORMAL;
                Change_Speed();
                break;

            case "SPEED_FAST":
                cd.PlsyButtonSE("se00002");
                _typing_speed = Enum_Typing_Speed.FAST;
                Change_Speed();
                break;

            case "SPEED_MAX":
                cd.PlsyButtonSE("se00002");
                _typing_speed = Enum_Typing_Speed.MAX;
                Change_Speed();
                break;

            case "SKIP_ON":
                cd.PlsyButtonSE("se00002");
                _isCanSkip = true;
                Change_canSkip();
                break;

            case "SKIP_FALSE":
                cd.PlsyButtonSE("se00002");
                _isCanSkip = false;
                Change_canSkip();
                break;

            case "AUTO_UP":
                cd.PlsyButtonSE("se00002");
                _delay_Auto++;
                Change_autodelay();
                break;

            case "AUTO_DOWN":
                cd.PlsyButtonSE("se00002");
                _delay_Auto--;
                Change_autodelay();
                break;

            case "VIEW":
                cd.PlsyButtonSE("se00002");
                Show_Tuto();
                break;

            // Leaves without calling SetOptionValue. In the lobby it either starts the game or
            // fades the lobby back in, re-enables its buttons and destroys this panel after 0.5 s.
            // In any other scene it fades through Manager_UI and destroys the panel after 0.17 s.
            case "Back":
                cd.PlsyButtonSE("se00004");
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "01_Lobby")
                {
                    if (isForStart)
                    {
                        Manager_Lobby.instance.StartGame();
                    }
                    else
                    {
                        Manager_Lobby.instance.Fade_IN();
                        Manager_Lobby.instance.Change_ButtonState(true);
                        Destroy(this.gameObject, 0.5f);
                    }
                }
                else
                {
                    Manager_UI.instance.Show_Fade();
                    Destroy(this.gameObject, 0.17f);
                }
                break;

            case "Ok":
                cd.PlsyButtonSE("se00002");
                // The values are handed to Manager_CommonData first; the volume updates below read
                // them back from Manager_CommonData.instance.
                cd.SetOptionValue(_volume_bgm, _volume_se, _typing_speed, _isCanSkip, _delay_Auto);
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "01_Lobby")
                {
                    if (isForStart)
                    {
                        Manager_Lobby.instance.StartGame();
                    }
                    else
                    {
                        Manager_Lobby.instance.Fade_IN();
                        Manager_Lobby.instance.Change_ButtonState(true);
                        Destroy(this.gameObject, 0.5f);

                        // Needs an active object named "Manager_Lobby" with an AudioSource. The
                        // volume is scaled by 0.1, so a BGM value of 7 becomes 0.7.
                        GameObject manager = GameObject.Find("Manager_Lobby");
                        manager.gameObject.GetComponent<AudioSource>().volume = Manager_CommonData.instance._volume_bgm * 0.1f;
                    }
                }
                else
                {
                    Manager_UI.instance.Show_Fade();
                    Destroy(this.gameObject, 0.17f);
                    // Called after SetOptionValue, so the game scene's skip button is updated from
                    // the newly stored values.
                    Manager_UI.instance.Change_SkipButton();

                    // Every child of Manager/Bgm that has an AudioSource gets the BGM volume ×
                    // 0.1, and every such child of Manager/Se gets the SE volume × 0.1. Children
                    // without an AudioSource are skipped.
                    for (int i = 0; i < GameObject.Find("Manager").transform.Find("Bgm").childCount; i++)
                    {
                        if (GameObject.Find("Manager").transform.Find("Bgm").GetChild(i).gameObject.GetComponent<AudioSource>())
                        {
                            GameObject.Find("Manager").transform.Find("Bgm").GetChild(i).gameObject.GetComponent<AudioSource>().volume = Manager_CommonData.instance._volume_bgm * 0.1f;
                        }
                    }
                    for (int i = 0; i < GameObject.Find("Manager").transform.Find("Se").childCount; i++)
                    {
                        if (GameObject.Find("Manager").transform.Find("Se").GetChild(i).gameObject.GetComponent<AudioSource>())
                        {
                            GameObject.Find("Manager").transform.Find("Se").GetChild(i).gameObject.GetComponent<AudioSource>().volume = Manager_CommonData.instance._volume_se * 0.1f;
                        }
                    }
                }
                break;

            case "Reset":
                cd.PlsyButtonSE("se00002");
                // Only opens the confirmation; the reset itself runs on "Yes" in
                // Temp_button_ButtonPressedEvent1.
                transform.Find("YesNo_Parent").gameObject.SetActive(true);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 튜토리얼 보여주기
    /// </summary>
    private void Show_Tuto()
    {
        // Loads the tutorial prefab from a fixed Resources path and instantiates it as a new root
        // object; no reference to it is kept.
        GameObject temp = Resources.Load("01_Prefabs/12_TUTORIAL/03_ENG/Tuto", typeof(GameObject)) as GameObject;
        temp = Instantiate(temp);
    }

    /// <summary>
    /// bgm 볼륨 조절
    /// </summary>
    private void Change_bgm()
    {
        GameObject bgm = transform.Find("Values").Find("BGM").gameObject;
        GameObject temp = null;
        // Needs at least ten children under Values/BGM. Child i is shown when i < volume, so
        // volume 7 shows children 0–6 and hides 7–9.
        for (int i = 0; i < 10; i++)
        {
            temp = bgm.transform.GetChild(i).gameObject;
            if (i < _volume_bgm)
            {
                temp.SetActive(true);
            }
            else
            {
                temp.SetActive(false);
            }
        }
    }

    /// <summary>
    /// se볼륨조절
    /// </summary>
    private void Change_se()
    {
        GameObject se = transform.Find("Values").Find("SE").gameObject;
        GameObject temp = null;
        // Same ten-segment display as Change_bgm, for the SE volume.
        for (int i = 0; i < 10; i++)
        {
            temp = se.transform.GetChild(i).gameObject;
            if (i < _volume_se)
            {
                temp.SetActive(true);
            }
            else
            {
                temp.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 타이핑 스피드
    /// </summary>
    private void Change_Speed()
    {
        // Moves and resizes the highlight sprite over the label of the chosen speed. An unmatched
        // value falls to default and leaves width 0 at the origin.
        GameObject mark = transform.Find("Values").Find("Speed").Find("Mark").gameObject;
        float width = 0;
        Vector3 pos_Speed = Vector3.zero;
        switch (_typing_speed)
        {
            case Enum_Typing_Speed.SLOW:
                width = 78;
                pos_Speed = new Vector3(65, 20, -2);
                break;

            case Enum_Typing_Speed.NORMAL:
                width = 110;
                pos_Speed = new Vector3(159, 20, -2);
                break;

            case Enum_Typing_Speed.FAST:
                width = 78;
                pos_Speed = new Vector3(245, 20, -2);
                break;

            case Enum_Typing_Speed.MAX:
                width = 100;
                pos_Speed = new Vector3(328, 20, -2);
                break;

            default:
                break;
        }
        mark.transform.localPosition = pos_Speed;
        mark.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(width, 28);
    }

    /// <summary>
    /// 스킵 가능여부 on/off
    /// </summary>
    private void Change_canSkip()
    {
        GameObject mark = transform.Find("Values").Find("Skip").Find("Mark").gameObject;
        float width = 0;
        Vector3 pos_Skip = Vector3.zero;
        // Both states use width 70; only the x position (145 when skip is on, 269 when off)
        // decides which label is highlighted.
        if (isCanSkip)
        {
            width = 70;
            pos_Skip = new Vector3(145, -31, -2);
        }
        else
        {
            width = 70;
            pos_Skip = new Vector3(269, -31, -2);
        }

        mark.transform.localPosition = pos_Skip;
        mark.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(width, 28);
    }

    /// <summary>
    /// 전환 딜레이
    /// </summary>
    private void Change_autodelay()
    {
        // Shows the delay as plain digits, for example "2" after a reset.
        transform.Find("Values").Find("Auto").Find("GameObject").gameObject.GetComponent<TextMesh>().text = _delay_Auto.ToString();
    }
}
