/*
 * In Awake, each child character is shown or hidden by two play flags and given a tk2d button. A
 * press, ignored while Manager_Logic is tweening, switches to COMMENT mode. It then shows the
 * character's text, chosen from database entries by flag state, moves the content to the
 * character, shows the Logic_Free button and plays a sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class LOGIC_Char : MonoBehaviour
{
    Manager_Flag mf;
    /// <summary>
    /// 캐릭터 버튼 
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
    /// The character is visible only when flag 1 reads exactly "true" and flag 2 does not. Any
    /// other combination hides it.
    /// </summary>
    private void Check_Flag(GameObject temp_go)
    {
        LOGIC_Char_Data temp_data = temp_go.GetComponent<LOGIC_Char_Data>();
        if (mf.GetDictionaryValue(mf._Dictionary_Flag_Play, temp_data._check_flag_1) == "true")
        {
            if (mf.GetDictionaryValue(mf._Dictionary_Flag_Play, temp_data._check_flag_2) == "true")
            {
                temp_go.SetActive(false);
            }
            else
            {
                temp_go.SetActive(true);
            }
        }
        else
        {
            temp_go.SetActive(false);
        }
    }
    private void Make_Button(GameObject temp_go)
    {
        tk2dButton temp_tk2dbutton = temp_go.AddComponent<tk2dButton>();

        tk2dSprite temp_sprite = temp_go.GetComponent<tk2dSprite>();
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
        GameObject temp_go = source.gameObject;
        LOGIC_Char_Data temp_data = temp_go.GetComponent<LOGIC_Char_Data>();
        Manager_Logic manager_logic = MonoSingleton<Manager_Story>.instance.manager_logic;
        if (!manager_logic._isUseingTween)
        {
            manager_logic.Change_Mode(Enum_Logic_Mode.COMMENT);
            // get_Data overwrites _touch_info on the character's component, so the chosen text
            // persists for later presses.
            manager_logic.Change_Char_Text(get_Data(temp_data)._touch_info);
            manager_logic.Change_Content_position_char(source.gameObject);
            manager_logic._lbc.Show_Button(2);
            MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00005");
        }
    }

    /// <summary>
    /// 이미 ended된 terms중 가장 나중에 ended된 값 출력
    /// 만약 ended된 값이 없다면 처음 처리함
    /// </summary>
    private LOGIC_Char_Data get_Data(LOGIC_Char_Data temp)
    {
        List<string> temp_List = MonoSingleton<Manager_DataBase>.instance.get_Logic_char_Info(temp._id);
        Manager_Flag mf = MonoSingleton<Manager_Flag>.instance;
        int count = temp_List.Count;
        if(count == 1)
        {
            return temp;
        }
        else
        {
            for (int i = 0; i < (count - 1) * 0.5f; i++)
            {
                if (mf.GetDictionaryValue(mf._Dictionary_Flag_Play, temp_List[i * 2 + 1]) != "false")
                {
                    temp._touch_info = temp_List[i * 2 + 2];
                }
            }
        }
        return temp;
    }
}
