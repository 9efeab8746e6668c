/*
 * Recolors the background in a numbered slot of Manager_Background, either at once or by starting
 * a color tween over the given frame count. OnPlay looks up the slot, and ChangeColor tints the
 * first child sprite and, if there is one, the second. CallComplete then reports back. While a
 * group is running, completion is counted by BG_GROUP.playListFinish instead of being sent as a
 * signal. For that reason each path that finds or misses the slot reports exactly once.
 */
using System;
using UnityEngine;
public class BG_FADE : MonoBehaviour, IChildGenericManager
{
    [SerializeField] private Manager_Background parent_manager;
    private string TAG = "BG_FADE";

    public void OnPlay(Actions action)
    {
        string[] checkString = { "slot", "color", "frame" };

        if (IsContain(action, checkString))
        {
            GameObject temp_go = null;

            // SLOT is parsed with int.Parse, so text that is not a number throws. The value
            // indexes the manager's slot array.
            temp_go = getSlotObject(int.Parse(action.SLOT));
            if (temp_go != null)
            {
                ChangeColor(temp_go, action);
            }
            else
            {
                ShowLog(EnumLogKind.WARNING, "gameobject is null");
                // A missing slot still reports completion, so the script or the group count does
                // not stall.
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
        ShowLog(EnumLogKind.WARNING, "slot object is empty");
        return null;
    }

    public void ChangeColor(GameObject temp_go, Actions action)
    {
        // Child 0 is taken as the main sprite. A slot object with no children throws here.
        GameObject sp = temp_go.transform.GetChild(0).gameObject;
        Manager_Game mg_instance = Manager_Game.instance;
        Color color = mg_instance.convertToColor(action.COLOR);
        float frame = float.Parse(action.FRAME);

        if (frame == 0)
        {
            sp.GetComponent<tk2dSprite>().color = color;
            // A second child (sp_right), when present, gets the same color as child 0.
            if (temp_go.transform.childCount > 1)
            {
                GameObject sp_right = temp_go.transform.GetChild(1).gameObject;
                sp_right.GetComponent<tk2dSprite>().color = color;
            }
            CallComplete();
        }
        else
        {
            // Both tweens start at delay 0.0, last frame, and call End_TweenColor when they
            // finish. Completion below is reported right away, without waiting for the tweens.
            mg_instance.UseTweenColor(sp, color, 0.0f, frame, this, "End_TweenColor");
            if (temp_go.transform.childCount > 1)
            {
                GameObject sp_right = temp_go.transform.GetChild(1).gameObject;
                mg_instance.UseTweenColor(sp_right, color, 0.0f, frame, this, "End_TweenColor");
            }
            CallComplete();
        }
    }
    public void End_TweenColor(GameObject target)
    {
        // Detaches this handler from the target's TweenColor_tk2d finished list.
        target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this, "End_TweenColor"));
    }

    public void CallComplete()
    {
        // During a group, the child reports to BG_GROUP's counter. Otherwise it signals the
        // manager with its TAG, e.g. "Manager_Background : BG_FADE".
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
