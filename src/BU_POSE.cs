/*
 * Acknowledges a pose action by reporting completion to Manager_Character at once, without
 * changing any object, so pose lines pass through the script with no effect.
 */
using UnityEngine;
public class BU_POSE : MonoBehaviour, IChildGenericManager
{
    [SerializeField] private Manager_Character parent_manager;
    private string TAG = "BU_POSE";

    public void OnPlay(Actions action)
    {
        CallComplete();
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
