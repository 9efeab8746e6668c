/*
 * Holds sixteen integer story parameters and changes one slot per action. SUB stores VAL, ADD adds
 * it and DEC subtracts it. After every action, slot 14 is capped at 7 and slot 15 at 100. IFPARAM
 * tests these values and DEMO.Save writes them into the save record.
 */
using UnityEngine;

public class PARAM : MonoBehaviour, IChildGenericManager
{
    private string TAG = "PARAM";

    [SerializeField]
    private Manager_If parent_manager;

    public int[] param_point = new int[16];

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[] {
        "slot",
        "type",
        "val"
        };

        if (IsContain(action, checkString))
        {
            // A non-numeric SLOT or VAL throws FormatException. A SLOT outside 0–15 throws
            // IndexOutOfRangeException.
            int temp_slot = int.Parse(action.SLOT);
            int temp_val = int.Parse(action.VAL);

            switch (action.TYPE)
            {
                case "SUB":
                    param_point[temp_slot] = temp_val;
                    break;

                case "ADD":
                    param_point[temp_slot] += temp_val;
                    break;

                case "DEC":
                    param_point[temp_slot] -= temp_val;
                    break;

                default:
                    // An unknown type changes nothing, but the caps still run and completion is
                    // still reported.
                    ShowLog(EnumLogKind.DEBUG, "error tpe");
                    break;
            }

            // The caps limit only the upper end. For example, slot 14 at 6 plus ADD 3 becomes 9
            // and is cut to 7. DEC can still push either slot below zero.
            if (param_point[14] > 7)
            {
                param_point[14] = 7;
            }

            if (param_point[15] > 100)
            {
                param_point[15] = 100;
            }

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
