/*
 * Routes CALL_DEMO, DEMO, JUMP and WAIT_DEMO_ALL actions by category and forwards completion
 * through _signalComplete. It also holds the is_CallDemo_Playing flag: CALL_DEMO raises and clears
 * it, and WAIT_DEMO_ALL polls it to hold the story until it clears.
 */
using UnityEngine;

public class Manager_Scene : MonoBehaviour, IGenericManager
{
    private string TAG = "Manager_Scene";

    [SerializeField]
    private SignalSender _signalComplete;

    /// <summary>
    /// The field is serialized so its current state shows in the inspector. Code reads and writes
    /// it through _is_CallDemo_Playing.
    /// </summary>
    [SerializeField]
    private bool is_CallDemo_Playing;
    public bool _is_CallDemo_Playing
    {
        get { return is_CallDemo_Playing; }
        set { is_CallDemo_Playing = value; }
    }

    public CALL_DEMO _call_demo;
    public DEMO _demo;
    public JUMP _jump;
    public WAIT_DEMO_ALL _wda;

    public void OnPlay(Actions action)
    {
        // If the category is not one of the four listed, no child runs and no completion is
        // signalled.
        IChildGenericManager target = GetTargetScript(action.CATEGORY);

        if (target != null)
        {
            target.OnPlay(action);
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, " category is error");
            return;
        }
    }

    public IChildGenericManager GetTargetScript(EnumCategory category)
    {
        switch (category)
        {
            case EnumCategory.CALL_DEMO:
                return _call_demo;

            case EnumCategory.DEMO:
                return _demo;

            case EnumCategory.JUMP:
                return _jump;

            case EnumCategory.WAIT_DEMO_ALL:
                return _wda;

            default:
                return null;
        }
    }

    public void OnComplete()
    {
        _signalComplete.CallOnNext(TAG);
    }

    public void OnComplete(string childName)
    {
        // For example, WAIT_DEMO_ALL reports completion as "Manager_Scene : WAIT_DEMO_ALL".
        _signalComplete.CallOnNext(TAG + " : " + childName);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
    }
}
