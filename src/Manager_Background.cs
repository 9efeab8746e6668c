/*
 * Dispatches background actions to the child scripts and owns the slot array they share. OnPlay
 * picks a child by category, except that every action goes to BG_GROUP while the group flag is
 * set. BG_GROUP later replays those actions through the category-only GetTargetScript. Children
 * read and write slots through get_slot and set_slot. They report back through OnComplete, which
 * sends a tagged string through the completion SignalSender.
 */
using UnityEngine;


public class Manager_Background : MonoBehaviour, IGenericManager
{
    [SerializeField]
    private SignalSender _signalComplete;

    public BG_START _bg_start;
    public BG_MOVE _bg_move;
    public BG_SIZE _bg_size;
    public BG_FADE _bg_fade;
    public BG_STOP _bg_stop;
    public BG_GROUP _bg_group;

    [SerializeField]
    private bool _is_group_start;

    /// <summary>
    /// Five slots as initialised. An index outside the array throws IndexOutOfRangeException.
    /// </summary>
    [SerializeField]
    private GameObject[] _bg_slot = new GameObject[5];

    private string TAG = "Manager_Background";

    public void set_slot(int index, GameObject temp_go)
    {
        _bg_slot[index] = temp_go;
    }

    /// <summary>
    /// This overload takes no object and empties the slot. It does not destroy what the slot held.
    /// </summary>
    public void set_slot(int index)
    {
        _bg_slot[index] = null;
    }

    public GameObject get_slot(int index)
    {
        return _bg_slot[index];
    }

    /// <summary>
    /// BG_GROUP sets this on START and clears it when its list finishes. Children check it to
    /// choose between the group counter and OnComplete.
    /// </summary>
    public bool _Is_group_start
    {
        get
        {
            return _is_group_start;
        }
        set
        {
            _is_group_start = value;
        }
    }

    public void OnPlay(Actions action)
    {
        // Passing true enables the group redirect, so actions that arrive during a group are
        // queued rather than played.
        IChildGenericManager temp_script = GetTargetScript(action.CATEGORY, true);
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
            case EnumCategory.BG_START:
                return _bg_start;
            case EnumCategory.BG_FADE:
                return _bg_fade;
            case EnumCategory.BG_SIZE:
                return _bg_size;
            case EnumCategory.BG_MOVE:
                return _bg_move;
            case EnumCategory.BG_STOP:
                return _bg_stop;
            case EnumCategory.BG_GROUP:
                return _bg_group;
            default:
                // Unknown categories return null, which the callers log as an error.
                return null;
        }
    }

    public IChildGenericManager GetTargetScript(EnumCategory category, bool is_check_group)
    {
        if (is_check_group)
        {
            if (_Is_group_start)
            {
                return _bg_group;
            }
            else
            {
                return GetTargetScript(category);
            }
        }
        else
        {
            return GetTargetScript(category);
        }
    }

    public void OnComplete()
    {
        _signalComplete.CallOnNext(TAG);
    }

    public void OnComplete(string childName)
    { 
        // Example: a childName of BG_FADE sends "Manager_Background : BG_FADE".
        _signalComplete.CallOnNext(TAG + " : " + childName );
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
    }
}
