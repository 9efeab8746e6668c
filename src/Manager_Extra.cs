/*
 * Sets up a menu of sprite buttons and routes their presses by object name. Awake turns the first
 * four children of "Button" and every child of "Button_bot" into tk2dButtons that share one
 * handler. "Back" in the 01_Lobby scene fades the lobby, calls Change_ButtonState(true) and
 * destroys this menu after 0.5 s. Each of the four named entries fades the lobby and, 0.5 s later,
 * instantiates a prefab whose Resources path depends on the current language and story kind.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Manager_Extra : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        // The loop count is fixed, so "Button" must have at least four children, and any fifth
        // child gets no tk2dButton.
        for (int i = 0; i < 4; i++)
        {
            Make_Button_sprite(transform.Find("Button").GetChild(i).gameObject);
        }
        GameObject CG_Back = transform.Find("Button_bot").gameObject;

        for (int i = 0; i < CG_Back.transform.childCount; i++)
        {
            Make_Button_sprite(CG_Back.transform.GetChild(i).gameObject);
        }
    }
    #region Button
    /// <summary>
    /// Adds a tk2dButton and picks its state sprites from the sprite the object shows now. A name
    /// containing "_00" maps to its "_01" variant for all three states, so "extra_cg_00" gives
    /// "extra_cg_01" for down, up and pressed; any other name is used as is. With a target scale of
    /// 1 and zero scale and wait times, a press has no scaling or delay.
    /// </summary>
    void Make_Button_sprite(GameObject temp_go)
    {
        tk2dButton temp_button = temp_go.AddComponent<tk2dButton>();

        tk2dSprite temp_sp = temp_go.GetComponent<tk2dSprite>();
        string str = temp_sp.CurrentSprite.name;

        if (str.Contains("_00"))
        {
            temp_button.buttonDownSprite = str.Replace("_00", "_01");
            temp_button.buttonUpSprite = str.Replace("_00", "_01");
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
        // Buttons are told apart only by their GameObject name, so renaming one in the prefab
        // silently disconnects it. Outside 01_Lobby, "Back" calls PlsyButtonSE and does nothing
        // else.
        if (source.name == "Back")
        {
            Manager_CommonData.instance.PlsyButtonSE("se00004");


            if (SceneManager.GetActiveScene().name == "01_Lobby")
            {
                Manager_Lobby.instance.Fade_IN();
                Manager_Lobby.instance.Change_ButtonState(true);

                Destroy(this.gameObject, 0.5f);
            }
        }
        else
        {
            switch (source.name)
            {
                case "Story_Later":
                    Manager_CommonData.instance.PlsyButtonSE("se00002");
                    Manager_Lobby.instance.Fade_IN();

                    // Invoke finds the method by its name string, so InvokeAfter and its siblings
                    // must keep exactly these names. Names that match no case fall through and do
                    // nothing.
                    Invoke("InvokeAfter", 0.5f);
                    break;
                case "Ending_List":
                    Manager_CommonData.instance.PlsyButtonSE("se00002");
                    Manager_Lobby.instance.Fade_IN();

                    Invoke("InvokeEnding", 0.5f);
                    break;
                case "FOAF":
                    Manager_CommonData.instance.PlsyButtonSE("se00002");
                    Manager_Lobby.instance.Fade_IN();

                    Invoke("InvokeFoaf", 0.5f);
                    break;
                case "CG":
                    Manager_CommonData.instance.PlsyButtonSE("se00002");
                    Manager_Lobby.instance.Fade_IN();

                    Invoke("InvokeCG", 0.5f);
                    break;
            }
        }
    }
    #endregion

    void InvokeCG()
    {
        // The path is 01_Prefabs/10_Extra/<language>/<kind>/Manager_CG inside a Resources folder.
        // If no prefab is there, Resources.Load returns null and Instantiate throws.
        string _url = "01_Prefabs/10_Extra/" + Manager_CommonData.instance.Get_Language()
             + "/" + Manager_ControllStroy.instance.Get_Kind()
             + "/" + "Manager_CG";

        GameObject temp_go = Resources.Load(_url, typeof(GameObject)) as GameObject;
        Instantiate(temp_go);
    }

    void InvokeFoaf()
    {
        string _url = "01_Prefabs/10_Extra/" + Manager_CommonData.instance.Get_Language()
                                                        + "/" + Manager_ControllStroy.instance.Get_Kind()
                                                        + "/" + "Manager_FOAF";

        GameObject temp_go = Resources.Load(_url, typeof(GameObject)) as GameObject;
        Instantiate(temp_go);
    }

    void InvokeEnding()
    {
        string _url = "01_Prefabs/10_Extra/" + Manager_CommonData.instance.Get_Language()
                                                        + "/" + Manager_ControllStroy.instance.Get_Kind()
                                                        + "/" + "Manager_Ending";

        GameObject temp_go = Resources.Load(_url, typeof(GameObject)) as GameObject;
        Instantiate(temp_go);
    }

    void InvokeAfter()
    {
        string _url = "01_Prefabs/10_Extra/" + Manager_CommonData.instance.Get_Language()
                                                        + "/" + Manager_ControllStroy.instance.Get_Kind()
                                                        + "/" + "Manager_Later";

        GameObject temp_go = Resources.Load(_url, typeof(GameObject)) as GameObject;
        Instantiate(temp_go);
    }
}
