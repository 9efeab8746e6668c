/*
 * Prepares a round of choices. OnPlay sets the parent's start flag, clears the game type, disables
 * the menu, loads the round's data list by the action's number and hands it to the parent. It then
 * hides the text window and any leftover next object, and fills one button child per data entry
 * after the first, with text left invisible for a later fade. Entries that use courage get a
 * courage icon, and grey text when courage is zero. Choice_Setting_End finishes the setup.
 */
using UnityEngine;
using System.Collections.Generic;

public class LIARSART_START : MonoBehaviour , IChildGenericManager {
    [SerializeField]
    Manager_Liarsart          parent_manager = null;

    [SerializeField]
    List<Liarsart_Data>		temp_data;

    string TAG = "LIARSART_START";

    public void OnPlay (Actions action) {
        string[] temp = { "no" };
        if (IsContain (action, temp)) {
            parent_manager._isStart = true;
            MonoSingleton<Manager_Game>.instance.Change_Game_Type(Enum_Game_Type.NONE);
            MonoSingleton<Manager_UI>.instance.Change_Menu_State(false);
            //データ取得
            temp_data = MonoSingleton<Manager_DataBase>.instance.get_Liarsart_list (action.NO);
            parent_manager.ld=temp_data;

            //ボタンのオブジェクトの文字をデータに変更
            MonoSingleton<Manager_Story>.instance.manager_else._textwin_out.TextWinOut ();
            parent_manager._liarsart_next.Destroy_Next();

            // Entry 0 is skipped because LIARSART_ANIM uses its _id_title as the title animation
            // name. Entry i+1 fills button child i, so a list of four entries fills children 0 to
            // 2, and the parent needs at least Count - 1 children.
            for (int i = 0; i < temp_data.Count - 1; i++) {
                GameObject choice = parent_manager.Parent_Button.transform.GetChild (i).gameObject;
                Liarsart_Data ld=temp_data[i+1];

                Set_Text(choice,Get_TextData(ld._liarsart_text),Get_IsUseCourage(ld._courage_get));
                Set_Mark(choice,Get_IsClicked(ld._return_flag));
                if(Get_IsUseCourage(ld._courage_get))
                {
                    Set_CouragePoint(choice);
                }

            }
//			データから行った選択のセッティング(必要ならononext)
            parent_manager.Choice_Setting_End(action.NO);
        } else {
            ShowLog (EnumLogKind.ERROR, "Action not contain checkString");
        }
    }

    //選択者の文字を有効に選択文と必要ならば使用したかどうかの判定を表示(trueの時はMARKが必要と判定)
    void Set_Text(GameObject choice,string text, bool useCourage)
    {
        GameObject g = choice.transform.Find ("text").gameObject;
        g.SetActive (true);
        TextMesh temp_text = g.GetComponent<TextMesh> ();
        temp_text.text = text;
        // Alpha stays 0 here; the grey for a courage choice with no points left also keeps alpha
        // 0, so only the RGB part differs.
        temp_text.color = new Color (1, 1, 1, 0);
        if(useCourage)
        {
            if(MonoSingleton<Manager_Game>.instance._courage_point==0)
            {
                temp_text.color=new Color(0.5f,0.5f,0.5f,0);
            }
        }
    }

    //マーク判定の表示
    void Set_Mark(GameObject choice,bool isShow)
    {
        GameObject g = choice.transform.Find ("mark").gameObject;
        g.SetActive (isShow);
        tk2dSprite temp = g.GetComponent<tk2dSprite> ();
        temp.color = new Color (1, 1, 1, 0);
    }

    void Set_CouragePoint(GameObject choice)
    {
        //テキストが出たあと出るアニメをとるので設定
        GameObject temp=MonoSingleton<Manager_Story>.instance.manager_animation.CreateAnim("060","001");
        Anim_Manager am_temp = temp.GetComponent<Anim_Manager> ();
        am_temp.UseTweenColor (new Color (1, 1, 1, 0), new Color (1, 1, 1, 1), 0, 0.4f);
        temp.transform.SetParent(choice.transform,false);
        temp.transform.localScale=new Vector3(0.75f,0.7556f,1f);
        temp.transform.localPosition=new Vector3(-295.0f,0.0f,-4.0f);
        temp.SetActive(false);
    }

    //通信で貰うデータの変化
    string Get_TextData(Data_Text dt)
    {
        return dt._text_eng;
    }

    bool Get_IsClicked(string flag_id)
    {
        Manager_Flag mf = MonoSingleton<Manager_Flag>.instance;
        string _flag = mf.GetDictionaryValue (mf._Dictionary_Flag_System, flag_id);
        // Only the exact string "false" counts as not clicked; any other returned string shows the
        // mark.
        if (_flag == "false") {
            return false;
        } else {
            return true;
        }
    }

//　未使用済み = 1　使用済み = 2　使用する = -1
    bool Get_IsUseCourage(string courage)
    {
        // Only "-1" means the choice uses courage; "1", "2" and any other string return false.
        switch(courage)
        {
            case "-1":
                return true;
            default:
                return false;

        }
    }

    public void CallComplete () {
        parent_manager.OnComplete (TAG);
    }

    public void ShowLog (EnumLogKind kind, string text) {
    }

    public bool IsContain (Actions _actions, string[] _string) {
        return true;
    }
}
