/*
 * Shows a gallery of CG thumbnails whose unlock state comes from the player's saved background
 * flags. Awake turns each thumbnail into a button and sets its lock marker and counter. A press
 * fades the lobby, and half a second later Show_CG builds a viewer prefab holding the chosen
 * thumbnail's image names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class CG_Data {
	[SerializeField]string[] BG_Name;

	public string[] _BG_Name {
		get {
			return BG_Name;
		}
	}

}

public class Manager_CG : MonoBehaviour {
	[SerializeField]CG_Data[] temp_data;
	/// <summary>
	/// One-based number parsed from the pressed thumbnail's name. Show_CG subtracts one to index
	/// temp_data.
	/// </summary>
	[SerializeField]int click_num;

	void Awake () {
		for (int i = 0; i < transform.Find ("Button").childCount; i++) {
			Make_Button_sprite (transform.Find ("Button").GetChild (i).gameObject);
			// Thumbnail i uses temp_data[i]. When its first background is unlocked, child 0 is
			// hidden, and for a group of more than one name child 1 shows unlocked over total,
			// e.g. 2/3 when two of three names are flagged.
			if (MonoSingleton<Manager_Playerprefab>.instance._flag_background.Contains (temp_data [i]._BG_Name [0])) {
				transform.Find ("Button").GetChild (i).GetChild (0).gameObject.SetActive (false);
				if (temp_data [i]._BG_Name.Length > 1) {
					transform.Find ("Button").GetChild (i).GetChild (1).gameObject.SetActive (true);
					transform.Find ("Button").GetChild (i).GetChild (1).gameObject.GetComponent<TextMesh> ().text = GetCount (temp_data [i]._BG_Name) + "/" + temp_data [i]._BG_Name.Length;
				} else {
					transform.Find ("Button").GetChild (i).GetChild (1).gameObject.SetActive (false);
				}
			} else {
				transform.Find ("Button").GetChild (i).GetChild (0).gameObject.SetActive (true);
				transform.Find ("Button").GetChild (i).GetChild (1).gameObject.SetActive (false);
			}
		}
			
		GameObject temp_bot = transform.Find ("Button_bot").gameObject;
		for (int i = 0; i < temp_bot.transform.childCount; i++) {
			Make_Button_sprite (temp_bot.transform.GetChild (i).gameObject);
		}
	}

	/// <summary>
	/// Counts how many of the given names appear in the saved background flags.
	/// </summary>
	int GetCount(string[] name) {
		int temp_count = 0;
		for (int i = 0; i < name.Length; i++) {
			if(MonoSingleton<Manager_Playerprefab>.instance._flag_background.Contains(name[i])) {
				temp_count++;
			}
		}
		return temp_count;
	}

	void Make_Button_sprite(GameObject temp_go) {
		tk2dButton temp_touch = temp_go.AddComponent<tk2dButton> ();
		tk2dSprite temp_sprite = temp_go.GetComponent<tk2dSprite> ();

		string temp_name = temp_sprite.CurrentSprite.name;
		// Sprites whose names contain _00 use their _01 variant for all three button states.
		if (temp_name.Contains ("_00")) {
			temp_touch.buttonDownSprite = temp_name.Replace ("_00", "_01");
			temp_touch.buttonUpSprite = temp_name.Replace ("_00", "_01");
			temp_touch.buttonPressedSprite = temp_name.Replace ("_00", "_01");
		} else {
			temp_touch.buttonDownSprite = temp_name;
			temp_touch.buttonUpSprite = temp_name;
			temp_touch.buttonPressedSprite = temp_name;
		}

		temp_touch.targetScale = 1f;
		temp_touch.scaleTime = 0f;
		temp_touch.pressedWaitTime = 0f;

		temp_touch.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
	}

	void Temp_button_ButtonPressedEvent (tk2dButton source) {
		if (source.name == "Back") {
			MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
			// Outside the lobby scene, Back only plays its sound.
			if (SceneManager.GetActiveScene ().name == "01_Lobby") {
				MonoSingleton<Manager_Lobby>.instance.Fade_IN ();
				MonoSingleton<Manager_Lobby>.instance.Change_ButtonState (true);
				Destroy (this.gameObject, 0.5f);
			}
		} else {
			MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00002");
			click_num = int.Parse (source.name);
			Click_Thumbnail(source.name);
		}

	}

	void Click_Thumbnail(string index) {
		MonoSingleton<Manager_Lobby>.instance.Fade_IN ();
		Invoke ("Show_CG", 0.5f);
	}

	void Show_CG() {
		string temp_path = "01_Prefabs/10_Extra/" + MonoSingleton<Manager_CommonData>.instance.Get_Language () + "/00_Common/Manager_Show_CG";
		GameObject temp_go = Resources.Load (temp_path, typeof(GameObject)) as GameObject;
		temp_go = Instantiate (temp_go);
		temp_go.GetComponent<Manager_Show_CG> ()._Names = temp_data [click_num - 1]._BG_Name;
	}


}
