/*
 * Starts a looping sound effect from the SE prefab folder for an action, parents it under this
 * handler and registers it in the manager's loop-voice slot given by the action. The volume is
 * then set at once or tweened, looping is switched on and playback starts. Completion is reported
 * right after the volume step, without waiting for any tween.
 */
using UnityEngine;

public class LOOPVOICE_START : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    Manager_SE parent_manager;

    string TAG = "LOOPVOICE_START";
    /*0. 검사할 list 만들기
    *1. 다른 object가 생성되어 있는지 확인하기 
    *2. list다 맞는지 검사하기                      
    *3. 다른 object 로직 실행하기
    *4. object 만들기
    *5. 로직에 필요한 수치 전달하기
    *6. 생성한 object 넣어주기
    *7. 완료 신호 보내기
    * */

    public void OnPlay(Actions action)
    {
        string[] checkStrings = { "no", "frame", "vol" };
        if (IsContain(action, checkStrings))
        {
            GameObject temp_go = null;
            
            temp_go = CreateSE(action.NO);//create object
            //복합코드
            int slot_no = int.Parse(action.SLOT);
            // The object is registered before its volume is set, so a LOOPVOICE_VOL or
            // LOOPVOICE_STOP for this slot can find it.
            parent_manager.Set_loopvoice_se(slot_no, temp_go);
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
        // Looping is set after the volume step and before Play, so playback starts already
        // looping.
        temp_go.GetComponent<AudioSource>().loop = true;//loop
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
