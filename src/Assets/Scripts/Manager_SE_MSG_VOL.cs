/*
 * Changes the volume of the message sound in the action's slot, either at once or through a volume
 * tween. An empty slot only reports completion.
 */
using UnityEngine;


public class MSG_VOL : MonoBehaviour, IChildGenericManager{
    [SerializeField]
    Manager_SE parent_manager;

    string TAG = "MSG_VOL";

    public void OnPlay(Actions action)
    {
        string[] checkStrings = { "slot", "frame", "vol" };
        if (IsContain(action, checkStrings))
        {
            // SLOT must parse as an integer; a slot holding no object returns null.
            GameObject temp_go = parent_manager.Get_msg_se(int.Parse(action.SLOT));
            if (temp_go != null)
            {
                ChangeVolume(temp_go, action.FRAME, action.VOL);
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

    private void ChangeVolume(GameObject temp_go, string frame, string vol)
    {
        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;
        float _Volume = manager_game.convertToVolumeSE(vol);
        float duration = float.Parse(frame);

        // A frame value of "0" sets the volume at once; any other parsed value is the tween
        // duration.
        if (duration == 0)
        {
            temp_go.GetComponent<AudioSource>().volume = _Volume;
            CallComplete();
        }
        else
        {
            manager_game.UseTweenVolume(temp_go, _Volume, 0, duration , this, "End_TweenVolume");
            // Completion is signalled as soon as the tween starts, not when it ends.
            CallComplete();
        }
    }

    public void End_TweenVolume(GameObject target)
    {
        // Removes the matching finish callback from the TweenVolume so it does not stay attached
        // to the object.
        target.GetComponent<TweenVolume>().RemoveOnFinished(new EventDelegate(this, "End_TweenVolume"));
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
