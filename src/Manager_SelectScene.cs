/*
 * Shows a scene-select screen where a slot is visible only when its object name is found in
 * Manager_Playerprefab._flag_scene. Clicking a slot puts an arrow prefab on it, shows its
 * description box and reveals the "Move" button. "Move" opens a Yes/No popup and blocks the canvas
 * raycaster. "Yes" reads that slot's PlayerPrefs record and hands it to Manager_LoadScene to open
 * "02_Game". Selected carries the clicked slot between these steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 새로운 게임 / 처음부터
/// </summary>
public class Manager_SelectScene : MonoBehaviour
{
    [SerializeField]
    private GameObject Slot_parent; //슬롯 부모
    /// <summary>
    /// Null until the first slot is clicked; Load reads its name, so Move can only succeed after a
    /// slot has been chosen.
    /// </summary>
    [SerializeField]
    private GameObject Selected;    //선택된 슬롯

    private void Start()
    {
        GameObject temp = transform.Find("Button_bot").gameObject;
        for (int i = 0; i < temp.transform.childCount; i++)
        {
            Make_Button_sprite(temp.transform.GetChild(i).gameObject);
        }

        Manager_Playerprefab mpp = Manager_Playerprefab.instance;

        // Every slot gets a button even when hidden; whether it is shown depends only on
        // _flag_scene containing its name.
        for (int i = 0; i < Slot_parent.transform.childCount; i++)
        {
            Make_Button_sprite(Slot_parent.transform.GetChild(i).gameObject);
            if (mpp._flag_scene.Contains(Slot_parent.transform.GetChild(i).name))
            {
                Slot_parent.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Slot_parent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        transform.Find("Canvas").gameObject.GetComponent<Canvas>().worldCamera = GameObject.Find("Camera").transform.Find("GameObject").Find("Camera_Tk2d_default").gameObject.GetComponent<Camera>();

        //예 아니요
        temp = transform.Find("YesNo_Parent").Find("Line").gameObject;
        for (int i = 0; i < temp.transform.childCount; i++)
        {
            Make_Button(temp.transform.GetChild(i).gameObject);
        }

        // Line's parent's parent is this panel, so this hides the panel's own Move button until a
        // slot is picked. The comment box starts hidden too.
        temp.transform.parent.parent.Find("Button_bot").Find("Move").gameObject.SetActive(false);
        transform.Find("Comment").gameObject.SetActive(false);
    }

    private void Make_Button(GameObject temp_go)
    {
        tk2dButton temp = temp_go.AddComponent<tk2dButton>();
        temp.targetScale = 1;
        temp.scaleTime = 0;
        temp.pressedWaitTime = 0;
        temp.ButtonPressedEvent += button_popup;
    }

    /// <summary>
    /// 그림없는 버튼
    /// </summary>
    /// <param name="temp_go"></param>
    private void Make_Button_sprite(GameObject temp_go)
    {
        tk2dButton temp = temp_go.AddComponent<tk2dButton>();
        // Empty sprite names, so pressing changes no sprite.
        temp.buttonDownSprite = string.Empty;
        temp.buttonUpSprite = string.Empty;
        temp.buttonPressedSprite = string.Empty;
        temp.targetScale = 1;
        temp.scaleTime = 0;
        temp.pressedWaitTime = 0;
        temp.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
    }

    private void Temp_button_ButtonPressedEvent(tk2dButton source)
    {
        if (source.name == "Back")
        {
            Manager_CommonData.instance.PlsyButtonSE("se00004");
            if (SceneManager.GetActiveScene().name == "01_Lobby")
            {
                Manager_Lobby.instance.Fade_IN();
                Manager_Lobby.instance.Change_ButtonState(true);
                Destroy(this.gameObject, 0.5f);
            }
            else
            {
                Manager_UI.instance.Show_Fade();
                Destroy(this.gameObject, 0.17f);
            }
        }
        else if (source.name == "Move")
        {
            Manager_CommonData.instance.PlsyButtonSE("se00002");
            transform.Find("YesNo_Parent").gameObject.SetActive(true);
            transform.Find("Canvas").gameObject.GetComponent<GraphicRaycaster>().enabled = false;
        }
        else
        {
            transform.Find("Button_bot").transform.Find("Move").gameObject.SetActive(true);
            ArrowCreate(source.gameObject);
            SetComment(source.name);
            Debug.Log(source.name);
        }
    }

    /// <summary>
    /// 화살표 생성(선택된것)
    /// </summary>
    /// <param name="clicked"></param>
    private void ArrowCreate(GameObject clicked)
    {
        // Clicking the already selected slot returns early and keeps its arrow. Otherwise the
        // previous slot's "Arrow" child is destroyed before a new one is made.
        if (Selected != null)
        {
            if (Selected.name == clicked.name)
            {
                return;
            }
            Destroy(Selected.transform.Find("Arrow").gameObject);
        }

        // The cursor prefab path includes the current language from Manager_CommonData.
        string path = "01_Prefabs/05_ANIMATION/" + Manager_CommonData.instance.Get_Language() + "/010_GenericCursor/010_GenericCursor_150";
        GameObject temp = Resources.Load(path, typeof(GameObject)) as GameObject;
        temp = Instantiate(temp);
        temp.GetComponent<Anim_Color>()._color = new Color(1, 1, 1, 1);
        temp.transform.SetParent(clicked.transform);
        temp.transform.localPosition = new Vector3(0, 0, -1);
        temp.name = "Arrow";

        // Recorded last, so the name check above compares against the previous selection.
        Selected = clicked;
    }

    /// <summary>
    /// 주석 적기
    /// </summary>
    /// <param name="sourceName"></param>
    private void SetComment(string sourceName)
    {
        // The save text uses '/' as a line separator. For "A/BB" the box shows "  A" and "  BB" on
        // two lines and is 2 × 33 = 66 tall.
        string temp_text = Manager_DataBase.instance.get_Save_Text(sourceName);

        transform.Find("Comment").gameObject.SetActive(true);

        string[] splits = temp_text.Split('/');

        int maxLength = 0;
        for (int i = 0; i < splits.Length; i++)
        {
            if (maxLength < splits[i].Length)
            {
                maxLength = splits[i].Length;
            }
        }

        int spaceCount = 0;
        for (int i = 0; i < splits.Length; i++)
        {
            string[] tempSplit = splits[i].Split(' ');
            if (spaceCount < tempSplit.Length - 1)
            {
                spaceCount = tempSplit.Length - 1;
            }
        }

        string commentText = string.Empty;
        for (int i = 0; i < splits.Length; i++)
        {
            commentText += "  " + splits[i];
            if (i != splits.Length - 1)
            {
                commentText += "\n";
            }
        }

        transform.Find("Comment").GetChild(0).gameObject.GetComponent<TextMesh>().text = commentText;
        // The width is read from the renderer's bounds after the text is set, so the box follows
        // the rendered width of the widest line plus 12.5.
        float width = transform.Find("Comment").GetChild(0).gameObject.GetComponent<MeshRenderer>().bounds.size.x;
        Debug.Log(width);
        transform.Find("Comment").gameObject.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(width + 12.5f, splits.Length * 33);
    }

    /// <summary>
    /// 예 아니요
    /// </summary>
    /// <param name="source"></param>
    private void button_popup(tk2dButton source)
    {
        Manager_CommonData.instance.PlsyButtonSE("se00002");

        switch (source.name)
        {
            case "Yes":
                transform.Find("YesNo_Parent").gameObject.SetActive(false);
                Load();
                break;

            case "No":
                transform.Find("YesNo_Parent").gameObject.SetActive(false);
                // Re-enables the raycaster that Move disabled, so the slots respond again.
                transform.Find("Canvas").gameObject.GetComponent<GraphicRaycaster>().enabled = true;
                break;

            default:
                break;
        }
    }

    private void Load()
    {
        // The key is the slot name left-padded with '0' to six characters, e.g. "12" becomes
        // "000012".
        string slotData = PlayerPrefs.GetString(Selected.gameObject.name.PadLeft(6, '0'));
        Debug.LogWarning(slotData);
        // Fields split on '@': [0] XML name, [1] first name, [2] family name, [3] '#'-separated
        // integers, [4] play flags, [5] logic data. A record with fewer than six fields fails at
        // the indexing below.
        string[] splits = slotData.Split('@');

        Manager_LoadScene load = Manager_LoadScene.instance;
        // Starts from XML index "0" rather than a saved position.
        load._isLoadGame = false;
        load._data._XML_Name = splits[0];
        load._data._XML_Index = "0";
        load._data._Player_Name_First = splits[1];
        load._data._Player_Name_Family = splits[2];
        Manager_Flag Flag = Manager_Flag.instance;
        // Play flags are cleared before the slot's flags are loaded, so flags from an earlier play
        // do not carry over.
        Flag.ClearPlay();
        Flag.SetDictionary(Flag._Dictionary_Flag_Play, splits[4]);
        string[] paramSplits = splits[3].Split('#');
        for (int i = 0; i < paramSplits.Length; i++)
        {
            // int.Parse throws on non-numeric text, and _Parem must hold at least as many entries
            // as the record has.
            load._data._Parem[i] = int.Parse(paramSplits[i]);
        }

        load._data._logic_data = splits[5];

        load.ChangeScene("02_Game");
    }
}
