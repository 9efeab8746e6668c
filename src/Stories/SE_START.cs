/*
 * Plays a one-shot sound effect from a Resources prefab named by NO and parents it under this
 * object. It sets the volume through Manager_Game.convertToVolumeSE, reports completion before
 * playback starts and destroys the object when the clip ends. NO "se00000" reports completion and
 * plays no sound.
 */
using UnityEngine;

public class SE_START : MonoBehaviour, IChildGenericManager
{
    [SerializeField]
    private Manager_SE parent_manager;

    private string TAG = "SE_START";

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[] {
        "no"
        };

        if (IsContain(action, checkString))
        {
            // This NO is treated as an empty entry: completion is reported and nothing is loaded.
            if (action.NO == "se00000")
            {
                CallComplete();
            }
            else
            {
                GameObject temp_go = null;
                temp_go = CreateSE(action.NO);
                ChangeVolume(temp_go, action.VOL);
            }
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
            return;
        }
    }

    private GameObject CreateSE(string no)
    {
        GameObject temp_go = null;

        string src = "01_Prefabs/11_SOUND/02_SE/" + no;

        // A missing prefab makes Resources.Load return null, and the Instantiate call below then
        // throws.
        temp_go = Resources.Load(src, typeof(GameObject)) as GameObject;
        temp_go = Instantiate(temp_go);
        temp_go.name = no;
        // Passing false keeps the prefab's local transform values under the new parent instead of
        // its world position.
        temp_go.transform.SetParent(this.transform, false);

        return temp_go;
    }

    private void ChangeVolume(GameObject temp_go, string vol)
    {
        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;

        float volume = manager_game.convertToVolumeSE(vol);

        temp_go.GetComponent<AudioSource>().volume = volume;

        // Completion is sent before playback, so the story moves on without waiting for the sound
        // to finish.
        CallComplete();

        // A prefab whose AudioSource is already playing, for example through Play On Awake, is not
        // restarted.
        if (!temp_go.GetComponent<AudioSource>().isPlaying)
        {
            temp_go.GetComponent<AudioSource>().Play();
        }

        // The destroy delay is the clip's length in seconds. For example, a 1.5 s clip is removed
        // 1.5 s after this call.
        Destroy_SE(temp_go, temp_go.GetComponent<AudioSource>().clip.length);
    }

    private void Destroy_SE(GameObject se, float time)
    {
        Destroy(se.gameObject, time);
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
