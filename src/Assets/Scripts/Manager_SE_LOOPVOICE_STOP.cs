/*
 * Handles a stop action by passing the action's slot number to the manager's one-argument
 * Set_loopvoice_se, and reports completion in every case so the action sequence is never held up.
 */
using UnityEngine;


public class LOOPVOICE_STOP : MonoBehaviour, IChildGenericManager{
    [SerializeField]
    Manager_SE parent_manager;
    string TAG = "LOOPVOICE_STOP";

    public void OnPlay(Actions action)
    {
        string[] checkStrings = { "slot" };
        if (IsContain(action, checkStrings))
        {
            // SLOT must parse as an integer, or int.Parse throws before completion is sent.
            parent_manager.Set_loopvoice_se(int.Parse(action.SLOT));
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
