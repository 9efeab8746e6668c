/*
 * Runs scripted scene events chosen by the action's NO value: it toggles the menu, the story
 * buttons and pad control, or it spawns timed animations under this object. OnPlay sets the parent
 * Manager_Scene's _is_CallDemo_Playing flag before it dispatches. Each handler clears that flag
 * through CallDemo_End, either at once or after an Invoke delay. Completion goes to the parent
 * straight after dispatch, so the story may move on while an animation still runs. WAIT_DEMO_ALL
 * polls the same flag when a script needs to wait for the end.
 */
using UnityEngine;

public class CALL_DEMO : MonoBehaviour, IChildGenericManager
{
    private string TAG = "CALL_DEMO";

    [SerializeField]
    private Manager_Scene parent_manager;

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[] {
        "no"
        };

        if (IsContain(action, checkString))
        {
            // The flag is raised before the switch so that the timed cases keep it true until
            // their delayed CallDemo_End runs.
            parent_manager._is_CallDemo_Playing = true;

            switch (action.NO)
            {
                case "6000":
                    CallDemo_6000();
                    break;

                case "6001":
                    CallDemo_6001();
                    break;

                case "8100":
                    CallDemo_8100();
                    break;

                case "8101":
                    CallDemo_8101();
                    break;
            }

            // This runs right after the handler returns, so for the animation cases completion
            // comes before the animation ends.
            CallComplete();
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
            return;
        }
    }

    private void CallDemo_6000()
    {
        Manager_UI manager_ui = MonoSingleton<Manager_UI>.instance;
        Manager_Else manager_else = MonoSingleton<Manager_Story>.instance.manager_else;

        // The 6000 case hides the menu and every story button and turns pad control on.
        // CallDemo_6001 makes the opposite changes.
        manager_ui.Change_Menu_State(false);

        for (int i = 0; i < manager_else._button.Length; i++)
        {
            manager_else._button[i].SetActive(false);
        }

        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;


        manager_game._is_pad_ctl = true;

        CallDemo_End();
    }

    private void CallDemo_6001()
    {
        Manager_UI manager_ui = MonoSingleton<Manager_UI>.instance;
        Manager_Else manager_else = MonoSingleton<Manager_Story>.instance.manager_else;

        manager_ui.Change_Menu_State(true);

        for (int i = 0; i < manager_else._button.Length; i++)
        {
            manager_else._button[i].SetActive(true);
        }

        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;


        manager_game._is_pad_ctl = false;

        CallDemo_End();
    }

    private void CallDemo_8100()
    {
        Manager_Story manager_story = MonoSingleton<Manager_Story>.instance;

        // The animation is parented to this transform, so CallDemo_8101 can find it as child 0 and
        // remove it.
        GameObject anim = manager_story.manager_animation.CreateAnim("140", "100");
        anim.GetComponent<Anim_Manager>().UseTweenColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));

        anim.transform.SetParent(this.transform);

        // Invoke finds the method by its name string, so renaming CallDemo_End stops the flag from
        // ever being cleared here.
        Invoke("CallDemo_End", 2.25f);
    }

    private void CallDemo_8101()
    {
        // Removes the animation left by the 8100 case, if one exists, 0.1 s from now, before the
        // next animation starts.
        if (this.transform.childCount > 0)
        {
            Destroy(this.transform.GetChild(0).gameObject, 0.1f);
        }

        Manager_Story manager_story = MonoSingleton<Manager_Story>.instance;

        GameObject anim = manager_story.manager_animation.CreateAnim("140", "110");
        anim.GetComponent<Anim_Manager>().UseTweenColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));

        anim.transform.localPosition = new Vector3(0f, 0f, 5f);

        anim.transform.SetParent(this.transform);

        // The flag clears and this animation is destroyed at the same 1 s mark.
        Invoke("CallDemo_End", 1.0f);
        Destroy(anim.gameObject, 1.0f);
    }

    private void CallDemo_End()
    {
        parent_manager._is_CallDemo_Playing = false;
    }

    public void CallComplete()
    {
        parent_manager.OnComplete(TAG);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
    }

    public bool IsContain(Actions _actions, string[] _string)
    {
        return true;
    }
}
