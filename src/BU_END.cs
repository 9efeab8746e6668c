/*
 * Fades a character slot object out and destroys it. With frame 0 the object is destroyed at once.
 * Otherwise the sprite tweens to transparent white, and when the tween finishes End_TweenColor
 * destroys the slot object and reports completion. Either way, the slot entry in Manager_Character
 * is cleared right after changeAlpha returns.
 */
using System;
using UnityEngine;
public class BU_END : MonoBehaviour, IChildGenericManager
{
    [SerializeField] private Manager_Character parent_manager;
    private string TAG = "BU_END";

    public void OnPlay(Actions action)
    {
        string[] checkString = { "slot", "frame" };

        if (IsContain(action,checkString))
        {
            GameObject temp_go = null;

            temp_go = getSlotObject(int.Parse(action.SLOT));
            if (temp_go != null)
            {
                changeAlpha(temp_go, action);
                // Clearing the slot here, before any tween ends, frees the slot for a new
                // character while the old one is still fading.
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

    private GameObject getSlotObject(int slotNum)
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

    private void changeAlpha(GameObject temp_go, Actions action)
    {
        GameObject sp = temp_go.transform.GetChild(0).gameObject;
        Manager_Game mg_instance = Manager_Game.instance;
        // White with alpha 0 is the target tint for a full fade-out.
        Color color = new Color(1, 1, 1, 0);
        float frame = float.Parse(action.FRAME);

        if (frame == 0)
        {
            Destroy(temp_go.gameObject);
            CallComplete();
        }
        else
        {
            // No completion is sent here. It comes from End_TweenColor once the fade finishes.
            mg_instance.UseTweenColor(sp, color, 0.0f, frame, this, "End_TweenColor");
        }
    }

    public void End_TweenColor(GameObject target)
    {
        // The tween runs on child 0, so its parent is the slot object that gets destroyed.
        Destroy(target.transform.parent.gameObject);
        CallComplete();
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
