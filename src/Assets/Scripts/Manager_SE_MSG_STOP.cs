/*
 * Clears message sound slots, choosing them by the text of the action: "slot" clears the slot
 * number given by the action, and "state" clears slots 0 and 1. It always reports completion
 * afterwards.
 */
using UnityEngine;


public class MSG_STOP : MonoBehaviour, IChildGenericManager{
    [SerializeField]
    Manager_SE parent_manager;
    string TAG = "MSG_STOP";

    public void OnPlay(Actions action)
    {
        string[] checkStrings = { "slot" };
        string[] checkStrings2 = { "state" };
        
        if (IsContain(action, checkStrings) || IsContain(action, checkStrings2))
        {
            // Both checks read action.ToString(), so an action whose text contains both words runs
            // both branches.
            if (action.ToString().Contains("slot"))
            {
                parent_manager.Set_msg_se(int.Parse(action.SLOT));
            }
            if (action.ToString().Contains("state"))
            {
                //state는 0, 1모두 꺼버림
                parent_manager.Set_msg_se(0);
                // The "state" form does not read the slot number and always clears both slots 0
                // and 1.
                parent_manager.Set_msg_se(1);
            }
            CallComplete();
        }
        else
        {
            ShowLog(EnumLogKind.WARNING, "Action not contain checkString");
            CallComplete();
        }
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
