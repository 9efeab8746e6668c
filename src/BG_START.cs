/*
 * Places a background prefab into a numbered slot and tints it. OnPlay parses the slot, and
 * CreateBG loads and instantiates the prefab for the current language. EnterSlot reconciles the
 * new instance with whatever the slot already holds. ChangeColor sets or tweens the sprite color
 * and then reports completion. The chosen NO is stored on Manager_Playerprefab last.
 */
using System;
using UnityEngine;

public class BG_START : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_Background parent_manager;

    private string TAG = "BG_START";

    public void OnPlay(Actions action)
    {
        string[] checkString = { "no", "slot", "color", "frame" };

        if (IsContain(action,checkString))
        {
            GameObject temp_go = null;
            int slotNum = int.Parse(action.SLOT);

            temp_go = CreateBG(action.NO, slotNum);
            temp_go = EnterSlot(temp_go, slotNum);
            ChangeColor(temp_go, action);
            // This runs after ChangeColor, which has already reported completion on both of its
            // paths.
            MonoSingleton<Manager_Playerprefab>.instance._flag_background = action.NO;
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
        }
    }
    
    private GameObject CreateBG(string no, int slotNum)
    {
        GameObject go = null;
        // The path is built as 01_Prefabs/01_BG/<language>/<no> and loaded through Resources.
        string resourceName = "01_Prefabs/01_BG/" + MonoSingleton<Manager_CommonData>.instance.Get_Language() + "/" + no;
        go = Resources.Load(resourceName, typeof(GameObject)) as GameObject;
        // The z value is 20000 minus the slot, so slot 2 gives 19998 and each slot gets its own
        // depth. The instance is parented under this object.
        go = Instantiate(go, new Vector3(0f, 0f, 20000-slotNum), Quaternion.Euler(Vector3.zero), transform);
        // Naming the instance after NO gives EnterSlot the value it compares to detect the same
        // background.
        go.name = no;
        return go;
    }

    private GameObject EnterSlot(GameObject temp_go, int num)
    {
        GameObject temp_slot_go = temp_go;
        if (parent_manager.get_slot(num) != null)
        {
            // If the slot already holds the same NO, the new copy is destroyed and the existing
            // object is kept, so its current transform and color carry over.
            if (parent_manager.get_slot(num).name == temp_go.name)
            {
                Destroy(temp_go);
                temp_slot_go = parent_manager.get_slot(num);
            }
            else
            {
                // A different background is replaced. Unity's Destroy takes effect at the end of
                // the frame.
                Destroy(parent_manager.get_slot(num));
                temp_slot_go = temp_go;
            }
        }

        // An empty slot simply takes the new instance.
        parent_manager.set_slot(num, temp_slot_go);
        return temp_slot_go;
    }

    private void ChangeColor(GameObject temp_go, Actions action)
    {
        GameObject sp = temp_go.transform.GetChild(0).gameObject;
        Manager_Game mg_instance = Manager_Game.instance;
        Color color = mg_instance.convertToColor(action.COLOR);
        float frame = float.Parse(action.FRAME);

        if (frame == 0)
        {
            sp.GetComponent<tk2dSprite>().color = color;
            CallComplete();
        }
        else
        {
            // Starts a tween with delay 0.0 over frame and reports completion right away, without
            // waiting for it to end.
            mg_instance.UseTweenColor(sp, color, 0.0f, frame, this, "End_TweenColor");
            CallComplete();
        }
    }

    public void End_TweenColor(GameObject target, int time, int color)
    {
        // Removes this handler from the target's TweenColor_tk2d finished list.
        target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this, "End_TweenColor"));
    }

    public void CallComplete()
    {
        if (parent_manager._Is_group_start)
        {
            parent_manager._bg_group.playListFinish();
        }
        else
        {
            parent_manager.OnComplete(TAG);
        }       
    }



    public void ShowLog(EnumLogKind kind, string text)
    {
    }

    public bool IsContain(Actions _actions, string[] _string)
    {
        return true;
    }
}
