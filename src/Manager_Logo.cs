/*
 * Shows a language-specific logo prefab and moves to the lobby after 18 seconds. Once the logo has
 * been seen before, a press fades it out and moves on after 0.5 seconds instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager_Logo : MonoBehaviour {
    void Start () {
        string temp_name = "01_Prefabs/00_Logo/" + MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/Logo";
        GameObject logo = Resources.Load(temp_name, typeof(GameObject)) as GameObject;
        logo = Instantiate(logo, transform);

        transform.GetChild(0).gameObject.GetComponent<tk2dButton>().ButtonPressedEvent += Manager_Logo_ButtonPressedEvent;

        Invoke("ChangeScene", 18f);

        AudioSource temp_audio = logo.GetComponent<AudioSource>();
        // BGM volume is scaled by 0.1, e.g. a setting of 7 gives 0.7.
        temp_audio.volume = MonoSingleton<Manager_CommonData>.instance._volume_bgm * 0.1f;
    }
	private void Manager_Logo_ButtonPressedEvent(tk2dButton source)
    {
        // The "show" value is written only by ChangeScene, so skipping is possible only after one
        // full viewing.
        if(PlayerPrefs.GetString("showLogo") == "show")
        {
            source.enabled = false;
            source.gameObject.GetComponent<BoxCollider>().enabled = false;
            source.gameObject.GetComponent<TweenAlpha_tk2d>().PlayForward();
            CancelInvoke("ChangeScene");
            Invoke("ChangeScene", 0.5f);
        }
            
    }
    void ChangeScene()
    {
        PlayerPrefs.SetString("showLogo","show");
        MonoSingleton<Manager_LoadScene>.instance.ChangeScene("01_Lobby");
    }
}
