/*
 * Moves a background slot object to a position built from X, Y and Z, either immediately or by a
 * position tween over the given frame count. OnPlay finds the slot through Manager_Background, and
 * changePosition converts and applies the target. CallComplete reports to BG_GROUP's counter
 * during a group, or to the manager otherwise.
 */
using System;
using UnityEngine;
public class BG_MOVE : MonoBehaviour, IChildGenericManager
{
    [SerializeField] private Manager_Background parent_manager;
    private string TAG = "BG_MOVE";

    public void OnPlay(Actions action)
    {
        string[] checkString = { "slot", "x", "y", "z", "frame" };

        if (IsContain(action, checkString))
        {
            GameObject temp_go = null;

            // int.Parse throws on a SLOT that is not a number. The value must index the manager's
            // slot array.
            temp_go = getSlotObject(int.Parse(action.SLOT));
            if (temp_go != null)
            {
                changePosition(temp_go, action);
            }
            else
            {
                ShowLog(EnumLogKind.ERROR, "gameobject is null");
                // Reporting on a missing slot keeps the script or the group count moving.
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
        ShowLog(EnumLogKind.ERROR, "slot object is enpty");
        return null;
    }

    public void changePosition(GameObject temp_go, Actions action)
    {
        Manager_Game mg_instance = Manager_Game.instance;
        // Manager_Game converts the values, with the three extra constants passed as given. The
        // result is applied as localPosition, so it is relative to the slot's parent.
        Vector3 vector = mg_instance.convertToVector3(action.X, action.Y, action.Z, 0.75f, 0.76f, 1);
        float frame = float.Parse(action.FRAME);

        // A frame of 0 snaps the object into place. Any other value starts a tween with delay 0.0
        // that lasts frame.
        if (frame == 0)
        {
            temp_go.transform.localPosition = vector;
            CallComplete();
        }
        else
        {
            mg_instance.UseTweenPositon(temp_go, vector, 0.0f, frame, this, "End_TweenPosition");
            // Completion is sent as soon as the tween starts, not when it ends.
            CallComplete();
        }
    }

    public void End_TweenPosition(GameObject target)
    {
        // Removes this handler from the target's TweenPosition finished callbacks.
        target.GetComponent<TweenPosition>().RemoveOnFinished(new EventDelegate(this, "End_TweenPosition"));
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
