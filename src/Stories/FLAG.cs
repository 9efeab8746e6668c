/*
 * Writes a named flag as the string "true" or "false" into Manager_Flag, depending on whether the
 * action carries an on field or an off field. Ids in a fixed list go to the system dictionary and
 * all other ids go to the play dictionary. After the write, completion is reported to Manager_If.
 */
using UnityEngine;
using System.Collections.Generic;

public class FLAG : MonoBehaviour, IChildGenericManager
{
    private string TAG = "FLAG";

    [SerializeField]
    private Manager_If parent_manager;

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[] {
        "on"
        };

        string[] checkString2 = new string[] {
        "off"
        };

        if (IsContain(action, checkString) || IsContain(action, checkString2))
        {
            Dictionary<string, string> temp_dictionary = null;

            // The on branch is tested first, so an action whose text contains both substrings is
            // handled as on.
            if (action.ToString().Contains("on"))
            {
                Manager_Flag m = MonoSingleton<Manager_Flag>.instance;

                // Ids in this list are routed to _Dictionary_Flag_System. The off branch repeats
                // the same list, and the two lists must be kept identical.
                if (
                    action.ON == "6510" ||
                    action.ON == "6511" ||
                    action.ON == "6513" ||
                    action.ON == "6512" ||
                    action.ON == "6514" ||
                    action.ON == "6515" ||
                    action.ON == "6516" ||
                    action.ON == "6517" ||
                    action.ON == "6520" ||
                    action.ON == "6532" ||
                    action.ON == "6530" ||
                    action.ON == "6531" ||
                    action.ON == "6533" ||
                    action.ON == "6500" ||
                    action.ON == "6501" ||
                    action.ON == "6502" ||
                    action.ON == "6503" ||
                    action.ON == "6504" ||
                    action.ON == "6505" ||
                    action.ON == "6506" ||
                    action.ON == "6507" ||
                    action.ON == "6508"
                    )
                {
                    temp_dictionary = m._Dictionary_Flag_System;
                }
                else
                {
                    // IF.CheckIfValue reads only the play dictionary, so only flags written here
                    // can affect an IF block.
                    temp_dictionary = m._Dictionary_Flag_Play;
                }

                // The value is stored as the string "true", and IF compares against that exact
                // string.
                m.AddDictionary(temp_dictionary, action.ON, "true");

            }
            else if (action.ToString().Contains("off"))
            {
                Manager_Flag m = MonoSingleton<Manager_Flag>.instance;

                if (
                    action.OFF == "6510" ||
                    action.OFF == "6511" ||
                    action.OFF == "6513" ||
                    action.OFF == "6512" ||
                    action.OFF == "6514" ||
                    action.OFF == "6515" ||
                    action.OFF == "6516" ||
                    action.OFF == "6517" ||
                    action.OFF == "6520" ||
                    action.OFF == "6532" ||
                    action.OFF == "6530" ||
                    action.OFF == "6531" ||
                    action.OFF == "6533" ||
                    action.OFF == "6500" ||
                    action.OFF == "6501" ||
                    action.OFF == "6502" ||
                    action.OFF == "6503" ||
                    action.OFF == "6504" ||
                    action.OFF == "6505" ||
                    action.OFF == "6506" ||
                    action.OFF == "6507" ||
                    action.OFF == "6508"
                    )
                {
                    temp_dictionary = m._Dictionary_Flag_System;
                }
                else
                {
                    temp_dictionary = m._Dictionary_Flag_Play;
                }

                m.AddDictionary(temp_dictionary, action.OFF, "false");
            }

            // Completion is also reported when neither substring is found, and in that case
            // nothing is written.
            CallComplete();
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
            return;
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
