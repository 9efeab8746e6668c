/*
 * Drives a save/load screen with four slot buttons per page, page buttons along the bottom, a Back
 * button and a Yes/No confirmation. Awake turns the children into tk2dButtons and shows the first
 * page. A slot press goes through Check to Do_save or Do_load. Do_save writes an empty slot at
 * once; otherwise both open the confirmation, whose Yes calls save or load on the remembered
 * click_name. Each slot is one '@'-separated PlayerPrefs string, keyed by PageNum and the slot
 * name. save writes it, and Change_Page_Value and load read it by field position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class Manager_SaveLoad : MonoBehaviour {
    /// <summary>
    /// Decides whether a slot press takes the save or the load path in Check.
    /// </summary>
    [SerializeField]
    Enum_SaveLoad SaveLoadKind;
    /// <summary>
    /// Zero-based page index; slot keys are numbered PageNum*4 + slot, so page 1, slot 2 is slot06.
    /// </summary>
    [SerializeField]
    int PageNum = 0;
    /// <summary>
    /// Slot name kept between the slot press and the confirmation's Yes.
    /// </summary>
    [SerializeField]
    string click_name;
    #region Getter$Setter
    public Enum_SaveLoad _SaveLoadKind { set { SaveLoadKind = value; } }
    #endregion
    private void Awake()
    {
        // Expects at least four children under Slot, each carrying a tk2dSlicedSprite.
        for (int i = 0; i < 4; i++)
            Make_Button_Slice(transform.Find("Slot").GetChild(i).gameObject);

        GameObject temp_bot = transform.Find("Button_bot").gameObject;
        for (int i = 0; i < temp_bot.transform.childCount; i++)
            Make_Button_sprite(temp_bot.transform.GetChild(i).gameObject);

        GameObject temp_yn = transform.Find("YesNo_Parent").Find("Line").gameObject;
        for (int i = 0; i < temp_yn.transform.childCount; i++)
            Make_Button(temp_yn.transform.GetChild(i).gameObject);

        // Selecting the first page button also fills the slots from PlayerPrefs.
        Change_Page(temp_bot.transform.GetChild(0).gameObject);
    }

    #region YesNo Button
    void Make_Button(GameObject temp_go)
    {
        tk2dButton temp_button = temp_go.AddComponent<tk2dButton>();
        temp_button.targetScale = 1f;
        temp_button.scaleTime = 0f;
        temp_button.pressedWaitTime = 0f;
        // The Yes/No handler is chosen by this object's name, not by SaveLoadKind.
        if (base.name.Contains("Save"))
        {
            temp_button.ButtonPressedEvent += button_Save;
        }
        else
        {
            temp_button.ButtonPressedEvent += button_Load;
        }
    }
    void button_Load(tk2dButton source)
    {
        MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00002");
        switch (source.name)
        {
            case "Yes":
                // Yes loads the remembered slot and hides the dialog; No only hides it.
                load(click_name);
                transform.Find("YesNo_Parent").gameObject.SetActive(false);
                break;
            case "No":
                transform.Find("YesNo_Parent").gameObject.SetActive(false);
                break;
        }
    }
    void button_Save(tk2dButton source)
    {
        MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00002");
        switch (source.name)
        {
            case "Yes":
                save(click_name);
                transform.Find("YesNo_Parent").gameObject.SetActive(false);
                break;
            case "No":
                transform.Find("YesNo_Parent").gameObject.SetActive(false);
                break;
        }
    }
    #endregion

    #region Page Button Sprite
    void Make_Button_sprite(GameObject temp_go)
    {
        tk2dButton temp_button = temp_go.AddComponent<tk2dButton>();
        tk2dSprite temp_sprite = temp_go.GetComponent<tk2dSprite>();

        string temp_name = temp_sprite.CurrentSprite.name;
        // Page sprites use _00 for the unselected look and _01 for the selected one. All three
        // button states get the selected name, e.g. Page_00 gives Page_01.
        if (temp_name.Contains("_00"))
        {
            temp_button.buttonDownSprite = temp_name.Replace("_00", "_01");
            temp_button.buttonUpSprite = temp_name.Replace("_00", "_01");
            temp_button.buttonPressedSprite = temp_name.Replace("_00", "_01");
        }
        else
        {
            temp_button.buttonDownSprite = temp_name;
            temp_button.buttonUpSprite = temp_name;
            temp_button.buttonPressedSprite = temp_name;
        }
        temp_button.targetScale = 1f;
        temp_button.scaleTime = 0f;
        temp_button.pressedWaitTime = 0f;
        temp_button.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
    }
    #endregion

    #region Slot Sprite Button
    void Make_Button_Slice(GameObject temp_go)
    {
        tk2dButton temp_button = temp_go.AddComponent<tk2dButton>();
        tk2dSlicedSprite temp_sprite = temp_go.GetComponent<tk2dSlicedSprite>();
        string temp_name = temp_sprite.CurrentSprite.name;
        // All three states keep the current sprite, so a press shows no sprite change.
        temp_button.buttonDownSprite = temp_name;
        temp_button.buttonUpSprite = temp_name;
        temp_button.buttonPressedSprite = temp_name;
        temp_button.targetScale = 1f;
        temp_button.scaleTime = 0f;
        temp_button.pressedWaitTime = 0f;
        temp_button.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
    }

    #endregion

    #region Common
    private void Temp_button_ButtonPressedEvent(tk2dButton source)
    {
        // Back restores the lobby's fade and buttons, or fades the UI in any other scene, then
        // destroys this screen after the fade delay.
        if(source.name == "Back")
        {
            MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00004");
            if (SceneManager.GetActiveScene().name == "01_Lobby")
            {
                MonoSingleton<Manager_Lobby>.instance.Fade_IN();
                MonoSingleton<Manager_Lobby>.instance.Change_ButtonState(true);
                Destroy(this.gameObject,0.5f);
            }
            else
            {
                MonoSingleton<Manager_UI>.instance.Show_Fade();
                Destroy(this.gameObject, 0.17f);
            }
        }
        else
        {
            MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00002");
            // Page buttons sit under Button_bot; any other press is a slot, and its name is passed
            // on.
            if (source.transform.parent.name == "Button_bot")
            {
                Change_Page(source.gameObject);
            }
            else
            {
                Check(source.name);
            }
        }
    }
    #endregion

    private void Change_Page(GameObject click_go)
    {
        tk2dSprite temp_sprite_page = click_go.GetComponent<tk2dSprite>();
        GameObject temp_go_Bot = click_go.transform.parent.gameObject;
        for (int i = 0; i < temp_go_Bot.transform.childCount; i++)
        {
            tk2dSprite temp_childSprite = temp_go_Bot.transform.GetChild(i).gameObject.GetComponent<tk2dSprite>();
            // Every page sprite is reset to _00 before the clicked one gets _01, so one page at a
            // time appears selected.
            if (temp_childSprite.CurrentSprite.name.Contains("_01"))
                temp_childSprite.SetSprite(temp_childSprite.CurrentSprite.name.Replace("_01", "_00"));
        }
        temp_sprite_page.SetSprite(temp_sprite_page.CurrentSprite.name.Replace("_00", "_01"));
        // Page button names are parsed as one-based numbers: a button named 2 sets PageNum to 1.
        PageNum = int.Parse(temp_sprite_page.name) - 1;
        Change_Page_Value();
    }
    void Change_Page_Value()
    {
        string[] temp_data = new string[4];
        GameObject temp_go_slot = transform.Find("Slot").gameObject;
        string temp_story_icon = string.Empty;
        // The icon depends only on the current story kind, so every filled slot shows the same
        // icon; kinds not listed leave it empty.
        switch (MonoSingleton<Manager_ControllStroy>.instance._kind)
        {
            case Enum_Game_StoryKind.BLIND:      temp_story_icon = "ICON00"; break;
            case Enum_Game_StoryKind.GHOST:      temp_story_icon = "ICON01"; break;
            case Enum_Game_StoryKind.PANDEMIC:   temp_story_icon = "ICON04"; break;
            case Enum_Game_StoryKind.PARASITE:   temp_story_icon = "ICON06"; break;
            case Enum_Game_StoryKind.DOLL:       temp_story_icon = "ICON07"; break;
            case Enum_Game_StoryKind.CLUB:       temp_story_icon = "ICON08"; break;
        }
        for (int i = 0; i < temp_data.Length; i++)
        {
            // Key example: PageNum 2 and i 0 give 2*4+1 = 9, padded to slot09.
            temp_data[i] = PlayerPrefs.GetString("slot" + ((PageNum * 4) + (i + 1)).ToString().PadLeft(2, '0'));
            GameObject temp_go_ChildSlot = temp_go_slot.transform.GetChild(i).gameObject;
            // An empty string means the slot was never saved.
            if (temp_data[i] == string.Empty)
            {
                temp_go_ChildSlot.transform.Find("Field_Image").Find("Sprite0").gameObject.GetComponent<tk2dSprite>().SetSprite("ICON0");
                temp_go_ChildSlot.transform.Find("Field_Text").Find("Text_Title").gameObject.GetComponent<TextMesh>().text = ((PageNum * 4) + (i + 1)).ToString().PadLeft(2, '0') + " : No Data";
                temp_go_ChildSlot.transform.Find("Field_Text").Find("Text_Time").gameObject.GetComponent<TextMesh>().text = string.Empty;

            }
            else
            {
                string[] temp_parse = temp_data[i].Split('@');
                temp_go_ChildSlot.transform.Find("Field_Image").Find("Sprite0").gameObject.GetComponent<tk2dSprite>().SetSprite(temp_story_icon);
                // Field 5 is the stored title and field 4 the time; the title is cut at its first
                // '/'.
                string temp_Name = ((PageNum * 4) + (i + 1)).ToString().PadLeft(2, '0') + " : " + temp_parse[5];
                if (temp_Name.Contains("/"))
                    temp_Name = temp_Name.Remove(temp_Name.IndexOf("/"));
                temp_go_ChildSlot.transform.Find("Field_Text").Find("Text_Title").gameObject.GetComponent<TextMesh>().text = temp_Name;
                temp_go_ChildSlot.transform.Find("Field_Text").Find("Text_Time").gameObject.GetComponent<TextMesh>().text = temp_parse[4];
            }
        }
    }

    #region Check
    void Check(string name)
    {
        // Stored before branching so the confirmation's Yes acts on the same slot.
        click_name = name;
        switch (SaveLoadKind)
        {
            case Enum_SaveLoad.LOAD: Do_load(name); break;
            case Enum_SaveLoad.SAVE: Do_save(name); break;
        }
    }
    #endregion

    #region Save
    void save(string name)
    {
        Manager_Story temp_Manager = MonoSingleton<Manager_Story>.instance;

        string buff = MonoSingleton<Manager_Game>.instance._story_text;
        // Only the text before the first '/' is kept, e.g. "Hello/World" becomes "Hello".
        if(buff.Contains("/"))
            buff = buff.Remove(buff.IndexOf("/"));
        // Date and time are joined by three spaces; this string is both shown and stored as field
        // 4.
        string temp_time = System.DateTime.Now.ToString("yyyy/MM/dd") + "   " + System.DateTime.Now.ToString("HH:mm:ss");

        transform.Find("Slot").Find(name).Find("Field_Text").Find("Text_Title").gameObject.GetComponent<TextMesh>().text = buff;
        transform.Find("Slot").Find(name).Find("Field_Text").Find("Text_Time").gameObject.GetComponent<TextMesh>().text = temp_time;

        // Fields run 0 story name, 1 index minus one, 2 first name, 3 family name, 4 time, 5
        // title. The trailing '@' makes points field 6, the play flag field 7 and the logic data
        // field 8, matching load.
        string temp_data = temp_Manager._current_Story.name + "@" +
                           (temp_Manager._current_Index - 1) + "@" +
                           temp_Manager._Player_Name_First + "@" +
                           temp_Manager._Player_Name_Family + "@" +
                           temp_time + "@" +
                           buff + "@";
        string temp_point = string.Empty;
        int[] temp_point_array = MonoSingleton<Manager_Story>.instance.manager_if._param.param_point;
        // Points are joined with '#' and no trailing separator, e.g. {3,0,5} becomes 3#0#5.
        for (int i = 0; i < temp_point_array.Length; i++)
        {
            temp_point += temp_point_array[i];
            if (i != temp_point_array.Length - 1)
                temp_point += "#";
        }

        temp_data += (temp_point + "@");
        temp_data += (MonoSingleton<Manager_Playerprefab>.instance._flag_play + "@");
        temp_data += (MonoSingleton<Manager_Game>.instance._logicData);

        Debug.Log("slot" + ((4 * PageNum) + int.Parse(name)).ToString().PadLeft(2, '0') + ":" + temp_data);
        PlayerPrefs.SetString("slot" + ((4 * PageNum) + int.Parse(name)).ToString().PadLeft(2, '0'), temp_data);
        // Reselecting the current page reloads every slot's text from the freshly written
        // PlayerPrefs.
        Change_Page(transform.Find("Button_bot").GetChild(PageNum).gameObject);
    }
    void Do_save(string name)
    {
        string temp_data = PlayerPrefs.GetString("slot" + ((4 * PageNum) + int.Parse(name)).ToString().PadLeft(2, '0'));
        // An empty slot is written at once; an occupied one waits for the Yes/No dialog.
        if(temp_data == string.Empty)
        {
            save(name);
        }
        else
        {
            transform.Find("YesNo_Parent").gameObject.SetActive(true); 
        }
    }
    #endregion

    #region Load
    void load(string name)
    {
        //Parse Data
        //GetXMLName
        //GetXMLIndex
        //GetPlayerName_First
        //GetPlayerName_Family
        //GetPoint_Param
        string temp_data = PlayerPrefs.GetString("slot" + ((4 * PageNum) + int.Parse(name)).ToString().PadLeft(2, '0'));
        string[] temp_parse = temp_data.Split('@');
        // An empty slot produces no load; otherwise the fields are copied by position into
        // Manager_LoadScene before the game scene is opened.
        if (temp_data == string.Empty)
        {
            return;
        }
        Debug.Log(temp_data);
        Manager_LoadScene loadManager = MonoSingleton<Manager_LoadScene>.instance;
        loadManager._isLoadGame = true;
        loadManager._data._XML_Name = temp_parse[0]; 
        loadManager._data._XML_Index = temp_parse[1];
        loadManager._data._Player_Name_First = temp_parse[2];
        loadManager._data._Player_Name_Family = temp_parse[3];
        Manager_Flag temp_flag = MonoSingleton<Manager_Flag>.instance;
        // Play flags are cleared before field 7 is applied.
        temp_flag.ClearPlay();
        temp_flag.SetDictionary(temp_flag._Dictionary_Flag_Play, temp_parse[7]);
        loadManager._data._logic_data = temp_parse[8];

        string[] temp_point_parse = temp_parse[6].Split('#');
        // Each '#' piece becomes the integer at the same index of _Parem.
        for (int i = 0; i < temp_point_parse.Length; i++)
        {
            loadManager._data._Parem[i] = int.Parse(temp_point_parse[i]);
        }
        loadManager.ChangeScene("02_Game");
    }
    void Do_load(string name)
    {
        string temp_data = PlayerPrefs.GetString("slot" + ((4 * PageNum) + int.Parse(name)).ToString().PadLeft(2, '0'));
        // Loading asks for confirmation even for a filled slot, and an empty slot is ignored.
        if (temp_data == string.Empty)
        {
            return;
        }
        transform.Find("YesNo_Parent").gameObject.SetActive(true);
    }
    #endregion
}
