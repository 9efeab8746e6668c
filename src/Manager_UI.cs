/*
 * Drives the in-game button bar and the pop-up menu opened from it. Awake routes every child of
 * MainButton to one press handler, which dispatches on the pressed object's name. Most menu
 * actions play a sound, log an analytics event and start a fade, then run a loader method by name
 * 0.17 seconds later through Invoke. Menu instantiates the menu prefab under this object, toggles
 * marker children on its entries from the story name and system flags, and slides it in. Tween_End
 * then adds the entries' tk2dButton components. Cancle disables those buttons and slides the panel
 * out, and Tween_End_2 destroys it and shows the Menu button again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Manager_UI : MonoSingleton <Manager_UI >  {
	[SerializeField]
	GameObject menu;

	public GameObject _menu {
		get {
			return menu;
		}
	}

	/// <summary>
	/// Hide shifts these objects by a fixed 50000 along local z and Hide_Off shifts them back, so
	/// the two calls must stay paired or the positions drift.
	/// </summary>
	[SerializeField]
	GameObject[] HideObject;

	/// <summary>
	/// A child of MainButton without a tk2dButton would throw in Make_Button_sprite.
	/// </summary>
	void Awake () {
		GameObject temp_go= transform.Find ("MainButton").gameObject;
		for (int i = 0; i < temp_go.transform.childCount; i++) {
			Make_Button_sprite(temp_go.transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// While logic mode or the liar-art mode has started, the menu is kept hidden whatever isShow
	/// says.
	/// </summary>
	public void Change_Menu_State (bool isShow) {
		if(MonoSingleton<Manager_Story>.instance.manager_logic._isLogic_Start || MonoSingleton<Manager_Story>.instance.manager_liarsart._isStart)
			_menu.SetActive (false);
		else
			_menu.SetActive (isShow);
	}
	/// <summary>
	/// Switches to Skip_01 only when _isCanSkip is true; a false value leaves the sprite as it is.
	/// </summary>
	public void Change_SkipButton () {
		if (MonoSingleton<Manager_CommonData>.instance._isCanSkip)
			transform.Find ("MainButton").Find ("Skip").gameObject.GetComponent<tk2dSprite>().SetSprite("Skip_01");
	}

    void Adbirx_retention(string text)
    {

        IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention(text);
    }



	/// <summary>
	/// Empty sprite names and zero scale and wait times keep the button's look unchanged on press.
	/// The handler is added with +=, so wiring one object twice would deliver each press twice.
	/// </summary>
	void Make_Button_sprite (GameObject temp_go) {
		tk2dButton temp_bt = temp_go.GetComponent<tk2dButton> ();
		temp_bt.buttonDownSprite = string.Empty;
		temp_bt.buttonUpSprite = string.Empty;
		temp_bt.buttonPressedSprite = string.Empty;
		temp_bt.targetScale = 1;
		temp_bt.scaleTime = 0;
		temp_bt.pressedWaitTime = 0;
		temp_bt.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate (Temp_button_ButtonPressedEvent);
	}
	/// <summary>
	/// Object names in the prefabs must match these case labels exactly; any other name reaches
	/// default and does nothing.
	/// </summary>
	void Temp_button_ButtonPressedEvent (tk2dButton source) {
		switch (source.name)
        {
			case "Menu":
                Adbirx_retention("Game_Menu");
                Menu();
                break;
			case "Auto":
				// Pressing Auto while already in AUTO returns before the sound plays.
				if (MonoSingleton<Manager_Game>.instance._game_type == Enum_Game_Type.AUTO) {
					return;
				} 
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
				MonoSingleton <Manager_Game>.instance.Change_Game_Type (Enum_Game_Type.AUTO);
				break;
			case "Skip": {
					
					// Already in SKIP returns silently. With the skip option off, skipping starts
					// only if Manager_Story's _isSkipbuttonState is true; with it on, skipping
					// starts every time.
					if (MonoSingleton<Manager_Game>.instance._game_type == Enum_Game_Type.SKIP) {
							return;
						} 
						if (!MonoSingleton <Manager_CommonData>.instance._isCanSkip) {
						if (!MonoSingleton<Manager_Story>.instance._isSkipbuttonState) {
								return;
							} else {
								MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
								MonoSingleton <Manager_Game>.instance.Change_Game_Type (Enum_Game_Type.SKIP);
							}
						} else {
							MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
							MonoSingleton <Manager_Game>.instance.Change_Game_Type (Enum_Game_Type.SKIP);
						}
					}
				break;
			case "Log":
				// No fade is started here; Log shows the fade itself, and only when it opens the
				// log.
				Invoke ("Log", 0.17f);
				break;
			case "Hide":
				Hide ();
				break;
			// Passes the press on to Manager_Game as a background click.
			case "Play":
				MonoSingleton <Manager_Game>.instance.click_background();
				break;
			case "Save":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                Adbirx_retention("Game_Save");
				// The loader is called by name after 0.17 s, the same duration as the fade tween
				// just started, so renaming a loader method breaks its Invoke string.
				Show_Fade ();
				Invoke ("Save", 0.17f);
				break;
			case "Load":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                 Adbirx_retention("Game_Load");
				Show_Fade ();
				Invoke ("Load", 0.17f);
				break;
			case "Option":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                 Adbirx_retention("Game_Option");
				Show_Fade ();
				Invoke ("Option", 0.17f);
				break;
			case "Database":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                 Adbirx_retention("Game_Database");
				Show_Fade ();
				// The string names the Foaf method, which loads Manager_FOAF.
				Invoke ("Foaf", 0.17f);
				break;
			case "ChangeName":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                 Adbirx_retention("Game_ChangeName");
				Show_Fade ();
				Invoke ("ChangeName", 0.17f);
				break;
			case "Logic":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                 Adbirx_retention("Game_Logic");
				Show_Fade ();
				// The name must match the lower-case logic method.
				Invoke ("logic", 0.17f);
				break;
			case "Tree":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                Adbirx_retention("Game_Tree");
				Show_Fade ();
				Invoke ("Tree", 0.17f);
				break;
			case "Title":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                 Adbirx_retention("Game_Title");
				 // Title only shows the Yes/No confirmation; the scene changes only on Yes.
				 Title();
				break;
			case "Twitter":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
                Application.OpenURL("https://twitter.com/Example_Game");
                Adbirx_retention("Game_Twitter");
                break;
			// The event is logged even when Cancle finds no menu to close.
			case "Cancle":
				Cancle();
                Adbirx_retention("Game_Cancle");
                break;	
			// Yes fades, and 0.17 s later Go_Title resets timeScale and loads the lobby scene.
			case "Yes": {
					MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
					Show_Fade ();
					Invoke("Go_Title",0.17f);
					break;
				}
			case "No":
				MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");

				// The menu clone must exist here, because Transform.Find returns null and the
				// chained call would throw.
				transform.Find ("Menu(Clone)").Find ("YesNo_Parent").gameObject.SetActive (false);
				break;
			default:
				break;
		}
	}
	public void logic () {
		MonoSingleton <Manager_Story>.instance.manager_logic._logic_mode.CreateLogic ();
	}
	public void Go_Title () {
		// timeScale is set back to 1 before the scene change, so any changed time scale does not
		// carry into the lobby.
		Time.timeScale = 1;
		MonoSingleton <Manager_LoadScene >.instance.ChangeScene ("01_Lobby");
	}
	public void ChangeName () {
		// Paths are built from the fixed language folder; Foaf and Tree also insert
		// Manager_ControllStroy's Get_Kind folder. Each loaded prefab is parented under this
		// object.
		string temp_string = "01_Prefabs/10_Extra/"+MonoSingleton <Manager_CommonData>.instance.Get_Language()+"/00_Common/Change_Name";
		GameObject temp_go = Resources.Load (temp_string, typeof(GameObject)) as GameObject;
		temp_go = Instantiate (temp_go, gameObject.transform);
	}
	public void Foaf () {
		string temp_string = "01_Prefabs/10_Extra/"+MonoSingleton <Manager_CommonData>.instance.Get_Language()+"/"+MonoSingleton <Manager_ControllStroy>.instance.Get_Kind ()+"/Manager_FOAF";
		GameObject temp_go=Resources.Load (temp_string, typeof(GameObject))as GameObject;
		temp_go = Instantiate (temp_go, gameObject.transform);
	}
	public void Tree () {
		string temp_string = "01_Prefabs/10_Extra/"+MonoSingleton <Manager_CommonData>.instance.Get_Language()+"/"+MonoSingleton <Manager_ControllStroy>.instance.Get_Kind ()+"/Manager_SelectScene";
		GameObject temp_go=Resources.Load (temp_string, typeof(GameObject))as GameObject;
		temp_go = Instantiate (temp_go, gameObject.transform);
	}
	/// <summary>
	/// The fade clone is tweened over 0.17 s. Its finish runs Fade_Enter_End, which starts a second
	/// 0.17 s tween ending in Fade_Exit_End, which destroys the clone, so each fade object lasts
	/// about 0.34 s.
	/// </summary>
	public void Show_Fade () {
		string temp_string = "01_Prefabs/99_DEFAULT/01_Common/00_Fade/Fade";
		GameObject temp_go=Resources.Load (temp_string, typeof(GameObject))as GameObject;
		temp_go = Instantiate (temp_go, gameObject.transform);
		MonoSingleton<Manager_Game>.instance.UseTweenAlpha_Tk2d (temp_go, 1, 0, 0.17f, this, "Fade_Enter_End");
	}
	void Fade_Enter_End (GameObject target) {
		// Removes itself from the tween's finish list before the exit tween starts on the same
		// object.
		target.GetComponent<TweenAlpha_tk2d> ().RemoveOnFinished (new EventDelegate (this, "Fade_Enter_End"));
		MonoSingleton<Manager_Game>.instance.UseTweenAlpha_Tk2d (target, 0, 0, 0.17f, this, "Fade_Exit_End");
	}
	public void Fade_Exit_End (GameObject target) {
		target.GetComponent<TweenAlpha_tk2d> ().RemoveOnFinished (new EventDelegate (this, "Fade_Exit_End"));
		Destroy (target);
	}

	/// <summary>
	/// Game type drops to NONE on every call, but objects are hidden only on BR or PBR elements.
	/// </summary>
	void Hide () {
		MonoSingleton<Manager_Game>.instance.Change_Game_Type (Enum_Game_Type.NONE);
		if (MonoSingleton<Manager_Story>.instance._current_ActionElement.category == EnumCategory.BR || MonoSingleton<Manager_Story>.instance._current_ActionElement.category == EnumCategory.PBR) {
			MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
			for (int i = 0; i < HideObject.Length; i++) {
				// Shifts local z instead of deactivating the objects: z 10 becomes -49990.
				HideObject [i].transform.localPosition = new Vector3 (HideObject [i].transform.localPosition.x, HideObject [i].transform.localPosition.y, HideObject [i].transform.localPosition.z - 50000);
			}
			MonoSingleton<Manager_Game>.instance.isHide = true;
		}
	}
	/// <summary>
	/// There is no check on isHide, so a call without a matching Hide still shifts every object by
	/// +50000.
	/// </summary>
	public void Hide_Off () {
		for (int i = 0; i < HideObject.Length; i++) {
			HideObject [i].transform.localPosition = new Vector3 (HideObject [i].transform.localPosition.x, HideObject [i].transform.localPosition.y, HideObject [i].transform.localPosition.z + 50000);
		}
		MonoSingleton<Manager_Game>.instance.isHide = false;
	}
	void Log () {
		MonoSingleton<Manager_Game>.instance.Change_Game_Type (Enum_Game_Type.NONE);
		// As with Hide, the log opens only on BR or PBR elements.
		if (MonoSingleton<Manager_Story> .instance._current_ActionElement.category == EnumCategory.BR || MonoSingleton<Manager_Story>.instance._current_ActionElement.category == EnumCategory.PBR) {

            Show_Fade ();
			string temp_string = "01_Prefabs/10_Extra/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/00_Common/Manager_Log";
			GameObject temp_go =Resources.Load (temp_string, typeof(GameObject))as GameObject;
			temp_go = Instantiate (temp_go, gameObject.transform);
			MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00002");
		}
	}
	void Save () {
		string temp_string = "01_Prefabs/08_SaveLoad/"+MonoSingleton <Manager_CommonData>.instance.Get_Language()+"/Manager_Save";
		GameObject temp_go = Resources.Load (temp_string, typeof(GameObject))as GameObject;
		temp_go = Instantiate (temp_go, gameObject.transform);
		// Save and Load use separate prefabs but the same Manager_SaveLoad component, which is
		// given its mode right after instantiation.
		temp_go.GetComponent<Manager_SaveLoad> ()._SaveLoadKind=Enum_SaveLoad.SAVE;
	}
	void Load () {
		string temp_string = "01_Prefabs/08_SaveLoad/"+MonoSingleton <Manager_CommonData>.instance.Get_Language()+"/Manager_Load";
		GameObject temp_go = Resources.Load (temp_string, typeof(GameObject))as GameObject;
		temp_go = Instantiate (temp_go, gameObject.transform);
		temp_go.GetComponent<Manager_SaveLoad> ()._SaveLoadKind=Enum_SaveLoad.LOAD;
	}
	void Option () {
		string temp_string = "01_Prefabs/10_Extra/"+MonoSingleton <Manager_CommonData>.instance.Get_Language()+"/00_Common/Manager_Option";
		GameObject temp_go=  Resources.Load (temp_string, typeof(GameObject))as GameObject;
		temp_go = Instantiate (temp_go, gameObject.transform);
	}
	void Title () {
		transform.Find ("Menu(Clone)").Find ("YesNo_Parent").gameObject.SetActive (true);
	}
	void Cancle () {
		// Runs only when this object has more than one child. The entries' buttons are disabled
		// first so they cannot fire while the panel slides out.
		if (transform.childCount > 1) {
			GameObject temp_go = transform.Find("Menu(Clone)").gameObject;
			for (int i = 0; i < temp_go.transform.Find ("Button").Find ("MenuButton").childCount; i++) {
				temp_go.transform.Find ("Button").Find ("MenuButton").GetChild (i).gameObject.GetComponent<tk2dButton> ().enabled = false;
			}
			// Only the Button tween gets a finish callback; Tween_End_2 destroys its target's
			// parent, which is the whole menu clone.
			MonoSingleton<Manager_Game>.instance.UseTweenPositon (temp_go.transform.Find ("Button").gameObject, new Vector3 (-500, 0, 0), 0, 0.1f, this, "Tween_End_2");
			MonoSingleton<Manager_Game>.instance.UseTweenPositon (temp_go.transform.Find ("StoryKind").gameObject, new Vector3 (500, 0, 0), 0, 0.1f);
			MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00024");
		}
	}
	void Tween_End_2 (GameObject target) {
		Destroy (target.transform.parent.gameObject);
		transform.Find ("MainButton").Find ("Menu").gameObject.SetActive (true);
	}
	void Menu () {
		MonoSingleton<Manager_Game>.instance.Change_Game_Type (Enum_Game_Type.NONE);
		// The menu opens only on BR, PBR or SI elements; on other elements the press only resets
		// game type to NONE.
		if (MonoSingleton<Manager_Story>.instance._current_ActionElement.category == EnumCategory.BR || MonoSingleton<Manager_Story>.instance._current_ActionElement.category == EnumCategory.PBR || MonoSingleton<Manager_Story>.instance._current_ActionElement.category == EnumCategory.SI) {
			MonoSingleton<Manager_Game>.instance.Change_Game_Type (Enum_Game_Type.NONE);
			string temp_path = "01_Prefabs/09_MENU/"+MonoSingleton <Manager_CommonData>.instance.Get_Language()+"/"+MonoSingleton <Manager_ControllStroy>.instance.Get_Kind()+"/Menu";

			transform.Find ("MainButton").Find ("Menu").gameObject.SetActive (false);
			GameObject temp_go = (GameObject)Resources.Load (temp_path, typeof(GameObject));
			temp_go=Instantiate(temp_go, gameObject.transform);
			Manager_Flag temp_flag = MonoSingleton<Manager_Flag>.instance;
			GameObject button = temp_go.transform.Find ("Button").Find ("MenuButton").gameObject;

			// For the listed story names, the first child is shown on Save, Load, ChangeName,
			// Logic and Tree and hidden on Database. For other stories it is hidden on Save and
			// Load, and each of the other four follows its own system flag: hidden when the value
			// is the string "true", shown otherwise.
			if (MonoSingleton<Manager_Story>.instance._current_Story.name == "9001" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9002" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9003" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9011" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9012" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9021" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9022" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9031" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9032" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9041" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9042" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9051" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9052" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9061" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9062" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9071" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9072" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9081" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9082" || MonoSingleton<Manager_Story>.instance._current_Story.name == "9091") {
				button.transform.Find ("Save").GetChild (0).gameObject.SetActive (true);
				button.transform.Find ("Load").GetChild (0).gameObject.SetActive (true);
				button.transform.Find ("Database").GetChild (0).gameObject.SetActive (false);
				button.transform.Find ("ChangeName").GetChild (0).gameObject.SetActive (true);
				button.transform.Find ("Logic").GetChild (0).gameObject.SetActive (true);
				button.transform.Find ("Tree").GetChild (0).gameObject.SetActive (true);
			} else {
				button.transform.Find ("Save").GetChild (0).gameObject.SetActive (false);
				button.transform.Find ("Load").GetChild (0).gameObject.SetActive (false);
				if (temp_flag.GetDictionaryValue (temp_flag._Dictionary_Flag_System, "6531") == "true") {
					button.transform.Find ("Database").GetChild (0).gameObject.SetActive (false);	
				} else {
					button.transform.Find ("Database").GetChild (0).gameObject.SetActive (true);
				}
				if (temp_flag.GetDictionaryValue (temp_flag._Dictionary_Flag_System, "6520") == "true") {
					button.transform.Find ("ChangeName").GetChild (0).gameObject.SetActive (false);
				} else {
					button.transform.Find ("ChangeName").GetChild (0).gameObject.SetActive (true);
				}
				if (temp_flag.GetDictionaryValue (temp_flag._Dictionary_Flag_System, "6533") == "true") {
					button.transform.Find ("Logic").GetChild (0).gameObject.SetActive (false);
				} else {
					button.transform.Find ("Logic").GetChild (0).gameObject.SetActive (true);
				}
				if (temp_flag.GetDictionaryValue (temp_flag._Dictionary_Flag_System, "6530") == "true") {
					button.transform.Find ("Tree").GetChild (0).gameObject.SetActive (false);
				} else {
					button.transform.Find ("Tree").GetChild (0).gameObject.SetActive (true);
				}

			}

			// The Yes/No buttons must already carry tk2dButton in the prefab and are wired now,
			// while the menu entries get their buttons in Tween_End.
			GameObject yesno = temp_go.transform.Find ("YesNo_Parent").gameObject;
			Make_Button_sprite(yesno.transform.Find ("Line").GetChild (0).gameObject);
			Make_Button_sprite(yesno.transform.Find ("Line").GetChild (1).gameObject);
			// Only this tween calls back, so the entries become pressable only after the Button
			// panel has arrived.
			MonoSingleton<Manager_Game>.instance.UseTweenPositon (temp_go.transform.Find ("Button").gameObject, Vector3.zero, 0, 0.1f, this, "Tween_End");
			MonoSingleton<Manager_Game>.instance.UseTweenPositon (temp_go.transform.Find ("StoryKind").gameObject, Vector3.zero, 0, 0.1f);
			MonoSingleton <Manager_CommonData>.instance.PlsyButtonSE("se00007");
		}
	}
	/// <summary>
	/// Removes itself from the TweenPosition finish list first, because Cancle later tweens the
	/// same Button object.
	/// </summary>
	void Tween_End (GameObject target ) {
		target.GetComponent<TweenPosition> ().RemoveOnFinished (new EventDelegate (this, "Tween_End"));
		GameObject bt = target.transform.Find ("MenuButton").gameObject;
		for (int i = 0; i < bt.transform.childCount; i++) {
			Make_Button(bt.transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Adds a new tk2dButton, so it must run only once per entry.
	/// </summary>
	void Make_Button (GameObject temp_go) {
		tk2dButton temp_bt = temp_go.AddComponent<tk2dButton> ();
		tk2dSprite temp_sp = temp_go.GetComponent<tk2dSprite> ();
		string str = temp_sp.CurrentSprite.name;
		// The pressed sprite name swaps _00 for _01: a sprite named X_00 gets X_01 for down and
		// pressed and stays X_00 for up.
		temp_bt.buttonDownSprite = str.Replace ("_00", "_01");
		temp_bt.buttonUpSprite = str;
		temp_bt.buttonPressedSprite = str.Replace ("_00", "_01");
		temp_bt.targetScale = 1;
		temp_bt.scaleTime = 0;
		temp_bt.pressedWaitTime = 0;
		temp_bt.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate (Temp_button_ButtonPressedEvent);
	}
}
