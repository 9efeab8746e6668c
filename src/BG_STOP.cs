/*
 * Removes the background held in a numbered slot of Manager_Background. An occupied slot is
 * cleared and its object destroyed before completion is reported. An empty slot only reports
 * completion. As in the other background scripts, completion goes to BG_GROUP's counter during a
 * group.
 */
using System;
using UnityEngine;
public class BG_STOP : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_Background parent_manager;

    private string TAG = "BG_STOP";

    public void OnPlay(Actions action)
    {
        string[] checkString = { "slot" };

        if (IsContain(action,checkString))
        {
            GameObject temp_go = null;

            // SLOT is parsed with int.Parse, here and again below, and must index the manager's
            // slot array.
            temp_go = getSlotObject(int.Parse(action.SLOT));
            if (temp_go != null)
            {
                DestroyBackground(temp_go, int.Parse(action.SLOT));
            }
            else
            {
                // There is nothing to remove, but completion is still reported so the script
                // continues.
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

    private void DestroyBackground(GameObject temp_go, int num)
    {
        // The slot reference is cleared first. Unity destroys the object itself at the end of the
        // frame.
        EnterSlot(num);
        Destroy(temp_go);
        CallComplete();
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
