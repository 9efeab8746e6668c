/*
 * Handles the start and end actions of a selection: START builds the courage meter and box hidden
 * and reports done at once, while END reveals them over the darkened background. Completion after
 * END is not signalled here; Manager_SI signals it once the player has picked and the screen is
 * reset. START must run before END, because END uses the meter and box that START stores on the
 * manager. The SI_ID actions that fill the choices come between the two.
 */
using UnityEngine;

public class SI_SI : MonoBehaviour , IChildGenericManager
{
    [SerializeField] Manager_SI parent_manager;

    private string TAG = "SI_SI";

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[]{"state"};
        if (IsContain(action, checkString))
        {
            switch (action.STATE) {
            case "START":
                Manager_Game.instance.Change_Game_Type(Enum_Game_Type.NONE);
                Create_CourageMeter();
                Create_SIBox();
                CallComplete();
                break;
            case "END":
                // Back_enter_end is named as the tween's finish callback, so the choices appear
                // only after the background tween ends.
                Manager_Game.instance.UseTweenAlpha_Tk2d(parent_manager._background , 0.6f , 0 , 0.1f , this , "Back_enter_end");

                // The meter is made active right after its fade-in tween is started; the box keeps
                // the opaque color set in Create_SIBox.
                parent_manager._courage_meter.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,0) ,new Color(1,1,1,1) , 0 , 0.4f);
                parent_manager._courage_meter.SetActive(true);
                parent_manager._si_box.SetActive(true);
                break;
            }
         }else
        {
            ShowLog(EnumLogKind.ERROR , "Action not contain checkString");
        }
    }

    public void Back_enter_end(GameObject temp_go)
    {
        temp_go.GetComponent<TweenAlpha_tk2d>().RemoveOnFinished( new EventDelegate(this , "Back_enter_end"));
        ShowChoice();
    }

    void ShowChoice()
    {
        Manager_Game mg = Manager_Game.instance;

        // Only the sd.Count filled slots are faded in, each over 0.3 s.
        for (int i = 0; i < parent_manager.sd.Count; i++) {
            GameObject select_go = parent_manager.Parent_Button.transform.GetChild(i).gameObject;

            GameObject text_go = select_go.transform.Find("text").gameObject;
            ShowText(text_go , mg);
            GameObject mark_go = select_go.transform.Find("mark").gameObject;
            if(mark_go.activeSelf)
                ShowMark(mark_go , mg);

            if(select_go.transform.childCount > 2)
            {
                GameObject courage_go = select_go.transform.GetChild(2).gameObject;
                ShowCourage(courage_go , mg);
            }
        }

        // Colliders are turned on after 0.3 s, the same as the fade length, so presses during the
        // fade are ignored; Invoke calls WaitAnim by name.
        Invoke("WaitAnim" , 0.3f);
    }

    void WaitAnim()
    {
        parent_manager.Change_Button_Colider(true);
    }

    void ShowText(GameObject text_go , Manager_Game mg)
    {
         mg.UseTweenAlpha_TextMesh(text_go , 1 , 0 , 0.3f);
    }

    void ShowMark(GameObject mark_go , Manager_Game mg)
    {
        mg.UseTweenAlpha_Tk2d(mark_go , 1 , 0 , 0.3f);
    }

    void ShowCourage(GameObject courage_go , Manager_Game mg)
    {
        Anim_Manager courage_am = courage_go.GetComponent<Anim_Manager>();
        courage_am.UseTweenColor(new Color(1,1,1,1) , 0 , 0.3f);
    }

    void Create_CourageMeter()
    {
        // The key includes the current courage points; for example, 2 points give "1" + 2 + "0" =
        // "120".
        GameObject courage_meter = Manager_Story.instance.manager_animation.
                CreateAnim("060" , "1" + Manager_Game.instance._courage_point + "0");
        
        courage_meter.transform.SetParent(parent_manager.Parent_Sprite.transform , false);
        // Created transparent and inactive; END activates it and fades it in.
        courage_meter.transform.localPosition = new Vector3(1000, 50 , -2);
        courage_meter.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,0));
        courage_meter.SetActive(false);
        parent_manager._courage_meter = courage_meter;
    }

    void Create_SIBox()
    {
        GameObject si_box = Manager_Story.instance.manager_animation.
            CreateAnim("060" , "400");
        si_box.transform.SetParent(parent_manager.Parent_Sprite.transform , false);
        si_box.transform.localPosition = new Vector3(0, 0 , -2);
        si_box.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,1));
        si_box.SetActive(false);
        parent_manager._si_box = si_box;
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
