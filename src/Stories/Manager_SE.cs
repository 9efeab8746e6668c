/*
 * Routes sound actions by category to seven child components. It also keeps two slot arrays, one
 * for loop voice sounds and one for message sounds. Each setter destroys the object currently in a
 * slot before it stores the new object or null, so at most one object stays registered per slot.
 */
using UnityEngine;

public class Manager_SE : MonoBehaviour, IGenericManager
{
    private string TAG = "Manager_SE";

    [SerializeField]
    private GameObject[] loopvoice_se = new GameObject[2];
    [SerializeField]
    private GameObject[] msg_se = new GameObject[2];

    [SerializeField]
    private SignalSender _signalComplete;

    public LOOPVOICE_START _loopvoice_start;
    public LOOPVOICE_STOP _loopvoice_stop;
    public LOOPVOICE_VOL _loopvoice_vol;
    public MSG_START _msg_start;
    public MSG_STOP _msg_stop;
    public MSG_VOL _msg_vol;
    public SE_START _se_start;

    public GameObject Get_loopvoice_se(int index)
    {
        return loopvoice_se[index];
    }
    /// <summary>
    /// The overload with no object clears the slot and destroys the object it held.
    /// </summary>
    public void Set_loopvoice_se(int index)
    {
        if (loopvoice_se[index] != null)
        {
            Destroy(loopvoice_se[index].gameObject);
        }

        loopvoice_se[index] = null;
    }
    public void Set_loopvoice_se(int index, GameObject temp_go)
    {
        if (loopvoice_se[index] != null)
        {
            Destroy(loopvoice_se[index].gameObject);
        }

        loopvoice_se[index] = temp_go;
    }

    public GameObject Get_msg_se(int index)
    {
        return msg_se[index];
    }
    public void Set_msg_se(int index)
    {
        if (msg_se[index] != null)
        {
            Destroy(msg_se[index].gameObject);
        }

        msg_se[index] = null;
    }
    public void Set_msg_se(int index, GameObject temp_go)
    {
        if (msg_se[index] != null)
        {
            Destroy(msg_se[index].gameObject);
        }

        msg_se[index] = temp_go;
    }

    public void OnPlay(Actions action)
    {
        // A category with no matching child returns null, and no completion is sent.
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
            case EnumCategory.LOOPVOICE_START:
                return _loopvoice_start;

            case EnumCategory.LOOPVOICE_STOP:
                return _loopvoice_stop;

            case EnumCategory.LOOPVOICE_VOL:
                return _loopvoice_vol;

            case EnumCategory.MSG_START:
                return _msg_start;

            case EnumCategory.MSG_STOP:
                return _msg_stop;

            case EnumCategory.MSG_VOL:
                return _msg_vol;

            case EnumCategory.SE_START:
                return _se_start;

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
        // The child's tag is added to the message. For example, SE_START reports as "Manager_SE :
        // SE_START".
        _signalComplete.CallOnNext(TAG + " : " + childName);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
    }
}
