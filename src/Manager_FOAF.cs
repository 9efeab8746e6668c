/*
 * Shows a paged list of file entries, six per page, and for a chosen entry a title sprite and
 * scrollable comment text. Start caches the canvas, the scroll Content and its first Text child,
 * wires the children of "Button_bot" and "Button" to one press handler, and draws page 0.
 * ChangePage and ClickText both use those cached references. ChangePage also stores now_page,
 * which ClickText needs to map a row back to its use_data index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Manager_FOAF : MonoBehaviour
{
    /// <summary>
    /// Record IDs passed to GetFOAF. Entry 6*page+i feeds row i of that page, so the array length
    /// sets how many rows get filled.
    /// </summary>
    [SerializeField]
    int[] use_data;

    /// <summary>
    /// Title sprite names indexed like use_data, so every index that can be clicked must also exist
    /// here.
    /// </summary>
    [SerializeField]
    string[] ust_name;

    [SerializeField]
    int now_page = 0;

    UnityEngine.UI.Text text = default(UnityEngine.UI.Text);
    Canvas canvas = default(Canvas);
    RectTransform recttrans = null;
    // Use this for initialization
    void Start()
    {
        canvas = this.transform.Find("Canvas").gameObject.GetComponent<Canvas>();
        recttrans = this.transform.Find("Canvas").Find("Scroll_Logic").Find("Viewport").Find("Content").gameObject.GetComponent<RectTransform>();
        text = recttrans.gameObject.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>();
        GameObject CG_Back = this.transform.Find("Button_bot").gameObject;

        for (int i = 0; i < CG_Back.transform.childCount; i++)
        {
            Make_Button_sprite(CG_Back.transform.GetChild(i).gameObject);
        }

        GameObject CG_Btn = this.transform.Find("Button").gameObject;

        for (int i = 0; i < CG_Btn.transform.childCount; i++)
        {
            Make_Button_sprite(CG_Btn.transform.GetChild(i).gameObject);
        }

        canvas.worldCamera = GameObject.Find("Camera").transform.Find("GameObject").Find("Camera_Tk2d_default").gameObject.GetComponent<Camera>(); ;

        ChangePage(0);
    }

    void ChangePage(int page)
    {
        text.text = string.Empty;

        now_page = page;

        // Covers every Button_bot child except the last, which takes no page sprite; child i
        // stands for page i. For page 1, child 1 gets "number02_01" and the others get their "_00"
        // sprite.
        for (int i = 0; i < this.transform.Find("Button_bot").childCount - 1; i++)
        {
            if (i == page)
            {
                this.transform.Find("Button_bot").GetChild(i).gameObject.GetComponent<tk2dSprite>().SetSprite("number" + (i + 1).ToString("D2") + "_01");
            }
            else
            {
                this.transform.Find("Button_bot").GetChild(i).gameObject.GetComponent<tk2dSprite>().SetSprite("number" + (i + 1).ToString("D2") + "_00");
            }
        }

        recttrans.transform.localPosition = new Vector3(recttrans.transform.localPosition.x, 0, recttrans.transform.localPosition.z);


        this.transform.Find("BackSprite").Find("Title").gameObject.SetActive(false);

        GameObject CG_Btn = this.transform.Find("Button").gameObject;

        // All six rows are reset to the off sprite and full-alpha text first, because the fill
        // loop below only dims locked rows and never restores them.
        for (int i = 0; i < 6; i++)
        {
            CG_Btn.transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().SetSprite("back03_off");
            CG_Btn.transform.GetChild(i).GetChild(0).gameObject.GetComponent<TextMesh>().color = new Color(1, 1, 1, 1);
        }

        GameObject CG_Btn_text = this.transform.Find("Button").gameObject;

        for (int i = 0; i < 6; i++)
        {
            // For page 1 and i 2 the entry is 8, labelled "File No.009"; entries past the end of
            // use_data leave the row empty. The "??????" and empty labels are what the press
            // handler checks to ignore a row.
            if ((6 * page) + i < use_data.Length)
            {
                FOAF temp_foaf = Manager_DataBase.instance.GetFOAF(use_data[(6 * page) + i]);

                if (Manager_Flag.instance.GetDictionaryValue(Manager_Flag.instance._Dictionary_Flag_System, temp_foaf._check_get_flag) == "true")
                {
                    string temp_str = temp_foaf._data_text._text_eng;
                    if (temp_str.Length > 9)
                    {
                        temp_str = temp_str.Remove(9) + "…";
                    }

                    CG_Btn_text.transform.GetChild(i).GetChild(0).gameObject.GetComponent<TextMesh>().text = "File No." + (((6 * page) + i + 1).ToString("D3")) + " - " + temp_str;
                }
                else
                {
                    CG_Btn_text.transform.GetChild(i).GetChild(0).gameObject.GetComponent<TextMesh>().text = "File No." + (((6 * page) + i + 1).ToString("D3")) + " - " + "??????";
                    CG_Btn_text.transform.GetChild(i).GetChild(0).gameObject.GetComponent<TextMesh>().color = new Color(1, 1, 1, 0.6f);
                }
            }
            else
            {
                CG_Btn_text.transform.GetChild(i).GetChild(0).gameObject.GetComponent<TextMesh>().text = string.Empty;
            }
        }
    }
    #region Button
    /// <summary>
    /// Adds a tk2dButton with empty state sprite names and zero scale and wait times, and
    /// subscribes the shared press handler.
    /// </summary>
    void Make_Button_sprite(GameObject temp_go)
    {
        tk2dButton temp_button = temp_go.AddComponent<tk2dButton>();
        temp_button.buttonDownSprite = string.Empty;
        temp_button.buttonUpSprite = string.Empty;
        temp_button.buttonPressedSprite = string.Empty;
        temp_button.targetScale = 1;
        temp_button.scaleTime = 0.0f;
        temp_button.pressedWaitTime = 0.0f;


        temp_button.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(Temp_button_ButtonPressedEvent);
    }

    void Temp_button_ButtonPressedEvent(tk2dButton source)
    {
        Manager_CommonData temp_comm_data = Manager_CommonData.instance;
        if (source.name == "Back")
        {
            temp_comm_data.PlsyButtonSE("se00004");


            // In 01_Lobby the lobby fades and this screen is destroyed after 0.5 s; elsewhere
            // Manager_UI fades and it is destroyed after 0.17 s.
            if (SceneManager.GetActiveScene().name == "01_Lobby")
            {
                Manager_Lobby.instance.Fade_IN();

                Destroy(this.gameObject, 0.5f);
            }
            else
            {
                Manager_UI.instance.Show_Fade();
                Destroy(this.gameObject, 0.17f);
            }
        }
        else if (source.name.Contains("btn"))
        {
            // Rows are recognised by "btn" in their name. Locked and empty rows are rejected by
            // reading the label ChangePage wrote, not by checking the flag again.
            Manager_CommonData.instance.PlsyButtonSE("se00002");

            if (source.gameObject.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text.Contains("??????"))
            {
                return;
            }
            else if (source.gameObject.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text == string.Empty)
            {
                return;
            }
            Debug.Log(source.name);
            ClickText(source.gameObject);
        }
        else
        {
            // Any other pressed object is a page button named with its 1-based page number, so "2"
            // opens page 1. A non-numeric name makes int.Parse throw.
            ChangePage(int.Parse(source.name) - 1);
        }
    }
    void ClickText(GameObject Clicked)
    {
        recttrans.transform.localPosition = new Vector3(recttrans.transform.localPosition.x, 0, recttrans.transform.localPosition.z);
        GameObject btn_go = this.transform.Find("Button").gameObject;
        for (int i = 0; i < 6; i++)
        {
            btn_go.transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().SetSprite("back03_off");
        }
        Clicked.GetComponent<tk2dSprite>().SetSprite("back03_on");

        // Row names have the form "btn_N" with N from 1 to 6, so on now_page 1 "btn_3" selects
        // index 8.
        int select_Index = ((now_page * 6) + int.Parse(Clicked.name.Replace("btn_", string.Empty))) - 1;

        this.transform.Find("BackSprite").Find("Title").gameObject.SetActive(true);
        this.transform.Find("BackSprite").Find("Title").gameObject.GetComponent<tk2dSprite>().SetSprite(ust_name[select_Index]);
        Debug.Log(select_Index);
        FOAF temp = Manager_DataBase.instance.GetFOAF(use_data[select_Index]);

        string temp_str = string.Empty;

        temp_str = temp._data_comment._text_eng;

        // Each '/' in the comment becomes a line break, and the Content height is 30 per line, so
        // "a/b/c" gives 3 lines and a height of 90.
        int slash_num = temp_str.Split('/').Length;
        temp_str = temp_str.Replace('/', '\n');

        text.text = temp_str;
        recttrans.sizeDelta = new Vector2(recttrans.sizeDelta.x, slash_num * 30);
    }
    #endregion
}
