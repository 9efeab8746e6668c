/*
 * Stops the current BGM by clearing the shared reference and destroying its object, and reports
 * completion whether or not a track was playing.
 */
using UnityEngine;


public class BGM_STOP : MonoBehaviour, IChildGenericManager{
    [SerializeField]
    Manager_Bgm parent_manager;
    string TAG = "BGM_STOP";


    public void OnPlay(Actions action)
    {
        GameObject temp_go = parent_manager._current_bgm;
        if (temp_go == null)
        {
            CallComplete();
        }
        else
        {
            // The reference is cleared before Destroy, so later handlers see no current track
            // instead of an object about to be destroyed.
            parent_manager._current_bgm = null;
            Destroy(temp_go.gameObject);
            CallComplete();
        }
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
