/*
 * Brings a character prefab into a numbered slot and fades it in. OnPlay builds a position from
 * CENTER_MOVE and the slot, and CreateCharacter loads and instantiates the prefab for the current
 * language. EnterSlot reconciles the new instance with the slot's current occupant. ChangeAlpha
 * sets the sprite to opaque white at once or tweens to it. On the tween path, completion waits for
 * End_TweenColor.
 */
using System;
using UnityEngine;

public class BU_START : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_Character parent_manager;

    private string TAG = "BU_START";

    public void OnPlay(Actions action)
    {
        string[] checkString = { "no", "slot", "center_move", "frame" };

        if (IsContain(action, checkString))
        {
            GameObject temp_go = null;
            // The second argument is 1600 minus the slot, so slot 1 gives 1599 and each slot gets
            // a different value.
            Vector3 position = Manager_Game.instance.convertToVector3(action.CENTER_MOVE, 1600 - int.Parse(action.SLOT));

            temp_go = CreateCharacter(action.NO, position);
            temp_go = EnterSlot(temp_go, int.Parse(action.SLOT));
            ChangeAlpha(temp_go, action);
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
        }
    }

    private GameObject CreateCharacter(string no, Vector3 position)
    {
        GameObject go = null;
        // The path is 01_Prefabs/02_BU/<language>/<no>, loaded through Resources.
        string resourceName = "01_Prefabs/02_BU/" + MonoSingleton<Manager_CommonData>.instance.Get_Language() + "/" + no;
        go = Resources.Load(resourceName, typeof(GameObject)) as GameObject;
        go = Instantiate(go, position, Quaternion.Euler(Vector3.zero), transform);
        // The name equals NO, which EnterSlot compares against the slot's current object.
        go.name = no;
        return go;
    }

    private GameObject EnterSlot(GameObject temp_go, int num)
    {
        GameObject temp_slot_go = temp_go;
        if (parent_manager.get_slot(num) != null)
        {
            // If the same character is already in the slot, the new copy is destroyed and the
            // existing object is kept, position included. Otherwise the old one is destroyed and
            // replaced.
            if (parent_manager.get_slot(num).name == temp_go.name)
            {
                Destroy(temp_go);
                temp_slot_go = parent_manager.get_slot(num);
            }
            else
            {
                Destroy(parent_manager.get_slot(num));
                temp_slot_go = temp_go;
            }
        }

        parent_manager.set_slot(num, temp_slot_go);
        return temp_slot_go;
    }

    private void ChangeAlpha(GameObject temp_go, Actions action)
    {
        GameObject sp = temp_go.transform.GetChild(0).gameObject;
        Manager_Game mg_instance = Manager_Game.instance;
        // Opaque white gives full visibility without shifting the sprite's colors.
        Color color = new Color(1, 1, 1, 1);
        float frame = float.Parse(action.FRAME);

        if (frame == 0)
        {
            sp.GetComponent<tk2dSprite>().color = color;
            CallComplete();
        }
        else
        {
            // No completion here. End_TweenColor sends it when the fade-in ends.
            mg_instance.UseTweenColor(sp, color, 0.0f, frame, this, "End_TweenColor");
        }
    }

    public void End_TweenColor(GameObject target)
    {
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
