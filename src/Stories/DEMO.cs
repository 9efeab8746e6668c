/*
 * Handles the story start and end lines. On START it saves progress to PlayerPrefs. If the
 * database has save text for the action's NO, that text goes into Manager_Game, and the NO is then
 * stored in Manager_Playerprefab._flag_scene before completion is reported. On END with an sd
 * field equal to "TITLE", it resets the time scale and goes to the lobby scene; the four
 * side-story names pass through CheckAllShow first. On END without an sd field, it replays the
 * current story from index 0 and reports no completion.
 */
using UnityEngine;
using System;


public class DEMO : MonoBehaviour, IChildGenericManager
{
    private string TAG = "DEMO";

    [SerializeField]
    private Manager_Scene parent_manager;

    public void OnPlay(Actions action)
    {
        string[] checkString = new string[] {
        "state"
        };

        if (IsContain(action, checkString))
        {
            switch (action.STATE)
            {
                case "START":
                    Save();

                    string temp = MonoSingleton<Manager_DataBase>.instance.get_Save_Text(action.NO);

                    // An empty save text leaves Manager_Game._story_text as it was.
                    if (temp != string.Empty)
                    {
                        Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;
                        manager_game._story_text = temp;

                        //adbrix
                        IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(action.NO);
                    }

                    MonoSingleton<Manager_Playerprefab>.instance._flag_scene = action.NO;

                    CallComplete();
                    break;
                case "END":
                    // Detection works on a substring of the action's text form, so it depends on
                    // how Actions.ToString writes its fields.
                    if (action.ToString().Contains("sd"))
                    {
                        if (action.SD == "TITLE")
                        {
                            // Time scale is set back to 1 so that the scaled-time Invoke in
                            // CheckAllShow and the next scene run at normal speed.
                            Time.timeScale = 1.0f;

                            Manager_Story manager_story = MonoSingleton<Manager_Story>.instance;

                            // Only these four story names take the side-story path. Every other
                            // story loads the lobby directly.
                            if (manager_story._current_Story.name == "9001" ||
                                manager_story._current_Story.name == "9002" ||
                                manager_story._current_Story.name == "9003" ||
                                manager_story._current_Story.name == "9091")
                            {
                                //adbrix
                                IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("Side Story_" + manager_story._current_Story.name);

                                CheckAllShow();
                            }
                            else
                            {
                                Manager_LoadScene manager_loadscene = MonoSingleton<Manager_LoadScene>.instance;

                                manager_loadscene.ChangeScene("01_Lobby");
                            }
                        }
                    }
                    else
                    {
                        Manager_Story m = MonoSingleton<Manager_Story>.instance;

                        Story story = m._current_Story;

                        // Replays the current story from its first line. No completion goes to the
                        // parent on this path.
                        m.OnPlay(story, 0);
                    }
                    break;
            }
        }
        else
        {
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
            return;
        }
    }

    /// <summary>
    /// Sends the player to the lobby. When _flag_scene contains all four side-story ids, it first
    /// hides the Menu object and shows the ending prefab, then waits 13.5 s; otherwise it loads the
    /// lobby at once.
    /// </summary>
    private void CheckAllShow()
    {
        Manager_Playerprefab manager_playerprefab = MonoSingleton<Manager_Playerprefab>.instance;

        if (manager_playerprefab._flag_scene.Contains("9001") &&
            manager_playerprefab._flag_scene.Contains("9002") &&
            manager_playerprefab._flag_scene.Contains("9003") &&
            manager_playerprefab._flag_scene.Contains("9091"))
        {
            GameObject temp_go = null;

            // This path needs a "Manager/UI/MainButton/Menu" hierarchy in the scene. If any link
            // is missing, the call throws a NullReferenceException.
            GameObject.Find("Manager").transform.Find("UI").Find("MainButton").Find("Menu").gameObject.SetActive(false);

            temp_go = Resources.Load("01_Prefabs/13_SideEnd/03_ENG/SideEnd", typeof(GameObject)) as GameObject;
            temp_go = Instantiate(temp_go);

            //adbrix
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention("Side Story_Show_All");

            // Called by name through Invoke, so ChangeScene must keep this name. The delay runs in
            // scaled time.
            Invoke("ChangeScene", 13.5f);
        }
        else
        {
            ChangeScene();
        }
    }

    public void ChangeScene()
    {
        Manager_LoadScene manager_loadscene = MonoSingleton<Manager_LoadScene>.instance;

        manager_loadscene.ChangeScene("01_Lobby");
    }

    /// <summary>
    /// Builds one save record in the form name@first@family@points@flagplay@logic and stores it
    /// under the story name padded with zeros to six characters. For example, story "9001" is saved
    /// under the key "009001".
    /// </summary>
    private void Save()
    {
        Manager_Story manager_story = MonoSingleton<Manager_Story>.instance;
        String temp = manager_story._current_Story.name + "@" +
                        manager_story._Player_Name_First + "@" +
                        manager_story._Player_Name_Family + "@";

        string text = string.Empty;

        // This reads the same param_point array that PARAM changes and IFPARAM tests, so the saved
        // points match the live state.
        int[] temp_array = MonoSingleton<Manager_Story>.instance.manager_if._param.param_point;

        for (int i = 0; i < temp_array.Length; i++)
        {
            text += temp_array[i];

            // The separator is written only between elements. For example, points {3, 0, 5} become
            // "3#0#5" with no trailing '#'.
            if (i != temp_array.Length - 1)
            {
                text += "#";
            }
        }

        temp += text + "@";

        temp += MonoSingleton<Manager_Playerprefab>.instance._flag_play + "@";

        temp += MonoSingleton<Manager_Game>.instance._logicData;

        PlayerPrefs.SetString(manager_story._current_Story.name.PadLeft(6, '0'), temp);

        Debug.LogWarning(temp);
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
