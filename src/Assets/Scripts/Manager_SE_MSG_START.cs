/*
 * Plays a one-shot message sound effect. It loads the SE prefab named by the action's number,
 * parents it under this handler and stores it in the manager's message slot from the action. It
 * then sets or tweens the volume, turns looping off and starts playback, reporting completion
 * right after the volume step.
 */
using UnityEngine;


public class MSG_START : MonoBehaviour, IChildGenericManager{
    [SerializeField]
    Manager_SE parent_manager;
    string TAG = "MSG_START";

    public void OnPlay(Actions action)
    {
        string[] checkStrings = { "no", "frame", "vol" };
        if (IsContain(action, checkStrings))
        {
            GameObject temp_go = null;

            temp_go = CreateSE(action.NO);//create object
            //복합코드
            int slot_no = int.Parse(action.SLOT);
            parent_manager.Set_msg_se(slot_no, temp_go);
            ChangeVolume(temp_go, action.FRAME, action.VOL);//logic using info in action and object
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
        }
    }

    private GameObject CreateSE(string no)
    {
        GameObject temp_go = null;
        string src = "01_Prefabs/11_SOUND/02_SE/" + no;
        temp_go = Resources.Load(src, typeof(GameObject)) as GameObject;
        temp_go = GameObject.Instantiate(temp_go);
        temp_go.name = no;
        temp_go.transform.SetParent(transform, false);
        return temp_go;
    }

    private void ChangeVolume(GameObject temp_go, string frame, string vol)
    {
        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;
        float _Volume = manager_game.convertToVolumeSE(vol);
        float duration = float.Parse(frame);
        // A frame value of "0" sets the volume at once; any other value becomes the tween
        // duration.
        if (duration == 0)
        {
            temp_go.GetComponent<AudioSource>().volume = _Volume;
            CallComplete();
        }
        else
        {
            manager_game.UseTweenVolume(temp_go, _Volume, 0, duration, this, "End_TweenVolume");
            CallComplete();
        }
        // Looping is forced off, so the sound plays once even if the prefab's AudioSource loops.
        temp_go.GetComponent<AudioSource>().loop = false;//loop
        if (!temp_go.GetComponent<AudioSource>().isPlaying)
        {
            temp_go.GetComponent<AudioSource>().Play();
        }
    }

    public void End_TweenVolume(GameObject target)
    {
        // Removes the matching finish callback from the TweenVolume so it does not stay attached
        // to the object.
        target.GetComponent<TweenVolume>().RemoveOnFinished(new EventDelegate(this, "End_TweenVolume"));
    }

    public void End_TweenVolume_forDestroy(GameObject target)
    {
        Destroy(target.gameObject);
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
