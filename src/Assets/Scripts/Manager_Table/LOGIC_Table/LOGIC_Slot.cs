/*
 * In Awake, each child slot is shown only while its play flag is "true" and gets a tk2d button. A
 * press, ignored while Manager_Logic is tweening, switches to KEYWORD_SLOT_SELECT. It then updates
 * the slot text from the pressed object, moves the content to that slot, shows the Logic_Free
 * button and plays a sound.
 */
using UnityEngine;

public class LOGIC_Slot : MonoBehaviour {
    Manager_Flag mf;
    /// <summary>
    /// 슬롯 버튼 
    /// 1. 데이터 등록
    /// 2. 버튼 세팅 - 클릭시 이펙트, 이름출력
    /// </summary>
    void Awake()
    {
        mf = MonoSingleton<Manager_Flag>.instance;
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject temp_go = transform.GetChild(i).gameObject;
            Check_Flag(temp_go);
            Make_Button(temp_go);
        }
    }

    /// <summary>
    /// Only the exact string "true" shows the slot. Any other value hides it.
    /// </summary>
    private void Check_Flag(GameObject temp_go)
    {
        LOGIC_Slot_Data temp_data = temp_go.GetComponent<LOGIC_Slot_Data>();
        if (mf.GetDictionaryValue(mf._Dictionary_Flag_Play, temp_data._check_flag_1) == "true")
        {
            temp_go.SetActive(true);
        }
        else
        {
            temp_go.SetActive(false);
        }
    }

    private void Make_Button(GameObject temp_go)
    {
        tk2dButton temp_tk2dbutton = temp_go.AddComponent<tk2dButton>();
        // Each slot needs a tk2dSlicedSprite. Without one, reading CurrentSprite throws.
        tk2dSlicedSprite temp_sprite = temp_go.GetComponent<tk2dSlicedSprite>();

        string temp = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.buttonDownSprite = temp;
        temp_tk2dbutton.buttonUpSprite = temp;
        temp_tk2dbutton.buttonPressedSprite = temp;
        temp_tk2dbutton.targetScale = 1f;
        temp_tk2dbutton.scaleTime = 0f;
        temp_tk2dbutton.pressedWaitTime = 0f;
        temp_tk2dbutton.ButtonPressedEvent += Temp_button_ButtonPressedEvent;

    }

    private void Temp_button_ButtonPressedEvent(tk2dButton source)
    {
        Manager_Logic manager_logic = MonoSingleton<Manager_Story>.instance.manager_logic;
        if (!manager_logic._isUseingTween)
        {
            manager_logic.Change_Mode(Enum_Logic_Mode.KEYWORD_SLOT_SELECT);
            manager_logic.Change_Slot_Text(source.gameObject);
            manager_logic.Change_Content_position_slot(source.gameObject);
            // Index 2 shows Logic_Free, the same button a character press shows.
            manager_logic._lbc.Show_Button(2); 
            MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00005");
        }
    }
}
