/*
 * Routes IF, IFPARAM, IFRV, PARAM and FLAG actions by category to their child components. Child
 * completions are forwarded through _signalComplete, tagged with this manager's name. The public
 * _param reference lets IFPARAM and DEMO.Save read the same param_point array that PARAM changes.
 */
using UnityEngine;

public class Manager_If : MonoBehaviour, IGenericManager
{
    private string TAG = "Manager_If";

    [SerializeField]
    private SignalSender _signalComplete;

    public IF _if;
    public IFPARAM _ifparam;
    public IFRV _ifrv;
    public PARAM _param;
    public FLAG _flag;

    public void OnPlay(Actions action)
    {
        // A category not listed in GetTargetScript returns null, and then no completion is
        // signalled for that action.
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
            case EnumCategory.IF:
                return _if;

            case EnumCategory.IFPARAM:
                return _ifparam;

            case EnumCategory.IFRV:
                return _ifrv;

            case EnumCategory.PARAM:
                return _param;

            case EnumCategory.FLAG:
                return _flag;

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
        // Children call this overload. For example, FLAG's completion is sent as "Manager_If :
        // FLAG".
        _signalComplete.CallOnNext(TAG + " : " + childName);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
    }
}
