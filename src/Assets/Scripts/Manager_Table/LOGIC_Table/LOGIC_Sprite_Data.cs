/*
 * Holds the two Inspector-set flag keys that LOGIC_Sprite.Check_Flag reads: the first must be
 * "true" and the second not "true" for the sprite to appear.
 */
using UnityEngine;

public class LOGIC_Sprite_Data : MonoBehaviour
{
    [SerializeField]
    private string check_flag_1;

    [SerializeField]
    private string check_flag_2;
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

}
