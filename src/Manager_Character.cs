/*
 * Dispatches character actions to the BU child scripts by category and owns the character slot
 * array they share. Children fetch and clear slots through get_slot and set_slot. They report
 * through OnComplete, which sends a tagged string on the completion SignalSender. There is no
 * grouping here, so each action goes straight to its script.
 */
using UnityEngine;


public class Manager_Character : MonoBehaviour, IGenericManager
{
    [SerializeField]
    private SignalSender _signalComplete;

    public BU_CENTERING _bu_centering;
    public BU_END _bu_end;
    public BU_POSE _bu_pose;
    public BU_START _bu_start;
    public BU_FADE _bu_fade;
    public BU_STOP _bu_stop;

    /// <summary>
    /// Four slots as initialised. An index outside the array throws IndexOutOfRangeException.
    /// </summary>
    [SerializeField]
    private GameObject[] _bu_slot = new GameObject[4];

    private string TAG = "Manager_Character";

    public void set_slot(int index, GameObject temp_go)
    {
        _bu_slot[index] = temp_go;
    }

    /// <summary>
    /// Clears the slot reference without destroying the object. Callers destroy the object
    /// themselves.
    /// </summary>
    public void set_slot(int index)
    {
        _bu_slot[index] = null;
    }

    public GameObject get_slot(int index)
    {
        return _bu_slot[index];
    }

    /// <summary>
    /// 파괴가 필요한 스크립트일 경우. 모든 인스턴스를 삭제한다.
    /// </summary>
    public void All_Out()
    {
        GameObject temp_go = null;

        // Destroys each occupied slot object. The entries are not set to null here, but Unity's ==
        // treats them as null once destruction completes.
        for (int i = 0; i < _bu_slot.Length; i++)
        {
            temp_go = get_slot(i);
            if (temp_go != null)
            {
                Destroy(temp_go);
            }
        }
    }

    public void OnPlay(Actions action)
    {
        // Looks up the script by category only. Unknown categories yield null and are logged.
        IChildGenericManager temp_script = GetTargetScript(action.CATEGORY);
        if (temp_script != null)
        {
            temp_script.OnPlay(action);
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, " category is error");
        }
    }

    public IChildGenericManager GetTargetScript(EnumCategory category)
    {
        switch (category)
        {
            case EnumCategory.BU_START:
                return _bu_start;
            case EnumCategory.BU_CENTERING:
                return _bu_centering;
            case EnumCategory.BU_FADE:
                return _bu_fade;
            case EnumCategory.BU_POSE:
                return _bu_pose;
            case EnumCategory.BU_END:
                return _bu_end;
            case EnumCategory.BU_STOP:
                return _bu_stop;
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
        // Example: a childName of BU_FADE sends "Manager_Character : BU_FADE".
        _signalComplete.CallOnNext(TAG + " : " + childName);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
    }
}
