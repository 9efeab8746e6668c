/*
 * Tests a flag at an IF START line. When the play-dictionary value for the on or off flag equals
 * "true" or "false" respectively, it reports completion so the story enters the block. Otherwise
 * it restarts the story at the matching IF END line. An IF END line only reports completion.
 */
using UnityEngine;

public class IF : MonoBehaviour, IChildGenericManager
{
    private string TAG = "IF";

    [SerializeField]
    private Manager_If parent_manager;

    public int if_count;

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[] {
        "state"
        };

        if (IsContain(action, checkString))
        {
            switch (action.STATE)
            {
                case "START":
                    CheckIfValue(action);
                    break;

                case "END":
                    CallComplete();
                    break;

                default:
                    ShowLog(EnumLogKind.ERROR, "state is error");
                    return;
            }
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
            return;
        }
    }

    private void CheckIfValue(Actions action)
    {
        string name = string.Empty;
        string target = string.Empty;

        // If the action has neither field, name and target stay empty and the comparison uses
        // those empty values.
        if (action.ToString().Contains("on"))
        {
            name = action.ON;
            target = "true";
        }
        else if (action.ToString().Contains("off"))
        {
            name = action.OFF;
            target = "false";
        }

        Manager_Flag manager_flag = MonoSingleton<Manager_Flag>.instance;

        if (target == manager_flag.GetDictionaryValue(manager_flag._Dictionary_Flag_Play, name))
        {
            CallComplete();
        }
        else
        {
            Manager_Story m = MonoSingleton<Manager_Story>.instance;

            Story story = m._current_Story;

            // The search starts one line before _current_Index, and that line must be this IF
            // START. Starting on any other line leaves the depth at 0 and returns at once.
            m.OnPlay(story, GetIfEndLine(story, m._current_Index - 1));
        }
    }

    /// <summary>
    /// Finds the matching end by nesting depth: each IF START adds one and each IF END takes one
    /// away. For example, IF lines START at 5, START at 7, END at 9 and END at 12, searched from 5,
    /// give depths 1, 2, 1, 0, so the result is 12. Other categories do not change the depth. If no
    /// match is found, the result is -1.
    /// </summary>
    private int GetIfEndLine(Story currentStory, int currentLine)
    {
        int temp = 0;

        for (int i = currentLine; i < currentStory.Count; i++)
        {
            if (currentStory[i].category == EnumCategory.IF)
            {
                if (currentStory[i].state == "START")
                {
                    temp++;
                }
                else if (currentStory[i].state == "END")
                {
                    temp--;
                }
            }

            if (temp == 0)
            {
                return i;
            }
        }

        ShowLog(EnumLogKind.ERROR, "Error ");

        return -1;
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
