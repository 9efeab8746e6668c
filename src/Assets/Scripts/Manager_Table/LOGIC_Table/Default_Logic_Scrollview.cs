/*
 * Builds the scrollable content of a logic screen from database records for logic_ID. In Start it
 * creates one slot prefab per slot record under parent_slot. It then creates one sprite prefab per
 * sprite record: records with touch info go under parent_char and become tappable, and the rest go
 * under parent_else. Tapping a sprite switches the owning Default_Logic to COMMENT, and tapping a
 * slot switches it to KEYWORD_SLOT_SELECT; either way the mode panel is rebuilt. Both logic_ID and
 * default_logic are filled in by Default_Logic.Awake before this runs.
 */
using UnityEngine;

public class Default_Logic_ScrollView : MonoBehaviour {

    [SerializeField]
    private string logic_ID;
    [SerializeField]
    private GameObject default_sprite;
    [SerializeField]
    private GameObject default_slot;
    [SerializeField]
    private Transform parent_slot;
    [SerializeField]
    private Transform parent_char;
    [SerializeField]
    private Transform parent_else;
    [SerializeField]
    private Default_Logic default_logic;

    public string _logic_ID
    {
        get
        {
            return logic_ID;
        }

        set
        {
            logic_ID = value;
        }
    }

    /// <summary>
    /// Write-only. Default_Logic sets it so the tap handlers can change its mode.
    /// </summary>
    public Default_Logic _default_logic
    {
        set
        {
            default_logic = value;
        }
    }

    void Start()
    {
        Manager_DataBase mdb = MonoSingleton<Manager_DataBase>.instance;
        Logic_Slot temp_logic_slot = mdb.get_logic_slot(logic_ID);
        Logic_Sprite temp_logic_sprite = mdb.get_logic_sprite(logic_ID);
        // Slots are created before sprites.
        setting_Slot(temp_logic_slot);
        setting_Sprite(temp_logic_sprite);
    }

    /// <summary>
    /// Sprite names are "lp" plus _use_sprite padded to four digits, so "7" becomes "lp0007". A
    /// non-numeric value throws FormatException. The inner child is offset by half the original
    /// size, right and down. The outer object is scaled by use size over original size: an original
    /// of 200 with a use size of 100 gives 0.5.
    /// </summary>
    private void setting_Sprite(Logic_Sprite logic_sprite)
    {
        for (int i = 0; i < logic_sprite._logic_sprite_info.Count; i++)
        {
            Logic_Sprite_Info temp_info = logic_sprite._logic_sprite_info[i];
            GameObject sprite_go = null;
            // Only an exactly empty touch string counts as decoration. A null value falls to the
            // tappable branch.
            if (temp_info._touch_info == string.Empty)
            {
                sprite_go = Instantiate(default_sprite, parent_else);
                sprite_go.name = temp_info._id_sprite;
                GameObject sprite_child_go = sprite_go.transform.GetChild(0).gameObject;
                sprite_child_go.GetComponent<tk2dSprite>().SetSprite("lp" + int.Parse(temp_info._use_sprite).ToString("D4"));
                sprite_child_go.transform.localPosition = makevector(temp_info._origin_sprite_size);
                sprite_child_go.transform.localPosition = makevector(temp_info._origin_sprite_size);
                sprite_go.transform.localPosition = makevector(temp_info._position);
                sprite_go.transform.localScale = makevector(temp_info._origin_sprite_size, temp_info._use_sprite_size);
            }
            else
            {
                sprite_go = Instantiate(default_sprite, parent_char);
                sprite_go.name = temp_info._touch_info;
                GameObject sprite_child_go = sprite_go.transform.GetChild(0).gameObject;
                sprite_child_go.GetComponent<tk2dSprite>().SetSprite("lp" + int.Parse(temp_info._use_sprite).ToString("D4"));
                sprite_child_go.transform.localPosition = makevector(temp_info._origin_sprite_size);
                sprite_child_go.transform.localPosition = makevector(temp_info._origin_sprite_size);
                sprite_go.transform.localPosition = makevector(temp_info._position);
                sprite_go.transform.localScale = makevector(temp_info._origin_sprite_size, temp_info._use_sprite_size);
                // Only the inner child gets the button, so the tap source is the child object.
                make_button(sprite_child_go);
            }
        }
    }

    /// <summary>
    /// Creates one slot per record, names it by its unique ID, positions it and makes it tappable.
    /// </summary>
    private void setting_Slot(Logic_Slot logic_slot)
    {

        for (int i = 0; i < logic_slot._logic_slot_info.Count; i++)
        {
            Logic_Slot_Info temp_info = logic_slot._logic_slot_info[i];
            GameObject slot_go = Instantiate(default_slot, parent_slot);
            slot_go.name = temp_info._id_unique;
            slot_go.transform.localPosition = makevector(temp_info._position);
            make_button_slot(slot_go);
        }
    }

    #region 버튼 세팅
    /// <summary>
    /// All three button sprites are the same, so a press shows no visual change.
    /// </summary>
    private void make_button(GameObject button_go)
    {
        tk2dButton temp_tk2dbutton = null;
        if (!button_go.GetComponent<tk2dButton>())
        {
            temp_tk2dbutton = button_go.AddComponent<tk2dButton>();
        }
        else
        {
            temp_tk2dbutton = button_go.GetComponent<tk2dButton>();
        }
        tk2dSprite temp_sprite = button_go.GetComponent<tk2dSprite>();
        temp_tk2dbutton.buttonDownSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.buttonUpSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.buttonPressedSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.targetScale = 1f;
        temp_tk2dbutton.scaleTime = 0f;
        temp_tk2dbutton.pressedWaitTime = 0f;
        temp_tk2dbutton.ButtonDownEvent += Temp_tk2dbutton_ButtonDownEvent;
        temp_tk2dbutton.ButtonPressedEvent += Temp_tk2dbutton_ButtonPressedEvent;
        temp_tk2dbutton.ButtonUpEvent += Temp_tk2dbutton_ButtonUpEvent;
    }

    private void Temp_tk2dbutton_ButtonUpEvent(tk2dButton source)
    {
    }

    /// <summary>
    /// makeCenter only logs the tapped object's world position.
    /// </summary>
    private void Temp_tk2dbutton_ButtonPressedEvent(tk2dButton source)
    {
        Debug.Log("char");
        changeMode(Enum_Logic_Mode.COMMENT);
        makeCenter(source.gameObject);
    }

    private void Temp_tk2dbutton_ButtonDownEvent(tk2dButton source)
    {

    }

    private void make_button_slot(GameObject temp_slot)
    {
        tk2dButton temp_tk2dbutton = null;
        if (!temp_slot.GetComponent<tk2dButton>())
        {
            temp_tk2dbutton = temp_slot.AddComponent<tk2dButton>();
        }
        else
        {
            temp_tk2dbutton = temp_slot.GetComponent<tk2dButton>();
        }
        tk2dSlicedSprite temp_sprite = temp_slot.GetComponent<tk2dSlicedSprite>();
        temp_tk2dbutton.buttonDownSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.buttonUpSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.buttonPressedSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.targetScale = 1f;
        temp_tk2dbutton.scaleTime = 0f;
        temp_tk2dbutton.pressedWaitTime = 0f;
        temp_tk2dbutton.ButtonDownEvent += Temp_tk2dbutton_ButtonDownEvent_slot;
        temp_tk2dbutton.ButtonPressedEvent += Temp_tk2dbutton_ButtonPressedEvent_slot;
        temp_tk2dbutton.ButtonUpEvent += Temp_tk2dbutton_ButtonUpEvent_slot;
    }

    private void Temp_tk2dbutton_ButtonUpEvent_slot(tk2dButton source)
    {
    }

    private void Temp_tk2dbutton_ButtonPressedEvent_slot(tk2dButton source)
    {
        changeMode(Enum_Logic_Mode.KEYWORD_SLOT_SELECT);
    }

    private void Temp_tk2dbutton_ButtonDownEvent_slot(tk2dButton source)
    {

    }
    #endregion

    /// <summary>
    /// Parses integer strings and negates y so positive data values go downward. For example,
    /// ("10","20","0") becomes (10,-20,0). Decimal strings throw FormatException.
    /// </summary>
    private Vector3 makevector(Data_Transform data)
    {
        return new Vector3(int.Parse(data._pos_x), -int.Parse(data._pos_y), int.Parse(data._pos_z));
    }

    /// <summary>
    /// Half the size with y negated: 200×100 gives (100,-50,0).
    /// </summary>
    private Vector3 makevector(Data_SpriteSize data)
    {
        return new Vector3(int.Parse(data._size_x) * 0.5f, -int.Parse(data._size_y) * 0.5f, 0);
    }

    /// <summary>
    /// Divides use size by original size per axis in floats. A zero original size gives Infinity or
    /// NaN rather than an exception.
    /// </summary>
    private Vector3 makevector(Data_SpriteSize data1, Data_SpriteSize data2)
    {
        return new Vector3(float.Parse(data2._size_x) / float.Parse(data1._size_x), float.Parse(data2._size_y) / float.Parse(data1._size_y),0);
    }

    private void makeCenter(GameObject temp_go)
    {
        Debug.Log(temp_go.transform.position);
    }

    /// <summary>
    /// Sets the mode, then has Default_Logic rebuild its panel to match. default_logic must already
    /// be assigned.
    /// </summary>
    private void changeMode(Enum_Logic_Mode mode)
    {
        default_logic._enum_logic_mode = mode;
        default_logic.CreaeteMode(default_logic.EnumToInt());
    }
}
