/*
 * Removes the character from a numbered slot, optionally fading it out first. ChangeAlpha destroys
 * the object at once when there is no frame or frame is 0. Otherwise it starts a fade to
 * transparent, and the fade's end handler destroys the slot object. Completion is reported
 * immediately on every path, and the slot entry is cleared right after ChangeAlpha.
 */
using System;
using UnityEngine;
public class BU_STOP : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_Character parent_manager;

    private string TAG = "BU_STOP";

    public void OnPlay(Actions action)
    {
        string[] checkString = { "slot" };

        if (IsContain(action, checkString))
        {
            GameObject temp_go = null;

            temp_go = GetSlotObject(int.Parse(action.SLOT));
            if (temp_go != null)
            {
                ChangeAlpha(temp_go, action);
                // The slot entry is cleared even while a fade is still running, so the slot can be
                // reused at once.
                EnterSlot(int.Parse(action.SLOT));
            }
            else
            {
                CallComplete();
            }
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
        }
    }

    private GameObject GetSlotObject(int slotNum)
    {
        GameObject slot_go = parent_manager.get_slot(slotNum);
        if (slot_go != null)
            return slot_go;
        return null;
    }

    private void EnterSlot(int num)
    {
        parent_manager.set_slot(num);
    }

    private void ChangeAlpha(GameObject temp_go, Actions action)
    {
        GameObject sp = temp_go.transform.GetChild(0).gameObject;
        Manager_Game mg_instance = Manager_Game.instance;
        Color color = new Color(1, 1, 1, 0);

        // Checks the action's text form for "frame" to decide whether FRAME is read. Without it,
        // the object is removed immediately.
        if (action.ToString().Contains("frame"))
        {
            float frame = float.Parse(action.FRAME);

            if (frame == 0)
            {
                Destroy(temp_go);
                CallComplete();
            }
            else
            {
                mg_instance.UseTweenColor(sp, color, 0.0f, frame, this, "End_TweenColor");
                // Unlike BU_END, completion is sent when the fade starts, not when it ends.
                CallComplete();
            }
        }
        else
        {
            Destroy(temp_go);
            CallComplete();
        }
       
    }

    public void End_TweenColor(GameObject target)
    {
        // The tween target is child 0, so its parent is the character object being removed.
        Destroy(target.transform.parent.gameObject);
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
