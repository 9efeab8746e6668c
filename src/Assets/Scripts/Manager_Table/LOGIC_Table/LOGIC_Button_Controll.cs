/*
 * Controls the logic screen's bottom buttons. Awake attaches a tk2dButton with a pressed handler
 * to every child except the last. Show_Button hides the buttons and shows one named button plus
 * the background for the current state. The press handler dispatches on the button's object name
 * into the Manager_Logic reached through Manager_Story: it exits, switches to free-cursor mode,
 * finishes, or confirms a keyword choice. Exit and finish first copy the slot contents into
 * Manager_Game._logicData through SetLogicData.
 */
using UnityEngine;

public class LOGIC_Button_Controll : MonoBehaviour
{

    /// <summary>
    /// The loop stops before the last child, so the background must stay last in the hierarchy or
    /// it becomes a button and a real button is skipped.
    /// </summary>
    void Awake()
    {
        // 배경 제외한 버튼들 리스너 등록
        for (int i = 0; i < transform.childCount - 1; i++)
        {
            GameObject temp_slot = transform.GetChild(i).gameObject;
            Set_Button(temp_slot);
        }
    }

    /// <summary>
    /// 상태별 버튼 on/off
    /// </summary>
    /// <param name="buttonIndex">-1= all OFF ,index = which show</param>
    public void Show_Button(int buttonIndex)
    {
        // The loops hide children 1 through childCount−1, meaning the second to the
        // second-to-last. For 7 children that is indexes 1–5. Child 0 is never hidden here.
        int childCount = transform.childCount - 1;  // 배경제외 버튼들
        // Throws NullReferenceException if no child is named "Button_BG". Values other than -1
        // through 4 change nothing.
        GameObject button_bg = transform.Find("Button_BG").gameObject;
        switch (buttonIndex)
        {
            // ON/OFF
            case -1:
                for (int i = 1; i < childCount; i++)
                    transform.GetChild(i).gameObject.SetActive(false);

                button_bg.SetActive(false);
                break;
            case 1: // 하단 (나가기 버튼) 
                for (int i = 1; i < childCount; i++)
                    transform.GetChild(i).gameObject.SetActive(false);

                transform.Find("Logic_Exit").gameObject.SetActive(true);
                button_bg.SetActive(true);
                break;
            case 2: // 캐릭큰 선택시 활성화 (자율모드)
                for (int i = 1; i < childCount; i++)
                    transform.GetChild(i).gameObject.SetActive(false);

                transform.Find("Logic_Free").gameObject.SetActive(true);
                button_bg.SetActive(true);
                break;
            case 3: // 하단 (나가기 버튼) 
                for (int i = 1; i < childCount; i++)
                    transform.GetChild(i).gameObject.SetActive(false);

                transform.Find("Logic_Finish").gameObject.SetActive(true);
                button_bg.SetActive(true);
                break;
            case 4: // 슬롯선택시 활성화
                for (int i = 1; i < childCount; i++)
                    transform.GetChild(i).gameObject.SetActive(false);

                transform.Find("Logic_Slot_OK").gameObject.SetActive(true);
                button_bg.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 옛 로직
    /// </summary>
    /// <param name="isShow"></param>
    public void Show_Logic_Old(bool isShow)
    {
        // Shows or hides the child named "Logic_old".
        transform.Find("Logic_old").gameObject.SetActive(isShow);
    }
    /// <summary>
    /// Reuses an existing tk2dButton if present. All states use the current sprite, and only the
    /// pressed event is handled.
    /// </summary>
    private void Set_Button(GameObject temp_go)
    {
        tk2dButton temp_tk2dbutton = null;
        if (temp_go.GetComponent<tk2dButton>())
        {
            temp_tk2dbutton = temp_go.GetComponent<tk2dButton>();
        }
        else
        {
            temp_tk2dbutton = temp_go.AddComponent<tk2dButton>();
        }
        tk2dSprite temp_sprite = temp_go.GetComponent<tk2dSprite>();
        temp_tk2dbutton.buttonDownSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.buttonUpSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.buttonPressedSprite = temp_sprite.CurrentSprite.name;
        temp_tk2dbutton.targetScale = 1f;
        temp_tk2dbutton.scaleTime = 0f;
        temp_tk2dbutton.pressedWaitTime = 0f;
        temp_tk2dbutton.ButtonPressedEvent += Temp_tk2dbutton_ButtonPressedEvent;
    }
    /// <summary>
    /// Dispatches on the pressed GameObject's name. An unlisted name only logs an error.
    /// </summary>
    private void Temp_tk2dbutton_ButtonPressedEvent(tk2dButton source)
    {
        Manager_Logic manager_logic = MonoSingleton<Manager_Story>.instance.manager_logic;
		switch (source.name)
        {
            case "Logic_old":
                MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00004");
                break;
            // The slot data is saved before the logic ends. From the menu the logic fades and is
            // destroyed; otherwise inference ends through Infer_End.
            case "Logic_Exit":
                SetLogicData();
                if (MonoSingleton<Manager_Game>.instance.isShowMenuLogic)
                {
                    manager_logic._isLogic_End = false;
                    MonoSingleton<Manager_UI>.instance.Show_Fade();
                    MonoSingleton<Manager_Story>.instance.manager_logic._logic_mode.DestroyLogic();
                }
                else
                {
                    manager_logic._isLogic_End = false;
                    manager_logic._logic_infer.Infer_End(source.gameObject);
                }
                MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00004");
                break;
            // Both paths switch to FREE_CURSOR. In the menu, state 1 shows Logic_Exit; otherwise
            // state 3 shows Logic_Finish.
            case "Logic_Free":
                MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00004");
                if (MonoSingleton<Manager_Game>.instance.isShowMenuLogic)
                {
                    manager_logic._lbc.Show_Button(1);
                    manager_logic.Change_Mode(Enum_Logic_Mode.FREE_CURSOR);
                }
                else
                {
                    manager_logic._lbc.Show_Button(3);
                    manager_logic.Change_Mode(Enum_Logic_Mode.FREE_CURSOR);
                }
                break;
            // Like exit, but always saves and then ends through Infer_End_1.
            case "Logic_Finish":
                SetLogicData();
                MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00004");
                manager_logic._isLogic_End = false;
                manager_logic._logic_infer.Infer_End_1(source.gameObject);
                break;
            case "Logic_Slot_OK":
                MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00004");
                manager_logic._logic_choose_keyword.ChooseKeyword();
                break;
            // Performs the same action as Logic_Slot_OK.
            case "Logic_Menu_End":
                MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00004");
                manager_logic._logic_choose_keyword.ChooseKeyword();
                break;
            default:
                Debug.LogError("Button Name is Error");
                break;
        }
    }

    /// <summary>
    /// 로직에서 선택한 값 Manager_Game으로 옮김
    /// 로직 끝나고 그 전 상황 돌아갈때 사용함
    /// </summary>
    private void SetLogicData()
    {
        // Reads Parent_Slot under the first child of _Content. Each slot must have a first child
        // with a TextMesh.
        GameObject temp_parenet = MonoSingleton<Manager_Story>.instance.manager_logic._Content.transform.GetChild(0).Find("Parent_Slot").gameObject;
        string temp_logicData = string.Empty;

        for (int i = 0; i < temp_parenet.transform.childCount; i++)
        {
            // Each slot adds "slotName-childName-text", and "%" separates slots. Slots A and B
            // holding "k1"/"x" and "k2"/"y" give "A-k1-x%B-k2-y". No slots give an empty string.
            temp_logicData += temp_parenet.transform.GetChild(i).name +
                        "-" + temp_parenet.transform.GetChild(i).GetChild(0).name +
                        "-" + temp_parenet.transform.GetChild(i).GetChild(0).gameObject.GetComponent<TextMesh>().text;
            if (i != temp_parenet.transform.childCount - 1)
            {
                temp_logicData += "%";
            }
        }
        MonoSingleton<Manager_Game>.instance._logicData = temp_logicData;
    }

    /// <summary>
    /// Cycles FREE_CURSOR → KEYWORD_SLOT_SELECT → COMMENT → FREE_CURSOR on Manager_Logic.
    /// KEYWORD_ALL is left unchanged.
    /// </summary>
    private void Change_Mode()
    {
        Manager_Logic manager_logic = MonoSingleton<Manager_Story>.instance.manager_logic;
        switch (manager_logic._enum_logic_mode)
        {
            case Enum_Logic_Mode.FREE_CURSOR:
                manager_logic._enum_logic_mode = Enum_Logic_Mode.KEYWORD_SLOT_SELECT;
                break;
            case Enum_Logic_Mode.KEYWORD_SLOT_SELECT:
                manager_logic._enum_logic_mode = Enum_Logic_Mode.COMMENT;
                break;
            case Enum_Logic_Mode.COMMENT:
                manager_logic._enum_logic_mode = Enum_Logic_Mode.FREE_CURSOR;
                break;
        }
    }
}
