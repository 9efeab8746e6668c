/*
 * Runs the title lobby. Start picks an intro animation set from the story kind and from whether
 * any system flag 6500–6508 is "true", then timed Invoke calls bring in a second clip, a subtitle
 * and the menu buttons. Buttons fade in through tk2d tweens whose finish callbacks attach
 * tk2dButton components, and each press is routed by prefab name to an Invoke method that opens a
 * screen. Menu actions disable the buttons, run Fade_IN at 0.5 s and run the action at 1 s, so the
 * new screen is created while the fade sprite is fully black. Tween callbacks are registered by
 * method name through EventDelegate, and each callback removes itself from its tween.
 */
using System;
using UnityEngine;
using IgaworksUnityAOS;
using System.Collections.Generic;
public class Manager_Lobby : MonoSingleton<Manager_Lobby> {
	/// <summary>
	/// Full-screen tk2d sprite that is tweened to black and back. Its tk2dButton and BoxCollider
	/// are switched on in Fade_IN and off again in Fade_OUT_END, so they are active only while a
	/// fade runs.
	/// </summary>
	[SerializeField] private GameObject fade;
	[SerializeField] private GameObject versionText;
	/// <summary>
	/// Activated by InvokePopup when the first button is pressed and the showOption preference is
	/// not "show".
	/// </summary>
	[SerializeField] private GameObject popup;

	private void Start() {
		MonoSingleton<Manager_Flag>.instance.ClearPlay();
		Manager_Flag _Manager_Flag=MonoSingleton<Manager_Flag>.instance;

		// Creates the select-scene manager for the current language and story kind far off-screen
		// at (-5000,-5000) and destroys it after 3.5 s.
		string playerEdtitor_Name="01_Prefabs/10_Extra/"+ MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/"+MonoSingleton<Manager_ControllStroy>.instance.Get_Kind()+"/Manager_SelectScene";
		GameObject playerEdtitor=Resources.Load( playerEdtitor_Name ,typeof(GameObject)) as GameObject;
		playerEdtitor=UnityEngine.Object.Instantiate(playerEdtitor);
		playerEdtitor.transform.localPosition=new Vector3(-5000,-5000,0);
		UnityEngine.Object.Destroy(playerEdtitor,3.5f);



		// If any of the nine system flags 6500–6508 is the string "true", the intro uses the clear
		// variants. Show_Button tests the same nine keys to choose its six-button layout, so the
		// two lists must be changed together.
		if(_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6500")=="true" || 
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6501")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6502")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6503")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6504")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6505")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6506")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6507")=="true" ||
		_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6508")=="true" ) {
			
			Show_First_Anim_Clear();
		}else {
			
			Show_First_Anim();
		}
		versionText.GetComponent<TextMesh>().text="Version : "+Application.version;
		// The BGM setting is scaled by 0.1. For example, a setting of 7 gives an AudioSource
		// volume of 0.7.
		GetComponent<AudioSource>().volume=MonoSingleton<Manager_CommonData>.instance._volume_bgm*0.1f;
	}

	/// <summary>
	/// Spawns the first title clip for the current story kind at local z 20000, fully opaque, and
	/// schedules the rest of the intro: subtitle at 3.0 s, second clip at 3.3 s, this clip
	/// destroyed at 3.4 s, buttons at 3.5 s. The second clip therefore overlaps the first for 0.1
	/// s.
	/// </summary>
	private void Show_First_Anim() {
		string temp_folder_path="01_Prefabs/05_ANIMATION/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/110_Title_ANM";
		GameObject temp_go=null;
		switch(MonoSingleton<Manager_ControllStroy>.instance._kind) {
			case Enum_Game_StoryKind.BLIND:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_100" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.GHOST:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_400" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.PANDEMIC:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_500" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.PARASITE:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_600" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.DOLL:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_700" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.CLUB:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_800" ,typeof(GameObject)) as GameObject;
				break;
		}

		temp_go=UnityEngine.Object.Instantiate(temp_go, transform);
		temp_go.transform.localPosition=new Vector3(0,0,20000);
		temp_go.GetComponent<Anim_Color>()._color=new Color(1,1,1,1);

		Invoke("Show_Second_Anim",3.3f);
		Invoke("Create_SubTitle",3f);

		Invoke("Show_Button",3.5f);
		UnityEngine.Object.Destroy(temp_go,3.4f);
	}

	/// <summary>
	/// Uses the same timeline as Show_First_Anim. Only the BLIND kind loads a different clip (105
	/// instead of 100), and the follow-up is Show_Second_Anim_Clear.
	/// </summary>
	private void Show_First_Anim_Clear() {
		string temp_folder_path="01_Prefabs/05_ANIMATION/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/110_Title_ANM";
		GameObject temp_go=null;
		switch(MonoSingleton<Manager_ControllStroy>.instance._kind) {
			case Enum_Game_StoryKind.BLIND:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_105" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.GHOST:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_400" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.PANDEMIC:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_500" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.PARASITE:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_600" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.DOLL:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_700" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.CLUB:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_800" ,typeof(GameObject)) as GameObject;
				break;
		}

		temp_go=UnityEngine.Object.Instantiate(temp_go, transform);
		temp_go.transform.localPosition=new Vector3(0,0,20000);
		temp_go.GetComponent<Anim_Color>()._color=new Color(1,1,1,1);

		Invoke("Show_Second_Anim_Clear",3.3f);
		Invoke("Create_SubTitle",3f);

		Invoke("Show_Button",3.5f);
		UnityEngine.Object.Destroy(temp_go,3.4f);
	}

	private void Create_SubTitle() {
		// The subtitle prefab path depends on language and story kind. The instance is created
		// without a parent and is not destroyed here.
		string temp_path_foler="01_Prefabs/00_Logo/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/"+MonoSingleton<Manager_ControllStroy>.instance.Get_Kind()+"/SubTitle";
		GameObject temp_go=Resources.Load( temp_path_foler ,typeof(GameObject)) as GameObject;
		temp_go=UnityEngine.Object.Instantiate(temp_go);
	}

	/// <summary>
	/// Loads the second title clip, numbered ten above the first (for example 400 becomes 410). It
	/// is placed at z 19990, ten units from the first clip, and stays in the scene.
	/// </summary>
	private void Show_Second_Anim() {

		string temp_folder_path="01_Prefabs/05_ANIMATION/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/110_Title_ANM";
		GameObject temp_go=null;
		switch(MonoSingleton<Manager_ControllStroy>.instance._kind) {
			case Enum_Game_StoryKind.BLIND:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_110" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.GHOST:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_410" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.PANDEMIC:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_510" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.PARASITE:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_610" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.DOLL:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_710" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.CLUB:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_810" ,typeof(GameObject)) as GameObject;
				break;
		}
		temp_go=UnityEngine.Object.Instantiate(temp_go, transform);
		temp_go.transform.localPosition=new Vector3(0,0,19990);
		temp_go.GetComponent<Anim_Color>()._color=new Color(1,1,1,1);

	}

	/// <summary>
	/// Differs from Show_Second_Anim only for BLIND, which loads 115 instead of 110.
	/// </summary>
	private void Show_Second_Anim_Clear() {

		string temp_folder_path="01_Prefabs/05_ANIMATION/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/110_Title_ANM";
		GameObject temp_go=null;
		switch(MonoSingleton<Manager_ControllStroy>.instance._kind) {
			case Enum_Game_StoryKind.BLIND:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_115" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.GHOST:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_410" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.PANDEMIC:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_510" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.PARASITE:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_610" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.DOLL:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_710" ,typeof(GameObject)) as GameObject;
				break;
			case Enum_Game_StoryKind.CLUB:
				temp_go=Resources.Load( temp_folder_path+"/110_Title_ANM_810" ,typeof(GameObject)) as GameObject;
				break;
		}
		temp_go=UnityEngine.Object.Instantiate(temp_go, transform);
		temp_go.transform.localPosition=new Vector3(0,0,19990);
		temp_go.GetComponent<Anim_Color>()._color=new Color(1,1,1,1);

	}

	private void Show_Button() {
		string temp_path_common_ui="01_Prefabs/05_ANIMATION/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/110_Title_ANM";
		Manager_Flag _Manager_Flag=MonoSingleton<Manager_Flag>.instance;
		string[] button_names;
		float[] button_x;

		if(_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6500")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6501")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6502")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6503")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6504")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6505")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6506")=="true" ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6507")=="true"  ||
			_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6508")=="true"
		   ) {

			// Names and x positions are paired by index, so each pair of arrays must have the same
			// length. The six buttons span x -440 to 450.
			button_names=new string[6] {
				"110_Title_ANM_150",//최초
				"110_Title_ANM_160",
				"110_Title_ANM_170",
				"110_Title_ANM_180",
				"110_Title_ANM_190",
				"110_Title_ANM_300"//나가기
			};
			button_x=new float[6] {-440,-275,-100,80,280,450};

		}else if(_Manager_Flag.GetDictionaryValue(_Manager_Flag._Dictionary_Flag_System, "6530")=="true") {
			button_names=new string[5] {
				"110_Title_ANM_150",//최초
				"110_Title_ANM_160",
				"110_Title_ANM_170",
				"110_Title_ANM_180",
				"110_Title_ANM_300"//나가기
			};
			button_x=new float[5] {-400,-200,0,200,420};
		}else {
			button_names=new string[4] {
				"110_Title_ANM_150",//최초
				"110_Title_ANM_160",//로드
				"110_Title_ANM_170",
				"110_Title_ANM_300"//나가기
			};
			button_x=new float[4] {-300,-100,100,300};
		}


		// Each button is parented under the Button child at z 19980, starts fully transparent and
		// tweens to opaque over 0.5 s. TweenAlpha_End then attaches its tk2dButton, so a button
		// cannot be clicked while it fades in.
		for(int i=0; i<button_names.Length; i++) {
			GameObject temp_button=Resources.Load( temp_path_common_ui+"/"+button_names[i] ,typeof(GameObject)) as GameObject;
			temp_button=UnityEngine.Object.Instantiate(temp_button, gameObject.transform.Find("Button"));
			temp_button.transform.localPosition=new Vector3(button_x[i],0,19980);
			temp_button.GetComponent<Anim_Color>()._color=new Color(1,1,1,0);
			temp_button.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,0), new Color(1,1,1,1), 0, 0.5f, this, "TweenAlpha_End");
		}

		// The Twitter, Youtube and Character icons fade from their current alpha to 1 over 0.5 s.
		// Their tk2dButton is added only in the named finish callbacks.
		UseTweenAlpha_Tk2d(gameObject.transform.Find("Twitter").gameObject, 1, 0, 0.5f, this, "twitter_enter_End");
		UseTweenAlpha_Tk2d(gameObject.transform.Find("Youtube").gameObject, 1, 0, 0.5f, this, "Youtube_enter_End");
		UseTweenAlpha_Tk2d(gameObject.transform.Find("Character").gameObject, 1, 0, 0.5f, this, "Character_enter_End");
	}

	/// <summary>
	/// Adds a tk2dButton whose pressed and down sprites are the current sprite name with "_01"
	/// replaced by "_02", for example "icon_01" becomes "icon_02". A name without "_01" uses the
	/// same sprite for every state.
	/// </summary>
	private void Make_Button_sprite(GameObject temp_go) {
		tk2dButton button=temp_go.AddComponent<tk2dButton>();
		tk2dSprite spr_sprite=temp_go.GetComponent<tk2dSprite>();
		string name=spr_sprite.CurrentSprite.name;
		button.buttonDownSprite=name.Replace("_01","_02");
		button.buttonUpSprite=name;
		button.buttonPressedSprite=name.Replace("_01","_02");
		button.targetScale=1.0f;
		button.scaleTime=0.0f;
		button.pressedWaitTime=0.0f;
		button.ButtonPressedEvent+=PressedEvent;
		button.enabled=true;
	}

	/// <summary>
	/// Dispatches on the exact object names "Twitter", "Youtube" and "Character", which are the
	/// three children that Show_Button fades in. Only Twitter also sends a retention event.
	/// </summary>
	private void PressedEvent(tk2dButton source) {
		switch(source.name) {
			case "Twitter":
				Adbirx_retention("Lobby_Twitter");
				Application.OpenURL("https://twitter.com/example_title");
				break;
			case "Youtube":
				Application.OpenURL("https://www.youtube.com/watch?v=EXAMPLE00000");
				break;
			case "Character":
				// Disables every button first, then follows the usual timeline: fade starts at 0.5
				// s and the character prefab is created at 1 s under full black.
				Change_ButtonState(false);

				Invoke("Fade_IN",0.5f);
				Invoke("InvokeShowCharacter",1f);
				break;
		}
	}

	public void InvokeShowCharacter() {
		// Creates the language-specific Character prefab with no parent.
		string tutorialPath="01_Prefabs/12_TUTORIAL/"+ MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/Character";
		GameObject tutorial=Resources.Load( tutorialPath ,typeof(GameObject)) as GameObject;
		tutorial=UnityEngine.Object.Instantiate(tutorial);
	}
	/// <summary>
	/// Finish callback for a menu button's colour tween. It removes itself from the tween, then
	/// makes the inner sprite clickable.
	/// </summary>
	public void TweenAlpha_End(GameObject target) {
		target.GetComponent<TweenAnim_Color>().RemoveOnFinished(new EventDelegate(this,"TweenAlpha_End"));
		// The clickable sprite sits three levels below the button root (child 0 of child 0 of
		// child 0). Temp_button_ButtonPressedEvent climbs three parents and Change_ButtonState
		// walks down the same path, so the prefab must keep this nesting.
		GameObject temp_go=target.transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
		Make_button(temp_go);
	}

	public void twitter_enter_End(GameObject target) {
		target.GetComponent<TweenAlpha_tk2d>().RemoveOnFinished(new EventDelegate(this,"twitter_enter_End"));
		Make_Button_sprite(target);
	}

	public void Youtube_enter_End(GameObject target) {
		target.GetComponent<TweenAlpha_tk2d>().RemoveOnFinished(new EventDelegate(this,"Youtube_enter_End"));
		Make_Button_sprite(target);
	}

	public void Character_enter_End(GameObject target) {
		target.GetComponent<TweenAlpha_tk2d>().RemoveOnFinished(new EventDelegate(this,"Character_enter_End"));
		Make_Button_sprite(target);
	}

	/// <summary>
	/// Loads the prefab at GetPath(no, seqno, path_language) and parents it to this object. Passing
	/// false to SetParent keeps the prefab's local transform values relative to this object.
	/// </summary>
	public GameObject CreateAnim(string no, string seqno,string path_language) {
		GameObject temp_go=Resources.Load( GetPath(no,seqno,path_language), typeof(GameObject)) as GameObject;
		temp_go=UnityEngine.Object.Instantiate(temp_go);
		temp_go.transform.SetParent(gameObject.transform, false);
		return temp_go;
	}


	/// <summary>
	/// Unlike Make_Button_sprite, every button state uses the same sprite. Target scale 1 and zero
	/// times give no visual press effect; feedback comes from ButtonAnimation instead.
	/// </summary>
	private void Make_button(GameObject temp_go) {
		tk2dButton button=temp_go.AddComponent<tk2dButton>();
		tk2dSprite spr_sprite=temp_go.GetComponent<tk2dSprite>();
		string name=spr_sprite.CurrentSprite.name;
		button.buttonDownSprite=name;
		button.buttonUpSprite=name;
		button.buttonPressedSprite=name;
		button.targetScale=1.0f;
		button.scaleTime=0.0f;
		button.pressedWaitTime=0.0f;
		button.ButtonPressedEvent+=Temp_button_ButtonPressedEvent;
		button.enabled=true;
	}

	/// <summary>
	/// Fades to black by 1 s, then InvokeStart sets up a new game and changes scene.
	/// </summary>
	public void StartGame() {
		Invoke("Fade_IN",0.5f);
		Invoke("InvokeStart",1f);
	}

	private void Temp_button_ButtonPressedEvent(tk2dButton source) {
		GameObject target=source.transform.parent.parent.parent.gameObject;
		// Instantiate adds a parenthesised suffix, so the name is cut at the first "(". For
		// example, "110_Title_ANM_150(Clone)" becomes "110_Title_ANM_150". A name with no "("
		// makes IndexOf return -1, and Remove then throws.
		switch(target.name.Remove(target.name.IndexOf("("))) {
			case "110_Title_ANM_150":
				Change_ButtonState(false);
				ButtonAnimation(target);

				// Unless the showOption preference is "show", the first button opens the popup
				// after the fade instead of starting a game.
				if(PlayerPrefs.GetString("showOption")!="show") {
					Invoke("Fade_IN",0.5f);
					Invoke("InvokePopup",1f);


				}else {
					StartGame();
				}
				break;
			case "110_Title_ANM_160":
				Change_ButtonState(false);
				Invoke("Fade_IN",0.5f);
				Invoke("InvokeLoad",1f);
				ButtonAnimation(target);
				break;
			case "110_Title_ANM_170":
				Change_ButtonState(false);
				Invoke("Fade_IN",0.5f);
				Invoke("InvokeOption",1f);
				ButtonAnimation(target);
				break;
			case "110_Title_ANM_180":
				Change_ButtonState(false);
				Invoke("Fade_IN",0.5f);
				Invoke("InvokeSelect",1f);
				ButtonAnimation(target);
				break;
			case "110_Title_ANM_190":
				Change_ButtonState(false);
				Invoke("Fade_IN",0.5f);
				Invoke("InvokeExtra",1f);
				ButtonAnimation(target);
				break;
			case "110_Title_ANM_300":
				Change_ButtonState(false);
				Invoke("Fade_IN",0.5f);
				Invoke("InvokeExit",1f);
				ButtonAnimation(target);
				break;
		}
	}

	private void InvokeSelect() {
		// Creates a new select-scene manager for the current language and story kind. It is not
		// destroyed here.
		string playerEdtitor_Name="01_Prefabs/10_Extra/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/"+MonoSingleton<Manager_ControllStroy>.instance.Get_Kind()+"/Manager_SelectScene";
		GameObject playerEdtitor=Resources.Load( playerEdtitor_Name ,typeof(GameObject)) as GameObject;
		playerEdtitor=UnityEngine.Object.Instantiate(playerEdtitor);
		Adbirx_retention("Lobby_Tree");
	}

	private void InvokePopup() {
		popup.SetActive(true);
	}

	private void Adbirx_retention(string text) {
		IgaworksUnityPluginAOS.Adbrix.retention(text);
	}

	private void InvokeStart() {
		// Sets up a new game: load mode off, XML "10001" at index "0", the default player names
		// and every _Parem entry reset to 0. It then switches to the "02_Game" scene.
		Manager_LoadScene _Manager_LoadScene=MonoSingleton<Manager_LoadScene>.instance;
		_Manager_LoadScene._isLoadGame=false;
		_Manager_LoadScene._data._XML_Name="10001";
		_Manager_LoadScene._data._XML_Index="0";
		_Manager_LoadScene._data._Player_Name_First="Saki";
		_Manager_LoadScene._data._Player_Name_Family="Hojo";
		// Zeroes each entry so no parameter values carry over into the new game.
		for(int i=0; i<_Manager_LoadScene._data._Parem.Length; i++)
			_Manager_LoadScene._data._Parem[i]=0;
		Adbirx_retention("Lobby_Start");
		_Manager_LoadScene.ChangeScene("02_Game");
	}

	private void InvokeLoad() {
		// Opens the language-specific save/load manager and switches it to LOAD mode.
		string temp_path_folder="01_Prefabs/08_SaveLoad/"+ MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/Manager_Load";
		GameObject temp_go=Resources.Load( temp_path_folder ,typeof(GameObject)) as GameObject;
		temp_go=UnityEngine.Object.Instantiate(temp_go);
		temp_go.GetComponent<Manager_SaveLoad>()._SaveLoadKind=Enum_SaveLoad.LOAD;
		Adbirx_retention("Lobby_Load");
	}

	private void InvokeExtra() {
		string temp_path_folder="01_Prefabs/10_Extra/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/00_Common/Manager_Extra";
		GameObject obj=Resources.Load( temp_path_folder ,typeof(GameObject)) as GameObject;
		obj=UnityEngine.Object.Instantiate(obj);
		Adbirx_retention("Lobby_Extra");
	}

	/// <summary>
	/// Same fade timing as the menu actions, but it opens the option screen through InvokeOption1.
	/// </summary>
	public void CreateOption() {
		Invoke("Fade_IN",0.5f);
		Invoke("InvokeOption1",1f);
	}

	/// <summary>
	/// Uses the same prefab as InvokeOption. The only differences are _isFOrSTart set to true and
	/// the retention event name.
	/// </summary>
	private void InvokeOption1() {
		string temp_path_folder="01_Prefabs/10_Extra/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/00_Common/Manager_Option";
		GameObject temp_go=Resources.Load( temp_path_folder ,typeof(GameObject)) as GameObject;
		temp_go=UnityEngine.Object.Instantiate(temp_go);
		temp_go.GetComponent<Manager_Option>()._isFOrSTart=true;
		Adbirx_retention("Lobby_Option_Popup");
	}
	private void InvokeOption() {
		string temp_path_folder="01_Prefabs/10_Extra/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/00_Common/Manager_Option";
		GameObject temp_go=Resources.Load( temp_path_folder ,typeof(GameObject)) as GameObject;
		temp_go=UnityEngine.Object.Instantiate(temp_go);
		temp_go.GetComponent<Manager_Option>()._isFOrSTart=false;
		Adbirx_retention("Lobby_Option_Button");
	}

	private void InvokeExit() {
		Adbirx_retention("Lobby_Exit");
		// Application.Quit has no effect in the Unity editor.
		Application.Quit();
	}



	/// <summary>
	/// Maps each menu button to its press animation (150 to 250, 160 to 260, 170 to 270, 180 to
	/// 280, 190 to 290, 300 to 310). The animation is played over the button and destroyed after
	/// 1.05 s, just after the 1 s action runs.
	/// </summary>
	private void ButtonAnimation(GameObject target) {

		string temp_path_folder="01_Prefabs/05_ANIMATION/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/110_Title_ANM";
		switch(target.name.Remove(target.name.IndexOf("("))) {
			case "110_Title_ANM_150":
				temp_path_folder=temp_path_folder+"/110_Title_ANM_250";
				break;
			case "110_Title_ANM_160":
				temp_path_folder=temp_path_folder+"/110_Title_ANM_260";
				break;
			case "110_Title_ANM_170":
				temp_path_folder=temp_path_folder+"/110_Title_ANM_270";
				break;
			case "110_Title_ANM_180":
				temp_path_folder=temp_path_folder+"/110_Title_ANM_280";
				break;
			case "110_Title_ANM_190":
				temp_path_folder=temp_path_folder+"/110_Title_ANM_290";
				break;
			case "110_Title_ANM_300":
				temp_path_folder=temp_path_folder+"/110_Title_ANM_310";
				break;
		}

		GameObject temp_go=Resources.Load( temp_path_folder ,typeof(GameObject)) as GameObject;
		temp_go=UnityEngine.Object.Instantiate(temp_go, gameObject.transform.Find("Button"));
		// The sound-effect setting is scaled by 0.1 in the same way as the BGM volume in Start.
		temp_go.GetComponent<AudioSource>().volume=MonoSingleton<Manager_CommonData>.instance._volume_se*0.1f;
		// Placed at the button's x and y and 10 units lower in z, continuing the 20000, 19990,
		// 19980 layering.
		temp_go.transform.localPosition=new Vector3(target.transform.localPosition.x,target.transform.localPosition.y,target.transform.localPosition.z-10);
		temp_go.GetComponent<Anim_Color>()._color=new Color(1,1,1,1);
		UnityEngine.Object.Destroy(temp_go,1.05f);
	}

	/// <summary>
	/// Sets enabled on the tk2dButton of every child under Button, reached by the same three-level
	/// path, and on the Twitter, Youtube and Character buttons.
	/// </summary>
	public void Change_ButtonState(bool isCanClick) {
		GameObject parent=gameObject.transform.Find("Button").gameObject;
		int childCount=parent.transform.childCount;
		for(int i=0; i<childCount; i++) {
			GameObject temp_obj=parent.transform.GetChild(i).gameObject;
			tk2dButton temp_button=temp_obj.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<tk2dButton>();
			temp_button.enabled=isCanClick;
		}
		gameObject.transform.Find("Twitter").gameObject.GetComponent<tk2dButton>().enabled=isCanClick;
		gameObject.transform.Find("Youtube").gameObject.GetComponent<tk2dButton>().enabled=isCanClick;
		gameObject.transform.Find("Character").gameObject.GetComponent<tk2dButton>().enabled=isCanClick;
	}


	/// <summary>
	/// Turns on the fade sprite's button and collider, then tweens the sprite from its current
	/// colour to opaque black over 0.5 s.
	/// </summary>
	public void Fade_IN() {
		fade.GetComponent<tk2dButton>().enabled=true;
		fade.GetComponent<BoxCollider>().enabled=true;
		UseTweenColor(fade, new Color(0,0,0,1), 0, 0.5f, this, "Fade_IN_END");
	}

	/// <summary>
	/// Starts the fade-out before removing this callback, so the tween switches straight from black
	/// back to clear.
	/// </summary>
	public void Fade_IN_END(GameObject target) {
		Fade_Out();
		target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this,"Fade_IN_END"));
	}

	public void Fade_Out() {
		// Tweens from black to transparent over 0.5 s. With Fade_IN called at 0.5 s, the sprite is
		// fully black at 1 s and clear again at 1.5 s.
		UseTweenColor(fade, new Color(0,0,0,0), 0, 0.5f, this, "Fade_OUT_END");
	}

	/// <summary>
	/// Switches the fade sprite's button and collider off once it is transparent, then removes this
	/// callback.
	/// </summary>
	public void Fade_OUT_END(GameObject target) {
		fade.GetComponent<tk2dButton>().enabled=false;
		fade.GetComponent<BoxCollider>().enabled=false;
		target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this,"Fade_OUT_END"));
	}

	/// <summary>
	/// Builds a Resources path from an animation number and sequence. For example, ("110", "150",
	/// lang) gives "01_Prefabs/05_ANIMATION/lang/110_Title_ANM/110_Title_ANM_150". An unlisted
	/// number leaves temp_ANIM empty, which gives ".../lang//_150".
	/// </summary>
	public string GetPath(string no, string seqno,string path_language) {
		//경로 명
		string temp="01_Prefabs/05_ANIMATION";
		string temp_ANIM="";

		switch(no) {
			case "010":
				temp_ANIM="010_GenericCursor";
				break;
			case "020":
				temp_ANIM="020_NowLoading";
				break;
			case "030":
				temp_ANIM="030_AutoPlay_AutoSkip_AutoSave";
				break;
			case "040":
				temp_ANIM="040_GameOver";
				break;
			case "050":
				temp_ANIM="050_Keyword_ANM";
				break;
			case "060":
				temp_ANIM="060_CourageMeter";
				break;
			case "100":
				temp_ANIM="100_Liar'sArt";
				break;
			case "110":
				temp_ANIM="110_Title_ANM";
				break;
			case "120":
				temp_ANIM="120_BloodSplash";
				break;
			case "121":
				temp_ANIM="121_BloodSplash";
				break;
			case "130":
				temp_ANIM="130_MusicAppreciation";
				break;
			case "140":
				temp_ANIM="140_ScreenTransition";
				break;
			case "150":
				temp_ANIM="150_Liar'sArt_demo";
				break;
			case "160":
				temp_ANIM="160_InferenceLogic";
				break;
			case "170":
				temp_ANIM="170_SenseOfCrisis";
				break;
			case "180":
				temp_ANIM="180_BlackHaze";
				break;
			case "190":
				temp_ANIM="190_Hand_of_zombie";
				break;
			case "210":
				temp_ANIM="210_SenseOfInsecurity";
				break;
			case "220":
				temp_ANIM="220_ChoiceEffect";
				break;
			case "240":
				temp_ANIM="240_VideoCamera_image";
				break;
			case "250":
				temp_ANIM="250_StaffRoll";
				break;
			case "260":
				temp_ANIM="260_RouteBranch";
				break;
			case "270":
				temp_ANIM="270_ReleaseNotification";
				break;
		}
		return temp+"/"+path_language+"/"+temp_ANIM+"/"+temp_ANIM+"_"+seqno;
	}


	/// <summary>
	/// Tweens the target's alpha from its present value to "to". The method named by "method" on
	/// "script" is called with the tween's GameObject when the tween ends.
	/// </summary>
	public void UseTweenAlpha_Tk2d(GameObject target, float to, float delay, float duration, MonoBehaviour script, string method) {
		TweenAlpha_tk2d _tweenAlpha=target.GetComponent<TweenAlpha_tk2d>();
		_tweenAlpha.from=target.GetComponent<tk2dSprite>().color.a; // 알파값을 그대로 유지하기 위해서
		_tweenAlpha.to=to;
		_tweenAlpha.delay=delay;
		_tweenAlpha.duration=duration;
		_tweenAlpha.ResetToBeginning();

		EventDelegate ed=null;
		ed=new EventDelegate(script, method);
		// Fills the delegate's first parameter with the tween's own GameObject, which is how each
		// callback receives its target argument.
		ed.parameters[0]=makeParameter(_tweenAlpha.gameObject, typeof(GameObject));

		// Delegates are added, not replaced, so every callback must remove itself. Otherwise it
		// would fire again on the next run of the same tween.
		_tweenAlpha.onFinished.Add(ed);
		_tweenAlpha.PlayForward();
	}

	/// <summary>
	/// Same pattern as UseTweenAlpha_Tk2d, but for the full colour, starting from the sprite's
	/// present colour.
	/// </summary>
	public void UseTweenColor(GameObject target, Color to, float delay, float duration, MonoBehaviour script, string method) {
		TweenColor_tk2d _tweenColor=target.GetComponent<TweenColor_tk2d>();
		_tweenColor.from=target.GetComponent<tk2dSprite>().color; // 컬러값을 그대로 유지하기 위해서
		_tweenColor.to=to;
		_tweenColor.delay=delay;
		_tweenColor.duration=duration;
		_tweenColor.ResetToBeginning();

		EventDelegate ed=null;
		ed=new EventDelegate(script, method);
		ed.parameters[0]=makeParameter(_tweenColor.gameObject, typeof(GameObject));

		_tweenColor.onFinished.Add(ed);
		_tweenColor.PlayForward();
	}


	/// <summary>
	/// Wraps an object and its expected type as an EventDelegate parameter for the tween callbacks
	/// above.
	/// </summary>
	private EventDelegate.Parameter makeParameter(UnityEngine.Object _object, Type _type) {
		EventDelegate.Parameter _parameter=new EventDelegate.Parameter();
		_parameter.obj=_object;
		_parameter.expectedType=_type;
		return _parameter;
	}

}
