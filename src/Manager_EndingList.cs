/*
 * Lists the endings with their titles, hiding the ones not yet reached, and shows the player's
 * rank badge. Start fills each button label from the database, registers the text buttons and
 * selects the first entry. Pressing a number calls Click, which dims the other labels and writes
 * the selected ending's title and comment.
 */
using UnityEngine;
using System.Collections.Generic;

public class Manager_EndingList : MonoBehaviour {
	/// <summary>
	/// use_id and use_text run parallel to the Button children: entry n uses index n-1 for both its
	/// database id and its comment text, and @ in the comment marks a line break.
	/// </summary>
	public string[] use_id;
	public string[] use_text;

	void Start () {
		ChangeRank ();
		GameObject temp_go = transform.Find ("Button_bot").gameObject;
		for (int i = 0; i < temp_go.transform.childCount; i++) {
			Make_Button_sprite (temp_go.transform.GetChild (i).gameObject);
		}
		for (int i = 0; i < transform.Find ("Button").childCount; i++) {
			string temp_stiring = MonoSingleton<Manager_DataBase> .instance.get_End_List (use_id [i]);
			// Spaces count as half a character. If length minus half the spaces exceeds 6, the
			// title keeps its first five characters plus an ellipsis; e.g. eight characters
			// including two spaces give 8 - 1 = 7 and are cut.
			int temp_space = temp_stiring.Split (' ').Length - 1;
			if (temp_stiring.Length - temp_space * 0.5f > 6) {
				temp_stiring = temp_stiring.Remove (5) + "…";
			} 
			// Child names are two-digit numbers, and parsing drops the leading zero, so child 01
			// checks the flag End_1.
			if(MonoSingleton<Manager_Playerprefab>.instance._flag_endgind.Contains("End_" +int.Parse(transform.Find ("Button").GetChild (i).name))) {				
				transform.Find ("Button").GetChild (i).gameObject.GetComponent<TextMesh> ().text = transform.Find ("Button").GetChild (i).name + ". " + temp_stiring;
			} else {
				transform.Find ("Button").GetChild (i).gameObject.GetComponent<TextMesh> ().text = transform.Find ("Button").GetChild (i).name + ". " + "???";
			}
		}
		for (int i = 0; i < transform.Find ("Button").childCount; i++) {
			Make_Button_text (transform.Find ("Button").GetChild (i).gameObject);
		}
		// Selecting entry 1 here fills the comment panel before any press.
		Click (1);
	}

	/// <summary>
	/// Picks the rank badge sprite for ranks S through D.
	/// </summary>
	void ChangeRank() {
		string temp_stiring = MonoSingleton<Manager_Playerprefab> .instance._flag_Rank;
		GameObject temp_go = transform.Find ("BackSprite").Find ("Rank").gameObject;
		string temp_sprite_name = string.Empty;
		switch (temp_stiring) {
		case "S":
			temp_sprite_name = "END_appreciate_Vita_12";
			break;
		case "A":
			temp_sprite_name = "END_appreciate_Vita_13";
			break;
		case "B":
			temp_sprite_name = "END_appreciate_Vita_14";
			break;
		case "C":
			temp_sprite_name = "END_appreciate_Vita_15";
			break;
		case "D":
			temp_sprite_name = "END_appreciate_Vita_16";
			break;
		}
		temp_go.GetComponent<tk2dSprite> ().SetSprite (temp_sprite_name);
	}

	void Click(int click) {
		// Children are looked up by i formatted as two digits, so entry 3 must be named 03. The
		// chosen label is fully opaque and the others use 0.6 alpha.
		for (int i = 1; i <= transform.Find ("Button").childCount; i++) {
			if (click == i) {
				transform.Find ("Button").Find (i.ToString ("D2")).gameObject.GetComponent<TextMesh> ().color = new Color (1, 1, 1, 1);
				// A locked label contains ???, so its comment is hidden as well.
				if (transform.Find ("Button").Find (i.ToString ("D2")).gameObject.GetComponent<TextMesh> ().text.Contains ("???")) {
					transform.Find ("BackSprite").Find ("Comment").gameObject.GetComponent<TextMesh> ().text = "??????";
				} else {
					transform.Find ("BackSprite").Find ("Comment").gameObject.GetComponent<TextMesh> ().text =
					"<size=22><color=#ff0000ff>" + MonoSingleton<Manager_DataBase> .instance.get_End_List (use_id [i-1]) + "</color></size>\n" + use_text [click - 1].Replace ("@", "\n"); 
				}
			} else {
				transform.Find ("Button").Find (i.ToString ("D2")).gameObject.GetComponent<TextMesh> ().color = new Color (1, 1, 1, 0.6f);
			}
		}
	}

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

	void Make_Button_text(GameObject temp_go) {
		tk2dButton temp_touch = temp_go.AddComponent<tk2dButton> ();
		temp_touch.targetScale = 1f;
		temp_touch.scaleTime = 0f;
		temp_touch.pressedWaitTime = 0f;

		temp_touch.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
	}

	void Temp_button_ButtonPressedEvent (tk2dButton source) {
		if (source.name == "Back") {
			MonoSingleton<Manager_CommonData> .instance.PlsyButtonSE ("se00004");
			MonoSingleton<Manager_Lobby>.instance.Fade_IN ();
			Destroy (this.gameObject, 0.5f);
		} else {
			Click (int.Parse(source.name));
			MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00002");
		}

	}

}
