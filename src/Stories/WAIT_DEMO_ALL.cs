/*
 * Holds the story until Manager_Scene's CALL_DEMO playing flag is false. It re-checks every 0.05 s
 * through Invoke and reports completion once the flag is clear.
 */
using UnityEngine;

public class WAIT_DEMO_ALL : MonoBehaviour, IChildGenericManager
{
    private string TAG = "WAIT_DEMO_ALL";

    [SerializeField]
    private Manager_Scene parent_manager;

    public void OnPlay(Actions action)
    {
        Check_CallDemoEnd();
    }

    private void Check_CallDemoEnd()
    {
        if (parent_manager._is_CallDemo_Playing)
        {
            // Invoke runs in scaled time, so the re-check interval stretches or shrinks with
            // Time.timeScale.
            Invoke("Check_CallDemoEnd", 0.05f);
        }
        else
        {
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
