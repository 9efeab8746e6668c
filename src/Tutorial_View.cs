using UnityEngine;

// A tutorial view (12_TUTORIAL: Character from the lobby, Tuto from the options): its Back closes it; the lobby's
// tutorial also gives the lobby its buttons back, as the lobby's other screens do.
public class Tutorial_View : MonoBehaviour {
	[SerializeField]
	private bool _isLobby;

	private void Start() {
		// A child named Back with a tk2dButton is required; otherwise Find gives null and Start
		// throws.
		transform.Find("Back").gameObject.GetComponent<tk2dButton>().ButtonPressedEvent+=Back_ButtonPressedEvent;
	}

	private void Back_ButtonPressedEvent(tk2dButton source) {
		MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00004");
		if(_isLobby) {
			MonoSingleton<Manager_Lobby>.instance.Fade_IN();
			MonoSingleton<Manager_Lobby>.instance.Change_ButtonState(true);
			// The lobby's view stays 0.5 s after Fade_IN starts; other views are destroyed at the
			// end of this frame.
			Destroy(gameObject,0.5f);
		}else {
			Destroy(gameObject);
		}
	}
}
