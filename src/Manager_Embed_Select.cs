/*
 * Lets the player edit a family name and a first name on a touch keyboard and write them back to
 * the story manager. Start copies the current names into two text meshes. The Family and name
 * buttons open the keyboard, and Update mirrors its text into the selected mesh. The OK buttons
 * store both meshes, and OK1 also notifies the dialog's embed edit.
 */
using UnityEngine;

public class Manager_EMBED_EDIT : MonoBehaviour {
	//姓
	[SerializeField] TextMesh Family;
	//名前
	[SerializeField] TextMesh First;
	//編集してるやつ
	[SerializeField] TextMesh Selected;
	//キーボード
	[SerializeField] TouchScreenKeyboard keyboard;

	void Start () {
		Family = transform.Find ("Text").Find ("Family").gameObject.GetComponent<TextMesh> ();
		First = transform.Find ("Text").Find ("Name").gameObject.GetComponent<TextMesh> ();

		Family.text = MonoSingleton<Manager_Story>.instance._Player_Name_Family;
		First.text = MonoSingleton<Manager_Story>.instance._Player_Name_First;

		//ボタン登録
		GameObject temp_go = transform.Find ("Button_bot").gameObject;
		for (int i = 0; i < temp_go.transform.childCount; i++) {
			Make_Button_sprite (temp_go.transform.GetChild (i).gameObject);
		}
	}

	//ボタン登録用
	void Make_Button_sprite(GameObject temp_go) {
		tk2dButton temp_touch = temp_go.AddComponent<tk2dButton> ();

		temp_touch.buttonDownSprite = string.Empty;
		temp_touch.buttonUpSprite = string.Empty;
		temp_touch.buttonPressedSprite = string.Empty;
		temp_touch.targetScale = 1f;
		temp_touch.scaleTime = 0f;
		temp_touch.pressedWaitTime = 0f;
		temp_touch.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
	}

	/// <summary>
	/// Back leaves the story names untouched. Every closing branch fades and destroys the panel
	/// after 0.17 seconds.
	/// </summary>
	void Temp_button_ButtonPressedEvent (tk2dButton source) {
		Debug.Log (source.name);

		switch (source.name) {
		//バックボタン。
		case "Back":
			MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
			MonoSingleton<Manager_UI>.instance.Show_Fade ();
			Destroy (this.gameObject, 0.17f);
			break;
		//設定ボタン
		case "OK":
			MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
			MonoSingleton<Manager_Story>.instance._Player_Name_Family = Family.text;
			MonoSingleton<Manager_Story>.instance._Player_Name_First  = First.text;
			MonoSingleton<Manager_UI>.instance.Show_Fade ();
			Destroy (this.gameObject, 0.17f);
			break;
		case "OK1":
			MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
			MonoSingleton<Manager_Story>.instance._Player_Name_Family = Family.text;
			MonoSingleton<Manager_Story>.instance._Player_Name_First  = First.text;
			MonoSingleton<Manager_UI>.instance.Show_Fade ();
			MonoSingleton<Manager_Story>.instance.manager_dialog._embed_edit.CallComplete ();
			Destroy (this.gameObject, 0.17f);
			break;
		//名前の部分
		case "Family":
			// Selected and keyboard are always set together. Update relies on this, reading
			// keyboard whenever Selected is non-null.
			Selected = Family;
			keyboard = TouchScreenKeyboard.Open (Family.text );
			break;
		case "name":
			Selected = First;
			keyboard = TouchScreenKeyboard.Open (First.text);
			break;
		}

	}

	void Update() {
		if (Selected != null) 
		{
			Selected.text = keyboard.text;

			//決定ボタンが押されたら
			if( keyboard.done )
			{
				// When the keyboard reports done, text longer than seven characters keeps only its
				// first seven, so a nine-letter name loses its last two. An empty entry restores
				// the fixed default for whichever field is being edited.
				if (keyboard.text.Length>7) {
					Selected.text = keyboard.text.Remove (7);
				}
				else if (keyboard.text.Length == 0) {
					Debug.Log ("123");
					if (Selected == Family) {
						Family.text = "Hojo";
					}
					else if	(Selected == First) {
						First.text = "Saki";
					}
				}
				else {
					Selected.text = keyboard.text;
				}
			}
		}
	}
}
