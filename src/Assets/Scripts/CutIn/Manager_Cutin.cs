/*
 * Routes cut-in actions by category to six child handlers, owns the five cut-in slots and forwards
 * completions through a SignalSender. While the group flag is set, OnPlay sends every action to
 * CI_GROUP. CI_GROUP later replays them through the category-only GetTargetScript.
 */
using UnityEngine;

public class Manager_Cutin : MonoBehaviour, IGenericManager
{
    [SerializeField]
    private SignalSender _signalComplete;

	private string TAG = "Manager_Cutin";
    [SerializeField]
	private bool _is_group_start = false;

	[SerializeField]
	private GameObject[] _ci_slot = new GameObject[5];
	public CI_FADE _ci_fade;
	public CI_MOVE _ci_move;
	public CI_SIZE _ci_size;
	public CI_START _ci_start;
	public CI_STOP _ci_stop;
    public CI_GROUP _ci_group;



    /// <summary>
    /// Slot numbers are offset by 4, so the valid numbers are 4 to 8: slot 6 is _ci_slot[2], and 3
    /// or 9 throws IndexOutOfRangeException.
    /// </summary>
    public void set_slot(int index, GameObject temp_go) { _ci_slot[index - 4] = temp_go; }
	public void set_slot(int index) { _ci_slot[index - 4] = null; }
	public GameObject get_slot(int index) { return _ci_slot[index - 4]; }

	public bool _Is_group_start { get{ return _is_group_start; } set{ _is_group_start = value;} }


    public void OnPlay(Actions action) 
    {
        // Passing true makes the group flag take priority over the category.
        IChildGenericManager script = GetTargetScript(action.CATEGORY, true);
        if (script != null)
        {
            script.OnPlay(action);
        }
        else 
        {
            ShowLog(EnumLogKind.ERROR, " category is error");
        }
    }
    /// <summary>
    /// Returns null for any category that is not one of the six CI_ handlers.
    /// </summary>
    public IChildGenericManager GetTargetScript(EnumCategory category)
    {
        switch (category) 
        { 
            case EnumCategory.CI_FADE:
                return _ci_fade;
            case EnumCategory.CI_MOVE:
                return _ci_move;
            case EnumCategory.CI_SIZE:
                return _ci_size;
            case EnumCategory.CI_START:
                return _ci_start;
            case EnumCategory.CI_STOP:
                return _ci_stop;
            case EnumCategory.CI_GROUP:
                return _ci_group;
        }
        return null;
    }
    public IChildGenericManager GetTargetScript(EnumCategory category, bool is_check_group)
    {
        if (is_check_group)
        {
            if (_Is_group_start) { return _ci_group; }
            else { return GetTargetScript(category); }
        }
        else { return GetTargetScript(category); }
    }

    public void OnComplete() { _signalComplete.CallOnNext(TAG); }
    /// <summary>
    /// The child's tag is appended, so a completion from CI_STOP sends Manager_Cutin : CI_STOP.
    /// </summary>
    public void OnComplete(string childName) { _signalComplete.CallOnNext(TAG + " : " + childName); }

    public void ShowLog(EnumLogKind kind, string text)
    {
    }
}
