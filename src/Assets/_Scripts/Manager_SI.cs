/*
 * Runs a multiple-choice selection in a story sequence by sending each SI or SI_ID action to its
 * child handler and then handling the player's pick. SI_ID actions add entries to the shared sd
 * list and fill the matching button slot, while SI_SI START and END build and reveal the courage
 * meter, box and choices. A press maps the button to an index, applies its courage cost and gain,
 * and records a flag and the choice number. It then fades everything out over about 1.5 seconds,
 * clears the slots and sd, and signals completion. AddButtonEvent must run before any press can be
 * handled.
 */
using UnityEngine;
using System.Collections.Generic;

public class Manager_SI : MonoBehaviour , IGenericManager
{
    /// <summary>
    /// Receives the completion tags, such as "Manager_SI : SI" once a choice has been fully
    /// dismissed.
    /// </summary>
    [SerializeField] SignalSender _signalComplete;

	public SI_SI _si_si;
    public SI_ID _si_id;

    public GameObject Parent_Sprite;
    public GameObject Parent_Button;

    [SerializeField] GameObject courage_meter;

    [SerializeField] bool is_Tutorial;
	[SerializeField] GameObject si_box;
    [SerializeField] GameObject background;

    private string TAG = "Manager_SI";

    /// <summary>
    /// Holds one entry per filled choice, and entry i describes Parent_Button child i, because
    /// SI_ID fills the slot at index sd.Count before adding.
    /// </summary>
    public List<Selectinfo_Data> sd = new List<Selectinfo_Data>();

    /// <summary>
    /// SI_SI replaces this object on START and Create_UseCourageAnim replaces it when a point is
    /// spent, so read it at the time of use.
    /// </summary>
    public GameObject _courage_meter
    {
        get
        {
            return courage_meter;
        }
        set
        {
            courage_meter = value;
        }
    }

    public bool _is_tutorial
    {
        get
        {
            return is_Tutorial;
        }
        set
        {
            is_Tutorial = value;
        }
    }


	public GameObject _si_box
	{
		get
		{
			return si_box;
		}
		set
		{
			si_box = value;
		}
	}

    public GameObject _background
    {
        get
        {
            return background;
        }
        set
        {
            background = value;
        }
    }

    public void OnPlay(Actions action)
    {
        // Categories other than SI and SI_ID get null here and only reach ShowLog, which is empty.
        IChildGenericManager temp = GetTargetScript(action.CATEGORY);
        if (temp != null)
        {
            temp.OnPlay(action);
        }
        else
            ShowLog(EnumLogKind.ERROR, " category is error");
    }

    public IChildGenericManager GetTargetScript(EnumCategory category)
    {
        switch (category)
        {
            case EnumCategory.SI:
                return _si_si;
            case EnumCategory.SI_ID:
                return _si_id;

            default:
                return null;
        }
    }

    /// <summary>
    /// Every child of Parent_Button must carry a tk2dButton. Each call adds another subscription,
    /// so calling it twice would run Click_Button twice per press.
    /// </summary>
    public void AddButtonEvent()
    {
        for (int i = 0; i < Parent_Button.transform.childCount; i++) {
            tk2dButton temp_button = Parent_Button.transform.GetChild(i).gameObject.GetComponent<tk2dButton>();
            temp_button.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
            temp_button.ButtonDownEvent += Temp_button_ButtonDownEvent;
            temp_button.ButtonUpEvent += Temp_button_ButtonUpEvent;
        }
    }

    void Temp_button_ButtonUpEvent (tk2dButton source)
    {
    }

    void Temp_button_ButtonDownEvent (tk2dButton source)
    {
    }

    /// <summary>
    /// Maps the pressed button's name to its slot; names other than Choice1 to Choice3 leave index
    /// at -1.
    /// </summary>
    void Temp_button_ButtonPressedEvent (tk2dButton source)
    {
        int index = -1;
        switch (source.name) {
            case "Choice1":
                index = 0;
                break;
            case "Choice2":
                index = 1;
                break;
            case "Choice3":
                index = 2;
                break;
        }

        Click_Button(index);
    }

    void Click_Button(int index)
    {
		Manager_Game mg = Manager_Game.instance;
        float time = 0.3f;

        // This is checked before Create_UseCourageAnim lowers the point count.
        bool isUseCourage = Check_UseCourage(index);

        // _courage_get must be an integer string or int.Parse throws before any state changes; for
        // example "2" adds 2 to param_point[15].
        int courage_point = int.Parse(sd[index]._courage_get);
        Manager_Story.instance.manager_if._param.param_point[15] += courage_point;

        Create_SelectAnim(index , isUseCourage);
        // Blocks further presses for the rest of this selection; only ShowChoice in the next
        // selection turns colliders back on.
        Change_Button_Colider(false);
        if (isUseCourage)
            Create_UseCourageAnim();

        // The unchosen choices fade over 0.3 s, while the chosen one stays visible until Off_SI.
        for (int i = 0; i < sd.Count; i++) {
            if(i != index)
            {
                GameObject select_go = Parent_Button.transform.GetChild(i).gameObject;

                GameObject text_go = select_go.transform.Find("text").gameObject;
                HideText(text_go , mg , time);
                GameObject mark_go = select_go.transform.Find("mark").gameObject;
                if(mark_go.activeSelf)
                    HideMark(mark_go , mg , time);

                if(select_go.transform.childCount > 2)
                {
                    GameObject courage_go = select_go.transform.GetChild(2).gameObject;
                    HideCourage(courage_go , mg , time);
                }
            }
        }

        Manager_Flag mf = Manager_Flag.instance;
        // Tutorial runs do not set this choice's return flag to "true", which is the flag SI_ID
        // reads to show the mark.
        if (!is_Tutorial) {
            mf.AddDictionary(mf._Dictionary_Flag_System, sd[index]._return_flag, "true");
        }

        Manager_Story.instance.manager_if._ifrv.choiceNum = index;
        // Off_SI is invoked by name after 1 s, which leaves time for the select animation;
        // renaming Off_SI breaks this call without a compile error.
        Invoke("Off_SI" , 1);
    }

    /// <summary>
    /// Sets the colliders of the first sd.Count buttons. A choice that needs courage stays disabled
    /// while the courage point is 0, so calling this with true and 0 points leaves only free
    /// choices clickable.
    /// </summary>
    public void Change_Button_Colider(bool isCanClick)
    {
        for (int i = 0; i < sd.Count; i++) {
            GameObject button_go = Parent_Button.transform.GetChild(i).gameObject;
            button_go.GetComponent<BoxCollider>().enabled = isCanClick;
            if (Check_UseCourage(i) && Manager_Game.instance._courage_point == 0)
                button_go.GetComponent<BoxCollider>().enabled = false;
        }
    }

    void Off_SI()
    {
        float time = 0.5f;

        // Destroying after a delay equal to the fade length lets the fade finish before the meter
        // and box are removed; SI_SI START creates new ones for the next selection.
        courage_meter.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,0), 0 , time);
        Destroy(courage_meter, time);
        si_box.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,0), 0 , time);
        Destroy(si_box, time);

        Manager_Game mg = Manager_Game.instance;

        // Choices that Click_Button already faded have alpha 0, so HideText and HideMark skip
        // them; courage icons are tweened again regardless.
        for (int i = 0; i < sd.Count; i++) {
            GameObject select_go = Parent_Button.transform.GetChild(i).gameObject;
            
            GameObject text_go = select_go.transform.Find("text").gameObject;
            HideText(text_go , mg , time);
            GameObject mark_go = select_go.transform.Find("mark").gameObject;
            if(mark_go.activeSelf)
                HideMark(mark_go , mg , time);

            if(select_go.transform.childCount > 2)
            {
                GameObject courage_go = select_go.transform.GetChild(2).gameObject;
                HideCourage(courage_go , mg , time);
            }
        }

        // Back_exit_end is passed by name, so it must stay public and keep its signature to be
        // called when the background fade ends.
        mg.UseTweenAlpha_Tk2d(_background , 0, 0 , time , this , "Back_exit_end");


    }

    public void Back_exit_end(GameObject temp_go)
    {
        temp_go.GetComponent<TweenAlpha_tk2d>().RemoveOnFinished( new EventDelegate(this , "Back_exit_end"));
        ResetChoice();
    }

    /// <summary>
    /// Works on all three slots, not just sd.Count, so Parent_Button needs at least three children
    /// whose first two children are the text and the mark.
    /// </summary>
    void ResetChoice()
    {
        for (int i = 0; i < 3; i++) {
            GameObject select_go = Parent_Button.transform.GetChild(i).gameObject;

            GameObject text_go = select_go.transform.GetChild(0).gameObject;
            TextMesh text = text_go.GetComponent<TextMesh>();
            text.text = string.Empty;
            text.color = new Color(1,1,1,0);
            text_go.SetActive(false);

            GameObject mark_go = select_go.transform.GetChild(1).gameObject;
            mark_go.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
            mark_go.SetActive(false);

            // A third child is the courage icon added by SI_ID's Set_CouragePoint.
            if(select_go.transform.childCount > 2)
                Destroy(select_go.transform.GetChild(2).gameObject);
        }

        // Cleared before signalling, so the next selection's SI_ID actions fill from slot 0 again.
        sd.Clear();

        OnComplete("SI");
    }

    void HideText(GameObject text_go , Manager_Game mg , float time)
    {
        if(text_go.GetComponent<TextMesh>().color.a != 0)
            mg.UseTweenAlpha_TextMesh(text_go , 0 , 0 , time);
    }

    void HideMark(GameObject mark_go , Manager_Game mg , float time)
    {
        if(mark_go.GetComponent<tk2dSprite>().color.a != 0)
            mg.UseTweenAlpha_Tk2d(mark_go , 0 , 0 , time);
    }

    void HideCourage(GameObject courage_go , Manager_Game mg , float time)
    {
        Anim_Manager courage_am = courage_go.GetComponent<Anim_Manager>();
        courage_am.UseTweenColor(new Color(1,1,1,0) , time);
    }

    /// <summary>
    /// Any value other than "0" counts as needing courage, including an empty string or "2".
    /// </summary>
    bool Check_UseCourage(int index)
    {
        if (sd[index]._courage_need == "0")
            return false;
        return true;
    }

    /// <summary>
    /// Spends one point and swaps the meter for one built from the new count. For example, 3 points
    /// become 2 and the key is "2" + 2 + "0" = "220". The new meter sits at the old meter's
    /// position, 2 units lower in z, before the old one is destroyed.
    /// </summary>
    void Create_UseCourageAnim()
    {
        Manager_Game mg = Manager_Game.instance;

        mg._courage_point -= 1;

        GameObject new_courage_meter = Manager_Story.instance.manager_animation._animation_start.
                CreateAnim("060" , "2" + mg._courage_point + "0");
        
        new_courage_meter.transform.SetParent(Parent_Sprite.transform , false);

        Vector3 pos = _courage_meter.transform.localPosition;
        new_courage_meter.transform.localPosition = new Vector3(pos.x, pos.y, pos.z - 2);
        new_courage_meter.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,1));
        Destroy(_courage_meter.gameObject);
        _courage_meter = new_courage_meter;
    }

    /// <summary>
    /// Plays a marker on the chosen slot, with key "110" when courage is spent and "100" otherwise.
    /// </summary>
    void Create_SelectAnim(int index , bool courage)
    {
        string key = string.Empty;
        if (courage) {
            key = "110";
        }else
            key = "100";

        GameObject select_go = Manager_Story.instance.manager_animation._animation_start.
                            CreateAnim("220" , key);
        select_go.transform.SetParent(Parent_Button.transform.GetChild(index) , false);
        select_go.transform.localPosition = new Vector3(-230, 0 , -6);
        select_go.GetComponent<Anim_Manager>().UseTweenColor(new Color(1, 1, 1, 1));

        // Reparenting with the world position kept leaves the marker where it was placed but out
        // of the button's children. This way the childCount > 2 checks still see only the courage
        // icon; the marker is destroyed after 2 s.
        select_go.transform.SetParent(this.transform , true);
        Destroy(select_go, 2);
    }

    /// <summary>
    /// Reports the bare TAG; the overload below appends a child name, such as "Manager_SI : SI".
    /// </summary>
    public void OnComplete()
    {
        _signalComplete.CallOnNext(TAG);
    }

    public void OnComplete(string childName)
    {
        _signalComplete.CallOnNext(TAG + " : " + childName);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
		
    }
}
