/*
 * In Start, shows each child background sprite only while its first play flag is exactly "true"
 * and its second is not. The flag keys come from each child's LOGIC_Sprite_Data, and no buttons
 * are attached.
 */
using UnityEngine;

public class LOGIC_Sprite : MonoBehaviour
{
    Manager_Flag mf;
    /// <summary>
    /// 배경 세팅
    /// 해당 오브젝트 아래 플래그 상태에 따라 갯수 할당
    /// Data 세팅해준다
    /// </summary>
    void Start()
    {

        mf = MonoSingleton<Manager_Flag>.instance;
        for (int i = 0; i < transform.childCount; i++)
        {
            // Every child needs a LOGIC_Sprite_Data, or reading its flag key throws.
            Check_Flag(transform.GetChild(i).gameObject);
        }
    }
    private void Check_Flag(GameObject temp_go)
    {
        LOGIC_Sprite_Data temp_data = temp_go.GetComponent<LOGIC_Sprite_Data>();
        if (mf.GetDictionaryValue(mf._Dictionary_Flag_Play, temp_data._check_flag_1) == "true")
        {
            if (mf.GetDictionaryValue(mf._Dictionary_Flag_Play, temp_data._check_flag_2) == "true")
            {
                temp_go.SetActive(false);
            }
            else
            {
                temp_go.SetActive(true);
            }
        }
        else
        {
            temp_go.SetActive(false);
        }
    }
}
