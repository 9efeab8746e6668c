/*
 * Holds the Inspector-set strings for one character button: the two flag keys that
 * LOGIC_Char.Check_Flag uses for visibility, its touch text and the ID used to look up database
 * text.
 */
using UnityEngine;

public class LOGIC_Char_Data : MonoBehaviour
{
    [SerializeField]
    private string check_flag_1;

    [SerializeField]
    private string check_flag_2;

    /// <summary>
    /// The text shown on press. It is replaced at press time when a matching flag pair is found.
    /// </summary>
    [SerializeField]
    private string touch_info;

    [SerializeField]
    private string id;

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

    public string _check_flag_2
    {
        get
        {
            return check_flag_2;
        }

        set
        {
            check_flag_2 = value;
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

    public string _id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }
}
