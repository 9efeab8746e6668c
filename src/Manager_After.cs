/*
 * Drives a menu of four unlockable entries. On start it turns child sprites into tk2d buttons,
 * reads the player's rank to decide which entries are unlocked, and positions the scrolling list.
 * The up and down buttons move nowIndex and call changeState. changeState slides button_parent,
 * toggles the arrows and shows the current entry's preview image if that entry is unlocked.
 * Pressing an entry picks a scenario id from the current story kind and passes it to Change_XML,
 * which fills the scene loader's data and switches scene after a half-second fade.
 */
using UnityEngine;

public class Manager_After : MonoBehaviour {
	[SerializeField] GameObject button_up;
	[SerializeField] GameObject arrow_up;
	[SerializeField] GameObject button_down;
	[SerializeField] GameObject arrow_down;
	[SerializeField] GameObject button_parent;
	/// <summary>
	/// Index of the entry in view, from 0 to 3. The up and down handlers keep it in that range, and
	/// changeState turns it into a list position.
	/// </summary>
	[SerializeField] int nowIndex;
	/// <summary>
	/// One flag per entry, filled by isUnlocked from the player's rank. changeState and the cover
	/// loop in Start index it directly, so it must hold at least four values.
	/// </summary>
	[SerializeField] bool[] isUnlock = new bool[4];


	void Start () {
		for (int i = 0; i < button_parent.transform.childCount; i++) {
			Make_Button_sprite (button_parent.transform.GetChild (i).gameObject);
		}

		GameObject temp_bot = transform.Find ("Button_bot").gameObject;
		for (int i = 0; i < temp_bot.transform.childCount; i++) {
			Make_Button_sprite (temp_bot.transform.GetChild (i).gameObject);
		}

		GameObject temp_arrow = transform.Find ("Button_Arrow").gameObject;
		for (int i = 0; i < temp_arrow.transform.childCount; i++) {
			Make_Button_sprite (temp_arrow.transform.GetChild (i).gameObject);
		}

		// isUnlocked must run before changeState and the cover loop, because both read isUnlock;
		// called later, they would see the serialized defaults instead of the rank.
		isUnlocked ();
		changeState ();

		// Each child of the Button object indexes isUnlock and the same child of button_parent, so
		// it needs at most four children. Each of those children needs a Cover child, which is
		// shown for a locked entry and hidden for an unlocked one.
		for (int i = 0; i < transform.Find ("Button").childCount; i++) {
			if (isUnlock [i]) {
				button_parent.transform.GetChild (i).Find ("Cover").gameObject.SetActive (false);
			} else {
				button_parent.transform.GetChild (i).Find ("Cover").gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Maps the player's rank to a run of unlocked entries from the start: S unlocks all four, A
	/// the first two, B only the first, and any other rank none.
	/// </summary>
	void isUnlocked () {
		switch (MonoSingleton<Manager_Playerprefab>.instance._flag_Rank) {
		case "S":
			isUnlock [0] = true;
			isUnlock [1] = true;
			isUnlock [2] = true;
			isUnlock [3] = true;
			break;
		case "A":
			isUnlock [0] = true;
			isUnlock [1] = true;
			isUnlock [2] = false;
			isUnlock [3] = false;
			break;
		case "B":
			isUnlock [0] = true;
			isUnlock [1] = false;
			isUnlock [2] = false;
			isUnlock [3] = false;
			break;
		default:
			isUnlock [0] = false;
			isUnlock [1] = false;
			isUnlock [2] = false;
			isUnlock [3] = false;
			break;
		}
	}

	/// <summary>
	/// Adds a tk2dButton that uses the object's current sprite for its down, up and pressed states,
	/// with no scale change and no press delay, so a press fires at once without changing the look.
	/// The object must already carry a tk2dSprite.
	/// </summary>
	void Make_Button_sprite(GameObject temp_go) {
		tk2dButton temp_touch = temp_go.AddComponent<tk2dButton> ();
		tk2dSprite temp_sprite = temp_go.GetComponent<tk2dSprite> ();

		string temp_name = temp_sprite.CurrentSprite.name;
		temp_touch.buttonDownSprite = temp_name;
		temp_touch.buttonUpSprite = temp_name;
		temp_touch.buttonPressedSprite = temp_name;
		temp_touch.targetScale = 1f;
		temp_touch.scaleTime = 0f;
		temp_touch.pressedWaitTime = 0f;

		temp_touch.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
	}

	/// <summary>
	/// Buttons are told apart only by GameObject name: Back, up, down, or an entry index from 0 to
	/// 3.
	/// </summary>
	void Temp_button_ButtonPressedEvent (tk2dButton source) {
		if (source.name == "Back") {
			MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
			MonoSingleton<Manager_Lobby>.instance.Fade_IN ();
			// The half-second delay lets the lobby fade play before the menu is removed.
			Destroy (this.gameObject, 0.5f);
		} else {
			switch (source.name) {
			case "up":
				// At either end of the range the press plays no sound and changes nothing.
				if(nowIndex > 0) {
					MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00002");
					nowIndex--;
					changeState ();
				}
				break;
			case "down":
				if(nowIndex < 3) {
					MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00002");
					nowIndex++;
					changeState ();
				}
				break;
			// Each entry picks a scenario id by story kind. For a kind with no case, or one of the
			// empty cases under entries 2 and 3, the press does nothing.
			case "0":
				switch (MonoSingleton<Manager_ControllStroy>.instance._kind) {
				case Enum_Game_StoryKind.BLIND:
					Change_XML ("9001");
					break;
				case Enum_Game_StoryKind.GHOST:
					Change_XML ("9011");
					break;
				case Enum_Game_StoryKind.PANDEMIC:
					Change_XML ("9041");
					break;
				case Enum_Game_StoryKind.PARASITE:
					Change_XML ("9061");
					break;
				case Enum_Game_StoryKind.DOLL:
					Change_XML ("9071");
					break;
				case Enum_Game_StoryKind.CLUB:
					Change_XML ("9081");
					break;
				}
				break;
			case "1":
				switch (MonoSingleton<Manager_ControllStroy>.instance._kind) {
				case Enum_Game_StoryKind.BLIND:
					Change_XML ("9002");
					break;
				case Enum_Game_StoryKind.GHOST:
					Change_XML ("9012");
					break;
				case Enum_Game_StoryKind.PANDEMIC:
					Change_XML ("9042");
					break;
				case Enum_Game_StoryKind.PARASITE:
					Change_XML ("9062");
					break;
				case Enum_Game_StoryKind.DOLL:
					Change_XML ("9072");
					break;
				case Enum_Game_StoryKind.CLUB:
					Change_XML ("9082");
					break;
				}
				break;
			case "2":
				switch (MonoSingleton<Manager_ControllStroy>.instance._kind) {
				case Enum_Game_StoryKind.BLIND:
					Change_XML ("9003");
					break;
				case Enum_Game_StoryKind.GHOST:
					break;
				case Enum_Game_StoryKind.PANDEMIC:
					break;
				case Enum_Game_StoryKind.PARASITE:
					break;
				case Enum_Game_StoryKind.DOLL:
					break;
				case Enum_Game_StoryKind.CLUB:
					break;
				}
				break;
			case "3":
				switch (MonoSingleton<Manager_ControllStroy>.instance._kind) {
				case Enum_Game_StoryKind.BLIND:
					Change_XML ("9091");
					break;
				case Enum_Game_StoryKind.GHOST:
					break;
				case Enum_Game_StoryKind.PANDEMIC:
					break;
				case Enum_Game_StoryKind.PARASITE:
					break;
				case Enum_Game_StoryKind.DOLL:
					break;
				case Enum_Game_StoryKind.CLUB:
					break;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Plays the click sound, starts the fade, stores the scenario name and fixed default first and
	/// family names in the loader's shared data, then schedules the scene change.
	/// </summary>
	public void Change_XML (string xml_name) {
		MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00002");
		MonoSingleton<Manager_Lobby>.instance.Fade_IN ();
		Manager_LoadScene temp_now = MonoSingleton<Manager_LoadScene>.instance;
		temp_now._data._XML_Name = xml_name;

		temp_now._data._Player_Name_First = "Saki";
		temp_now._data._Player_Name_Family = "Hojo";
		// Invoke finds Change_Scene by its name string, so renaming that method stops the scene
		// switch. The 0.5 second delay matches the fade.
		Invoke ("Change_Scene", 0.5f);
	}

	public void Change_Scene () {
		MonoSingleton<Manager_LoadScene>.instance.ChangeScene ("02_Game");
	}

	/// <summary>
	/// Lays out the list for nowIndex. The y position of button_parent is -160 plus 160 per step,
	/// so index 2 gives 160 and index 3 gives 320. At an end of the list the matching arrow button
	/// is disabled and its arrow made fully transparent.
	/// </summary>
	void changeState () {
		switch (MonoSingleton<Manager_ControllStroy>.instance._kind) {
		// BLIND has four entries with four preview images. Every image is hidden first, then only
		// the current one is shown, and only if it is unlocked.
		case Enum_Game_StoryKind.BLIND:
			switch (nowIndex) {
			case 0:
				button_up.GetComponent<tk2dButton> ().enabled = false;
				button_down.GetComponent<tk2dButton> ().enabled = true;
				arrow_up.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 0);
				arrow_down.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 1);
				button_parent.transform.localPosition = new Vector3 (0f, -160f, 0f);
				gameObject.transform.Find ("Image").GetChild (0).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (1).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (2).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (3).gameObject.SetActive (false);
				if (isUnlock [0]) {
					gameObject.transform.Find ("Image").GetChild (0).gameObject.SetActive (true);
				}
				break;
			case 1:
				button_up.GetComponent<tk2dButton> ().enabled = true;
				button_down.GetComponent<tk2dButton> ().enabled = true;
				arrow_up.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 1);
				arrow_down.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 1);
				button_parent.transform.localPosition = new Vector3 (0f, 0f, 0f);
				gameObject.transform.Find ("Image").GetChild (0).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (1).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (2).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (3).gameObject.SetActive (false);
				if (isUnlock [1]) {
					gameObject.transform.Find ("Image").GetChild (1).gameObject.SetActive (true);
				}
				break;
			case 2:
				button_up.GetComponent<tk2dButton> ().enabled = true;
				button_down.GetComponent<tk2dButton> ().enabled = true;
				arrow_up.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 1);
				arrow_down.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 1);
				button_parent.transform.localPosition = new Vector3 (0f, 160f, 0f);
				gameObject.transform.Find ("Image").GetChild (0).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (1).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (2).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (3).gameObject.SetActive (false);
				if (isUnlock [2]) {
					gameObject.transform.Find ("Image").GetChild (2).gameObject.SetActive (true);
				}
				break;
			case 3:
				button_up.GetComponent<tk2dButton> ().enabled = true;
				button_down.GetComponent<tk2dButton> ().enabled = false;
				arrow_up.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 1);
				arrow_down.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 0);
				button_parent.transform.localPosition = new Vector3 (0f, 320f, 0f);
				gameObject.transform.Find ("Image").GetChild (0).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (1).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (2).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (3).gameObject.SetActive (false);
				if (isUnlock [3]) {
					gameObject.transform.Find ("Image").GetChild (3).gameObject.SetActive (true);

				}
				break;
			}
			break;
		// Other story kinds have two entries, so index 1 is the last one and down is disabled
		// there. A nowIndex above 1 matches no case and leaves the layout unchanged.
		default:
			switch (nowIndex) {
			case 0:
				button_up.GetComponent<tk2dButton> ().enabled = false;
				button_down.GetComponent<tk2dButton> ().enabled = true;
				arrow_up.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 0);
				arrow_down.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 1);
				button_parent.transform.localPosition = new Vector3 (0f, -160f, 0f);
				gameObject.transform.Find ("Image").GetChild (0).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (1).gameObject.SetActive (false);
				if (isUnlock [0]) {
					gameObject.transform.Find ("Image").GetChild (0).gameObject.SetActive (true);
				}
				break;
			case 1:
				button_up.GetComponent<tk2dButton> ().enabled = true;
				button_down.GetComponent<tk2dButton> ().enabled = false;
				arrow_up.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 1);
				arrow_down.GetComponent<Anim_Color> ()._color = new Color (1, 1, 1, 0);
				button_parent.transform.localPosition = new Vector3 (0f, 0f, 0f);
				gameObject.transform.Find ("Image").GetChild (0).gameObject.SetActive (false);
				gameObject.transform.Find ("Image").GetChild (1).gameObject.SetActive (false);
				if (isUnlock [1]) {
					gameObject.transform.Find ("Image").GetChild (1).gameObject.SetActive (true);
				}
				break;
			}
			break;
		}
	}


}
