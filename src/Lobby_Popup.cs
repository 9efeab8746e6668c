using UnityEngine;

// The lobby's first-start popup (Manager_Lobby.popup): its button shows the options before the first game, once.
public class Lobby_Popup : MonoBehaviour {
	private void Start() {
		transform.Find("Ok").gameObject.GetComponent<tk2dButton>().ButtonPressedEvent+=Ok_ButtonPressedEvent;
	}

	private void Ok_ButtonPressedEvent(tk2dButton source) {
		// Saved in PlayerPrefs so that the first-start options count as shown in later runs.
		PlayerPrefs.SetString("showOption","show");
		gameObject.SetActive(false);
		MonoSingleton<Manager_Lobby>.instance.CreateOption();
	}
}
