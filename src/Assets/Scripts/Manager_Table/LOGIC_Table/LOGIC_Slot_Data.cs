/*
 * Holds the Inspector-set flag key that LOGIC_Slot.Check_Flag tests to decide whether the slot
 * appears, plus a touch info string.
 */
using UnityEngine;

public class LOGIC_Slot_Data : MonoBehaviour
{

    [SerializeField]
    private string check_flag_1;

    [SerializeField]
    private string touch_info;

    public string _check_flag_1
    {
        get
        {
            return check_flag_1;
        }

        set
        {
            check_flag_1 = value;
        }
    }

    public string _touch_info
    {
        get
        {
            return touch_info;
        }

        set
        {
            touch_info = value;
        }
    }
}
