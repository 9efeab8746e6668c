/*
 * Compares the action's VAL with PARAM.param_point[SLOT] using the operator named in TYPE. A true
 * result reports completion so the story enters the IFPARAM block. A false result restarts the
 * story at the matching IFPARAM END line. An END line only reports completion.
 */
using UnityEngine;
using System.Collections.Generic;

public class IFPARAM : MonoBehaviour, IChildGenericManager
{
    private string TAG = "IFPARAM";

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
        // SLOT, VAL and RANGE are all parsed here, even for types that ignore RANGE. A non-numeric
        // field throws FormatException, and a SLOT outside param_point's bounds throws
        // IndexOutOfRangeException.
        if (GetResult(action.TYPE, int.Parse(action.VAL), parent_manager._param.param_point[int.Parse(action.SLOT)], int.Parse(action.RANGE)))
        {
            CallComplete();
        }
        else
        {
            Manager_Story m = MonoSingleton<Manager_Story>.instance;

            Story story = m._current_Story;

            // As in IF, _current_Index - 1 must be this IFPARAM START line for the depth count to
            // begin at 1.
            m.OnPlay(story, GetIfEndLine(story, m._current_Index - 1));
        }
    }

    /// <summary>
    /// Only IFPARAM lines change the depth here, so IF or IFRV blocks nested inside do not affect
    /// where the match is found.
    /// </summary>
    private int GetIfEndLine(Story currentStory, int currentLine)
    {
        int temp = 0;

        for (int i = currentLine; i < currentStory.Count; i++)
        {
            if (currentStory[i].category == EnumCategory.IFPARAM)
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

    /// <summary>
    /// Each name describes the parameter point compared with VAL. For example, with VAL 5 and point
    /// 3, LESS and LEQUAL are true and GREATER is false. An unknown type returns false, so the
    /// block is skipped.
    /// </summary>
    private bool GetResult(string type, int val, int point, int range)
    {
        switch (type)
        {
            case "LESS":
                return LESS(val, point);

            case "LEQUAL":
                return LEQUAL(val, point);

            case "EQUAL":
                return EQUAL(val, point);

            case "GEQUAL":
                return GEQUAL(val, point);

            case "GREATER":
                return GREATER(val, point);

            case "RANGE_IN":
                return RANGE_IN(val, point, range);

            case "RANGE_OUT":
                return RANGE_OUT(val, point, range);

            default:
                ShowLog(EnumLogKind.ERROR, "type is error");
                return false;
        }
    }

    private bool LESS(int val, int point)
    {
        if (point < val)
        {
            return true;
        }

        return false;
    }

    private bool LEQUAL(int val, int point)
    {
        if (point <= val)
        {
            return true;
        }

        return false;
    }

    private bool EQUAL(int val, int point)
    {
        if (point == val)
        {
            return true;
        }

        return false;
    }

    private bool GEQUAL(int val, int point)
    {
        if (point >= val)
        {
            return true;
        }

        return false;
    }

    private bool GREATER(int val, int point)
    {
        if (point > val)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The bounds are inclusive: true when VAL is within RANGE of point. For example, point 10 and
    /// RANGE 2 accept VAL 8 through 12.
    /// </summary>
    private bool RANGE_IN(int val, int point, int range)
    {
        if (point - range <= val && val <= point + range)
        {
            return true;
        }

        return false;
    }

    private bool RANGE_OUT(int val, int point, int range)
    {
        // This is the exact negation of RANGE_IN. With point 10 and RANGE 2, VAL 7 or VAL 13
        // returns true.
        if (point - range > val || val > point + range)
        {
            return true;
        }

        return false;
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
