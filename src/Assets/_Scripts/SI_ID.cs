/*
 * Fills the next free choice slot from the Selectinfo_Data that an action's NO selects, then adds
 * that entry to the manager's sd list and reports completion. The slot used is Parent_Button child
 * sd.Count, so the first SI_ID action after a reset fills child 0, the second fills child 1, and
 * so on. Text, mark and courage icon are left transparent so SI_SI END can fade them in.
 */
using UnityEngine;

public class SI_ID : MonoBehaviour , IChildGenericManager
{
    [SerializeField] Manager_SI parent_manager;

    private string TAG = "SI_ID";

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[]{"no"};
        if (IsContain(action, checkString))
        {
            Manager_DataBase mdb = Manager_DataBase.instance;
            Selectinfo_Data sd = mdb.get_Selectinfo_Data(action.NO);

            // This must run before parent_manager.sd.Add below, since sd.Count is the slot index;
            // a fourth entry with only three buttons makes GetChild throw.
            GameObject temp_go = parent_manager.Parent_Button.transform.GetChild(parent_manager.sd.Count).gameObject;

            Set_Text(temp_go , Get_TextData(sd._Selectinfo_text) , Get_IsUseCourage(sd._courage_need));
            Set_Mark(temp_go , Get_IsClicked(sd._return_flag));
            if (Get_IsUseCourage(sd._courage_need))
                Set_CouragePoint(temp_go);

            parent_manager.sd.Add(sd);

            CallComplete();
        }else
        {
            ShowLog(EnumLogKind.ERROR , "Action not contain checkString");
        }
    }

    string Get_TextData(Data_Text dt)
    {
        return dt._text_eng;
    }

    /// <summary>
    /// Only the exact value "false" counts as not yet picked; any other value shows the mark as
    /// already chosen.
    /// </summary>
    bool Get_IsClicked(string flag_id)
    {
        Manager_Flag mf = Manager_Flag.instance;
        string value = mf.GetDictionaryValue(mf._Dictionary_Flag_System , flag_id);
        
        if(value == "false")
        {
            return false;
        }
        return true;        
    }

    /// <summary>
    /// Only "1" means courage is needed; every other value returns false.
    /// </summary>
    bool Get_IsUseCourage(string courage)
    {
        switch (courage) {
        case "0":
            return false;
        case "1":
            return true;
        }
        return false;
    }

    void Set_Text(GameObject choice , string text , bool useCourage)
    {
        GameObject text_go = choice.transform.Find("text").gameObject;
        text_go.SetActive(true);
        text_go.GetComponent<TextMesh>().text = text;
        Color color = new Color(1, 1, 1, 0);
        // Choices the player cannot afford are tinted grey, still at alpha 0.
        if(useCourage && Manager_Game.instance._courage_point == 0)
            color = new Color(0.5f, 0.5f, 0.5f, 0);
        text_go.GetComponent<TextMesh>().color = color;
    }

    void Set_Mark(GameObject choice , bool isShow)
    {
        GameObject mark_go = choice.transform.Find("mark").gameObject;
        mark_go.SetActive(isShow);
        mark_go.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
    }

    /// <summary>
    /// The icon becomes the button's third child, which Manager_SI finds by child index 2.
    /// </summary>
    void Set_CouragePoint(GameObject choice)
    {
        GameObject courage_point = Manager_Story.instance.manager_animation.CreateAnim("060" , "001");
        courage_point.transform.SetParent(choice.transform , false);
        courage_point.transform.localScale = new Vector3(0.75f, 0.7556f , 1);
        courage_point.transform.localPosition = new Vector3(-295, 0 , -4);
    }

    public void CallComplete()
    {
        parent_manager.OnComplete(TAG);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {

    }
		
	public bool IsContain(Actions _actions , string[] _string) 
	{
		return true;
	}

}
