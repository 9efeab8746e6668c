/*
 * Starts background music for an action by loading the prefab named by its number from Resources,
 * parenting it under this handler and making it the shared current BGM. With no current track it
 * creates one and sets or tweens its volume. With the same track already current it only signals
 * completion. With a different track it crossfades: the new one rises to the target volume while
 * the old one tweens to zero and is destroyed when its tween finishes. The other methods keep a
 * second track beside the current one by muting and unmuting it.
 */
using UnityEngine;


public class BGM_START : MonoBehaviour, IChildGenericManager{
    [SerializeField]
    Manager_Bgm parent_manager;

    string TAG = "BGM_START";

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
            // Captured before CreateBGM, which overwrites _current_bgm, so the crossfade still
            // knows which track to remove.
            GameObject origin_go = parent_manager._current_bgm;
            
            if (origin_go == null)
            {
                temp_go = CreateBGM(action.NO);
                // CreateBGM has already registered the new object, and this overload works on
                // _current_bgm, so the two calls must stay in this order.
                ChangeVolume(action.FRAME, action.VOL);
            }
            else if (origin_go.name == action.NO)
            {
                // The same track name keeps the running track untouched and skips any volume
                // change in the action.
                CallComplete();
            }
            else
            {
                temp_go = CreateBGM(action.NO);
                ChangeVolume(temp_go, origin_go, action.FRAME, action.VOL);
            }
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
        }
    }

    public GameObject CreateBGM(string no)
    {
        GameObject temp_go = null;

        string src = "01_Prefabs/11_SOUND/01_BGM/" + no;
        temp_go = Resources.Load(src, typeof(GameObject)) as GameObject;
        temp_go = GameObject.Instantiate(temp_go);
        // Named after the number so later actions can match it through origin_go.name or
        // transform.Find.
        temp_go.name = no;
        temp_go.transform.SetParent(transform, false);

        parent_manager._current_bgm = temp_go;
        return temp_go;
    }

    //load temp bgm and mute the current one (Don't delete)
    public GameObject CreateBGM_SaveOld(string no, string vol)
    {
        GameObject temp_go = null;

        string src = "01_Prefabs/11_SOUND/01_BGM/" + no;
        temp_go = Resources.Load(src, typeof(GameObject)) as GameObject;
        temp_go = GameObject.Instantiate(temp_go);
        temp_go.name = no;

        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;
        // Sets volume and starts playback right away; unlike CreateBGM, this does not change
        // _current_bgm.
        float value = manager_game.convertToVolumeBGM(vol);
        temp_go.GetComponent<AudioSource>().volume = value;
        if (!temp_go.GetComponent<AudioSource>().isPlaying)
        {
            temp_go.GetComponent<AudioSource>().Play();
        }
        temp_go.transform.SetParent(transform, false);

        if(parent_manager._current_bgm!=null)
            parent_manager._current_bgm.GetComponent<AudioSource>().mute = true;
        
        return temp_go;
    }
    //play old(Don't delete)
    public void DestroyBGM_PlayOld(string no)
    {
        if (transform.childCount > 0)
        {
            // Removes the temporary track found by name and unmutes the current one. A child with
            // that name must exist, because Find returns null otherwise and reading gameObject
            // then throws.
            Destroy(transform.Find(no).gameObject);
            if (parent_manager._current_bgm != null)
                parent_manager._current_bgm.GetComponent<AudioSource>().mute = false;
        }
    }

    public void ChangeVolume(string vol)
    {
        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;
        float value = manager_game.convertToVolumeBGM(vol);
        // Sets volume at once and starts playback if needed, but does not send a completion
        // signal.
        parent_manager._current_bgm.GetComponent<AudioSource>().volume = value;
        if (!parent_manager._current_bgm.GetComponent<AudioSource>().isPlaying)
        {
            parent_manager._current_bgm.GetComponent<AudioSource>().Play();
        }
    }

    public void ChangeVolume(string frame, string vol) {
        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;
        float _Volume = manager_game.convertToVolumeBGM(vol);
        float duration = float.Parse(frame);
        // A frame value of "0" applies the volume at once; any other value becomes the tween
        // duration passed to UseTweenVolume.
        if (duration == 0)
        {
            parent_manager._current_bgm.GetComponent<AudioSource>().volume = _Volume;
            CallComplete();
        }
        else
        {
            manager_game.UseTweenVolume(parent_manager._current_bgm, _Volume, 0, duration, this, "End_TweenVolume");
            // Completion is signalled as soon as the tween starts, not when it ends.
            CallComplete();
        }
        if (!parent_manager._current_bgm.GetComponent<AudioSource>().isPlaying)
        {
            parent_manager._current_bgm.GetComponent<AudioSource>().Play();
        }
    }

    //새 bgm을 play하고 이전 bgm은 volume을 줄여 제거
    private void ChangeVolume(GameObject new_bgm, GameObject old_bgm ,string frame, string vol)
    {

        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;
        float _Volume = manager_game.convertToVolumeBGM(vol);
        float _Volume_old = 0f;
        float duration = float.Parse(frame);
        
        // With zero duration the old track is destroyed at once, without a fade.
        if (duration == 0)
        {
            new_bgm.GetComponent<AudioSource>().volume = _Volume;
            Destroy(old_bgm);
            CallComplete();
        }
        else
        {
            manager_game.UseTweenVolume(new_bgm, _Volume, 0, duration, this, "End_TweenVolume");
            // The old track tweens to zero volume, and End_TweenVolume_forDestroy destroys it when
            // that tween finishes.
            manager_game.UseTweenVolume(old_bgm, _Volume_old, 0, duration, this, "End_TweenVolume_forDestroy");
            CallComplete();
        }
        if (!new_bgm.GetComponent<AudioSource>().isPlaying)
        {
            new_bgm.GetComponent<AudioSource>().Play();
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
