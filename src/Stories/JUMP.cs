/*
 * Replaces the running story with the one named by NO. It destroys the current story's object,
 * creates a copy of the prefab from _get_Story under Manager_Story's transform, names it NO and
 * starts it at index 0. No completion is reported, because the new story takes over.
 */
using UnityEngine;

public class JUMP : MonoBehaviour, IChildGenericManager
{
    private string TAG = "JUMP";

    [SerializeField]
    private Manager_Scene parent_manager;

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[] {
        "no"
        };

        if (IsContain(action, checkString))
        {
            Manager_Story m = MonoSingleton<Manager_Story>.instance;

            if (m._current_Story.gameObject != null)
            {
                Destroy(m._current_Story.gameObject);
            }

            GameObject temp_go = m._get_Story(action.NO);

            temp_go = Instantiate(temp_go, m.transform);
            // Renaming replaces the "(Clone)" suffix that Instantiate adds. DEMO's name checks and
            // the Save key rely on the story object's name being exactly its id.
            temp_go.name = action.NO;

            m.OnPlay(temp_go.GetComponent<Story>(), 0);
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
            return;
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
