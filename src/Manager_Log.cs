/*
 * Shows the dialogue log as a scrolling list and can jump the game back to a chosen entry.
 * Log_Data holds one entry: speaker name, text lines, a SaveLoadData snapshot, a play-flag string
 * and whether the entry may be selected. Start builds one row per entry from the dialog page's log
 * list, newest first, and names each row by its position. LogClick marks a row, "Move" opens a
 * Yes/No prompt, and "Yes" runs LoadScene, which turns the row name back into a list index and
 * hands the snapshot to Manager_LoadScene before switching to 02_Game.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Utage;

/// <summary>
/// Serializable record for one log entry. Its properties read and write the fields directly, with
/// no checks.
/// </summary>
[System.Serializable]
public class Log_Data
{
    [SerializeField]
    bool isCanClick;
    [SerializeField]
    string text_name;
    /// <summary>
    /// Holds the entry's lines. Start shows only elements 0 to 2.
    /// </summary>
    [SerializeField]
    string[] text = new string[4];
    /// <summary>
    /// Snapshot copied into Manager_LoadScene when the player jumps back to this entry.
    /// </summary>
    [SerializeField]
    SaveLoadData data;
    [SerializeField]
    string playflag;


    public bool _isCanClick
    {
        get
        {
            return isCanClick;
        }

        set
        {
            isCanClick = value;
        }
    }
    public string _text_name
    {
        get
        {
            return text_name;
        }

        set
        {
            text_name = value;
        }
    }

    public string[] _text
    {
        get
        {
            return text;
        }

        set
        {
            text = value;
        }
    }

    public SaveLoadData _data
    {
        get
        {
            return data;
        }

        set
        {
            data = value;
        }
    }

    public string _playflag
    {
        get
        {
            return playflag;
        }

        set
        {
            playflag = value;
        }
    }
}

public class Manager_Log : MonoBehaviour
{
    /// <summary>
    /// The highlighted row, or null. Its name is its row number, which LoadScene parses.
    /// </summary>
    [SerializeField]
    GameObject Selected_go = null;

    [SerializeField]
    List<Log_Data> temp_List = new List<Log_Data>();
    // Use this for initialization
    void Start()
    {
        this.transform.Find("Canvas").gameObject.GetComponent<Canvas>().worldCamera = Manager_Game.instance._main_camera;

        GameObject CG_Back = this.transform.Find("Button_bot").gameObject;

        for (int i = 0; i < CG_Back.transform.childCount; i++)
        {
            Make_Button_sprite(CG_Back.transform.GetChild(i).gameObject);
        }

        temp_List = Manager_Story.instance.manager_dialog._page._Log_List;
        int temp_List_count = temp_List.Count;

        string _url = "01_Prefabs/99_DEFAULT/01_Common/03_Log/Default_Log";
        GameObject temp_go;

        Transform contentTrans = this.transform.Find("Canvas").Find("Scroll_Logic").Find("Viewport").Find("Content");

        // Content is 760 wide and 120 tall per entry, so 5 entries give a height of 600.
        contentTrans.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(760, 120 * temp_List_count);
        for (int i = 0; i < temp_List_count; i++)
        {
            temp_go = Resources.Load(_url, typeof(GameObject)) as GameObject;
            temp_go = Instantiate(temp_go, contentTrans);
            // Row i sits at y = i*120 and is named i. It shows entry Count-1-i, so with 5 entries
            // row 0 shows temp_List[4], the last item in the list.
            temp_go.transform.localPosition = new Vector3(0, i * 120, -1);
            temp_go.name = i.ToString();

            Log_Data log_data = temp_List[temp_List_count - 1 - i];
            temp_go.transform.GetChild(0).gameObject.GetComponent<UguiNovelText>().text = log_data._text_name;
            for (int j = 1; j < 4; j++)
            {
                temp_go.transform.GetChild(j).gameObject.GetComponent<UguiNovelText>().text = RemoveColor(log_data._text[j - 1]);
            }
        }

        for (int i = 0; i < temp_List_count; i++)
        {
            Log_Data log_data = temp_List[temp_List_count - 1 - i];

            // Child i of Content is taken to be row i, which holds only if Content had no children
            // before the loop above.
            GameObject target = contentTrans.transform.GetChild(i).gameObject;
            if (log_data._isCanClick)
            {
                Button btn = target.GetComponent<Button>();
                // target is declared inside the loop body, so each listener captures its own row.
                btn.onClick.AddListener(() => { LogClick(target); });

                for (int j = 0; j < 4; j++)
                {
                    target.transform.GetChild(j).gameObject.GetComponent<UguiNovelText>().color = new Color(1, 1, 1, 1);
                }
            }
            else
            {
                for (int j = 0; j < 4; j++)
                {
                    target.transform.GetChild(j).gameObject.GetComponent<UguiNovelText>().color = new Color(0.6f, 0.6f, 0.6f, 1);
                }
            }

        }

        GameObject YesNo = this.transform.Find("YesNo_Parent").Find("Line").gameObject;
        for (int i = 0; i < YesNo.transform.childCount; i++)
        {
            Make_Button(YesNo.transform.GetChild(i).gameObject);
        }




        this.transform.Find("Button_bot").Find("Move").gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows Move, resets the previous row's outlines to translucent black and gives the new row
    /// translucent red. The first four children of every row need an Outline component.
    /// </summary>
    public void LogClick(GameObject temp_go)
    {
        this.transform.Find("Button_bot").Find("Move").gameObject.SetActive(true);

        Manager_CommonData.instance.PlsyButtonSE("se00002");
        // Restore the outline colour of the previous selection
        if (Selected_go != null)
        {
            for (int i = 0; i < 4; i++)
            {
                Selected_go.transform.GetChild(i).gameObject.GetComponent<Outline>().effectColor = new Color(0, 0, 0, 0.5f);
            }
        }

        // Highlight the selected entry
        for (int i = 0; i < 4; i++)
        {
            temp_go.transform.GetChild(i).gameObject.GetComponent<Outline>().effectColor = new Color(1, 0, 0, 0.5f);
        }

        // Remember the selected entry
        Selected_go = temp_go;
    }

    /// <summary>
    /// Splitting on '&lt;' and '&gt;' puts text outside tags at even indices and tag contents at
    /// odd ones, as long as tags are well formed. Tags mentioning color or size are dropped, dash
    /// tags are rebuilt with brackets, and any other tag keeps only its inner text. For example,
    /// "&lt;color=red&gt;Hi&lt;/color&gt;" splits to "", "color=red", "Hi", "/color", "" and
    /// returns "Hi".
    /// </summary>
    string RemoveColor(string temp_str)
    {
        // Without tags the text is returned unchanged
        if (temp_str.Contains("<") == false)
        {
            return temp_str;
        }

        string[] temp_arr = temp_str.Split('<', '>');
        string ret_str = string.Empty;
        for (int i = 0; i < temp_arr.Length; i++)
        {
            if (i % 2 == 1 && (temp_arr[i].Contains("color")
                || temp_arr[i].Contains("size")))
            {
                temp_arr[i] = string.Empty;
            }

            if (i % 2 == 1 && temp_arr[i].Contains("dash"))
            {
                temp_arr[i] = "<" + temp_arr[i] + ">";
            }

            ret_str += temp_arr[i];
        }
        return ret_str;
    }
    #region Button
    void Make_Button(GameObject temp_go)
    {
        tk2dButton temp_button = temp_go.AddComponent<tk2dButton>();

        temp_button.targetScale = 1;
        temp_button.scaleTime = 0.0f;
        temp_button.pressedWaitTime = 0.0f;


        temp_button.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(Temp_button_ButtonPressedEvent1);
    }

    /// <summary>
    /// Yes hides the prompt and loads the entry. No hides it and re-enables the canvas raycaster
    /// that Move disabled.
    /// </summary>
    void Temp_button_ButtonPressedEvent1(tk2dButton source)
    {
        Manager_CommonData temp_comm_data = Manager_CommonData.instance;
        switch (source.name)
        {
            case "Yes":
                temp_comm_data.PlsyButtonSE("se00002");
                this.transform.Find("YesNo_Parent").gameObject.SetActive(false);
                LoadScene();
                break;
            case "No":
                temp_comm_data.PlsyButtonSE("se00002");
                this.transform.Find("YesNo_Parent").gameObject.SetActive(false);
                this.transform.Find("Canvas").gameObject.GetComponent<GraphicRaycaster>().enabled = true;
                break;
        }
    }

    void LoadScene()
    {
        // This reverses the row mapping from Start, so with 5 entries row "0" gives index 4.
        Log_Data temp = temp_List[temp_List.Count - 1 - int.Parse(Selected_go.name)];

        Manager_LoadScene temp_scene = Manager_LoadScene.instance;
        temp_scene._isLoadGame = true;

        temp_scene._data._XML_Name = temp._data._XML_Name;
        temp_scene._data._XML_Index = temp._data._XML_Index;
        temp_scene._data._Player_Name_Family = temp._data._Player_Name_Family;
        temp_scene._data._Player_Name_First = temp._data._Player_Name_First;

        temp_scene._data._logic_data = temp._data._logic_data;

        Manager_Flag temp_flag = Manager_Flag.instance;

        temp_flag.ClearPlay();
        temp_flag.SetDictionary(temp_flag._Dictionary_Flag_Play, temp._playflag);

        temp_scene._data._Parem = temp._data._Parem;
        

        temp_scene.ChangeScene("02_Game");

    }

    /// <summary>
    /// Unlike Manager_Extra's version, only the pressed state switches to the "_01" variant of a
    /// "_00" sprite; down and up keep the current sprite.
    /// </summary>
    void Make_Button_sprite(GameObject temp_go)
    {
        tk2dButton temp_button = temp_go.AddComponent<tk2dButton>();

        tk2dSprite temp_sp = temp_go.GetComponent<tk2dSprite>();
        string str = temp_sp.CurrentSprite.name;

        if (str.Contains("_00"))
        {
            temp_button.buttonDownSprite = str;
            temp_button.buttonUpSprite = str;
            temp_button.buttonPressedSprite = str.Replace("_00", "_01");
        }
        else
        {
            temp_button.buttonDownSprite = str;
            temp_button.buttonUpSprite = str;
            temp_button.buttonPressedSprite = str;
        }

        temp_button.targetScale = 1;
        temp_button.scaleTime = 0.0f;
        temp_button.pressedWaitTime = 0.0f;


        temp_button.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(Temp_button_ButtonPressedEvent);
    }

    void Temp_button_ButtonPressedEvent(tk2dButton source)
    {
        Manager_CommonData temp_comm_data = Manager_CommonData.instance;
        switch (source.name)
        {
            case "Back":
                temp_comm_data.PlsyButtonSE("se00004");
                Manager_UI.instance.Show_Fade();
                Destroy(this.gameObject, 0.17f);
                break;
            case "Move":
                // Move does nothing without a selected row. Disabling the GraphicRaycaster stops
                // the list rows from taking clicks while the Yes/No prompt is open.
                if (Selected_go != null)
                {
                    temp_comm_data.PlsyButtonSE("se00002");
                    this.transform.Find("Canvas").gameObject.GetComponent<GraphicRaycaster>().enabled = false;
                    this.transform.Find("YesNo_Parent").gameObject.SetActive(true);
                }


                break;
        }
    }
    #endregion
}
