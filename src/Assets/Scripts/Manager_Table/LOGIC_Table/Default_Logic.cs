/*
 * Drives one logic screen by keeping the current logic mode and rebuilding the mode panel under
 * parent_Mode from one of four prefabs whenever the mode changes. Awake passes logic_ID and itself
 * to the paired Default_Logic_ScrollView, builds the FREE_CURSOR panel and points the canvas at
 * the game's main camera. Each rebuilt panel has its "Button" children wired as tk2d buttons.
 * Their handlers zoom the viewport or step to the next mode. The scroll view switches modes from
 * outside by setting _enum_logic_mode and then calling CreaeteMode(EnumToInt()).
 */
using UnityEngine;
using UnityEngine.UI;

public class Default_Logic : MonoBehaviour {

    [SerializeField]
    private Enum_Logic_Mode enum_logic_mode;
    [SerializeField]
    private string logic_ID;
    [SerializeField]
    private Default_Logic_ScrollView default_logic_scroll;
    [SerializeField]
    private Transform parent_Mode;
    [SerializeField]
    private Canvas canvas;
    [SerializeField]
    private RectTransform viewport;
    [SerializeField]
    private GameObject[] mode = new GameObject[4];

    public Enum_Logic_Mode _enum_logic_mode
    {
        get
        {
            return enum_logic_mode;
        }

        set
        {
            enum_logic_mode = value;
        }
    }

    private void Awake()
    {
        // The scroll view reads this ID in its Start to load its data, so it has to be assigned
        // here in Awake, before that Start runs.
        default_logic_scroll._logic_ID = logic_ID;
        default_logic_scroll._default_logic = this;
        _enum_logic_mode = Enum_Logic_Mode.FREE_CURSOR;
        CreaeteMode(EnumToInt());
        canvas.worldCamera = (MonoSingleton<Manager_Game>.instance._main_camera);
    }

    /// <summary>
    /// Destroys every current child of parent_Mode, then instantiates mode[modeNum] in their place.
    /// An index outside 0–3, such as the -1 that EnumToInt returns by default, throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void CreaeteMode(int modeNum)
    {
        // The children are copied into an array first so the destroy loop walks a fixed list
        // rather than the live child list.
        GameObject[] old_modes = new GameObject[parent_Mode.childCount];
        for (int i = 0; i < old_modes.Length; i++)
        {
            old_modes[i] = parent_Mode.GetChild(i).gameObject;
        }
        for (int i = 0; i < old_modes.Length; i++)
        {
            Destroy(old_modes[i].gameObject);
        }
        GameObject mode_go = Instantiate(mode[modeNum], parent_Mode);
        MakeBUtton(mode_go);
    }

    /// <summary>
    /// Converts the current mode into its slot in the mode array. Any mode not listed gives -1.
    /// </summary>
    public int EnumToInt()
    {
        switch (_enum_logic_mode)
        {
            case Enum_Logic_Mode.FREE_CURSOR:
                return 0;
            case Enum_Logic_Mode.KEYWORD_SLOT_SELECT:
                return 1;
            case Enum_Logic_Mode.COMMENT:
                return 2;
            case Enum_Logic_Mode.KEYWORD_ALL:
                return 3;
            default:
                return -1;
        }
    }

    /// <summary>
    /// Cycles FREE_CURSOR → KEYWORD_SLOT_SELECT → COMMENT → KEYWORD_ALL → FREE_CURSOR. Any other
    /// value restarts at FREE_CURSOR.
    /// </summary>
    private Enum_Logic_Mode getNextMode()
    {
        switch (_enum_logic_mode)
        {
            case Enum_Logic_Mode.FREE_CURSOR:
                return Enum_Logic_Mode.KEYWORD_SLOT_SELECT;
            case Enum_Logic_Mode.KEYWORD_SLOT_SELECT:
                return Enum_Logic_Mode.COMMENT;
            case Enum_Logic_Mode.COMMENT:
                return Enum_Logic_Mode.KEYWORD_ALL;
            case Enum_Logic_Mode.KEYWORD_ALL:
                return Enum_Logic_Mode.FREE_CURSOR;
            default:
                return Enum_Logic_Mode.FREE_CURSOR;
        }
    }

    #region 버튼 세팅

    /// <summary>
    /// Needs a child named "Button" whose children each carry a tk2dSprite. Each child is renamed
    /// from its sprite, so sprite "Logic_bt03_01" yields the name "Logic_bt03", whose press sprite
    /// is "Logic_bt03_02". The event handlers switch on that name.
    /// </summary>
    private void MakeBUtton(GameObject temp_go)
    {
        Transform button = temp_go.transform.Find("Button");
        for (int i = 0; i < button.childCount; i++)
        {
            GameObject temp_buttonGO = button.GetChild(i).gameObject;
            tk2dButton temp_tk2dbutton = null;
            // Reuses a tk2dButton that the prefab already carries instead of adding a second one.
            if (!temp_buttonGO.GetComponent<tk2dButton>())
            {
                temp_tk2dbutton = temp_buttonGO.AddComponent<tk2dButton>();
            }
            else
            {
                temp_tk2dbutton = temp_buttonGO.GetComponent<tk2dButton>();
            }
            tk2dSprite temp_sprite = temp_buttonGO.GetComponent<tk2dSprite>();

            temp_buttonGO.name = temp_sprite.CurrentSprite.name.Replace("_01", string.Empty);
            temp_tk2dbutton.buttonDownSprite = temp_sprite.CurrentSprite.name.Replace("_01", "_02");
            temp_tk2dbutton.buttonUpSprite = temp_sprite.CurrentSprite.name;
            temp_tk2dbutton.buttonPressedSprite = temp_sprite.CurrentSprite.name;
            // Scale 1 with zero scale time gives no press animation, and a zero wait fires the
            // pressed event without delay.
            temp_tk2dbutton.targetScale = 1f;
            temp_tk2dbutton.scaleTime = 0f;
            temp_tk2dbutton.pressedWaitTime = 0f;
            temp_tk2dbutton.ButtonDownEvent += Temp_tk2dbutton_ButtonDownEvent;
            temp_tk2dbutton.ButtonUpEvent += Temp_tk2dbutton_ButtonUpEvent;
            temp_tk2dbutton.ButtonPressedEvent += Temp_tk2dbutton_ButtonPressedEvent;
            temp_tk2dbutton.ButtonAutoFireEvent += Temp_tk2dbutton_ButtonAutoFireEvent;
        }
    }

    /// <summary>
    /// Zoom buttons are handled on auto-fire events. Any other button name is ignored here.
    /// </summary>
    private void Temp_tk2dbutton_ButtonAutoFireEvent(tk2dButton source)
    {
        switch (source.name)
        {
            case "Logic_bt01":
                Logic_bt01();
                break;
            case "Logic_bt02":
                Logic_bt02();
                break;
            default:
                break;
        }
    }

    private void Temp_tk2dbutton_ButtonPressedEvent(tk2dButton source)
    {
        switch (source.name)
        {
            case "Logic_bt03":
                Logic_bt03();
                break;
            default:
                break;
        }
    }
    private void Temp_tk2dbutton_ButtonUpEvent(tk2dButton source)
    {
    }

    private void Temp_tk2dbutton_ButtonDownEvent(tk2dButton source)
    {
    }

    /// <summary>
    /// Zooms out by 0.01 per call, based only on the x scale, with a floor of 0.4. For example,
    /// 0.405 becomes 0.395, and the next call snaps it to 0.4.
    /// </summary>
    private void Logic_bt01()
    {
        float temp_scale = viewport.localScale.x;
        if (temp_scale > 0.4f)
        {
            viewport.localScale = new Vector3(temp_scale-0.01f, temp_scale - 0.01f, 1f);
        }
        else
        {
            viewport.localScale = new Vector3(0.4f, 0.4f, 1f);
        }
    }
    /// <summary>
    /// Zooms in by 0.01 per call with a cap of 1. For example, 0.995 becomes 1.005, and the next
    /// call snaps it back to 1.
    /// </summary>
    private void Logic_bt02()
    {
        float temp_scale = viewport.localScale.x;
        if (temp_scale < 1f)
        {
            viewport.localScale = new Vector3(temp_scale + 0.01f, temp_scale + 0.01f, 1f);
        }
        else
        {
            viewport.localScale = new Vector3(1f, 1f,1f);
        }
    }
    /// <summary>
    /// Advances to the next mode and rebuilds the panel. This destroys the panel that holds the
    /// pressed button.
    /// </summary>
    private void Logic_bt03()
    {
        _enum_logic_mode = getNextMode();
        CreaeteMode(EnumToInt());
    }
    private void Logic_bt04()
    {

    }
    private void Logic_bt05()
    {

    }
    private void Logic_bt06()
    {

    }

    private void Logic_bt07()
    {

    }

    private void Logic_bt08()
    {

    }

    private void Logic_bt09()
    {

    }
    #endregion

}
