/*
 * Recolors the main sprite of a character slot object, either at once or through a color tween
 * over frame. On the tween path, completion is reported only from End_TweenColor. The script
 * therefore waits for the tween to finish before the next action.
 */
using System;
using UnityEngine;

public class BU_FADE : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_Character parent_manager;

    private string TAG = "BU_FADE";

    public void OnPlay(Actions action)
    {
        string[] checkString = { "slot", "color", "frame" };

        if (IsContain(action, checkString))
        {
            GameObject temp_go = null;

            // SLOT must parse as an integer index into the character slot array.
            temp_go = GetSlotObject(int.Parse(action.SLOT));
            if (temp_go != null)
            {
                ChangeColor(temp_go, action);
            }
            else
            {
                ShowLog(EnumLogKind.ERROR, " gameobject is null");
                // With a missing slot there is nothing to tint, but completion is still sent.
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

    public void ChangeColor(GameObject temp_go, Actions action)
    {
        // Child 0 is treated as the sprite, and only this one child is tinted.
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
            mg_instance.UseTweenColor(sp, color, 0.0f, frame, this, "End_TweenColor");
        }
    }

    public void End_TweenColor(GameObject target)
    {
        // The handler is detached first, then completion is reported now that the tween has ended.
        target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this, "End_TweenColor"));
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
