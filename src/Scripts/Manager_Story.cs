/*
 * Plays a story one action element at a time. OnPlay selects a Story, by default the first child's
 * Story component from element 0, and passes its selected element to DoPlay. DoPlay records the
 * element, finishes a pending saved-game load once the saved line is reached, and stores read
 * progress in PlayerPrefs to set the skip button state. It then maps the element's category to one
 * of the sub-managers, builds an action with Actions.Factory and hands it to that manager.
 * Elements with no manager are passed over through OnNext, which moves the Story's selection
 * forward and plays again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
public class Manager_Story : MonoSingleton<Manager_Story> {
	/// <summary>
	/// Manager picked by DoPlay for the element being played; set to null for COMMENT and for any
	/// category the switch does not list.
	/// </summary>
	[SerializeField] IGenericManager last_Manager;

	//現在のを保持しておくよう
	[SerializeField] Story current_Story;
	/// <summary>
	/// Holds the element's own index field, not its position in the Story list.
	/// </summary>
	[SerializeField] int current_Index;	//再生している行番をとる事ができるように！
	[SerializeField] ActionElement current_ActionElement;
	[SerializeField] string Player_Name_First;
	[SerializeField] string Player_Name_Family;
	[SerializeField] bool isSkipbuttonState;	//押しているかどうかのフラグ
	//外部マネージャ
	public Manager_Background manager_background;
	public Manager_Character manager_character;
	public Manager_Cutin manager_cutin;
	public Manager_Bgm manager_bgm;
	public Manager_Dialog manager_dialog;
	public Manager_Commend manager_commend;
	public Manager_If manager_if;
	public Manager_Scene manager_scene;
	public Manager_Liarsart manager_liarsart;
	public Manager_Animation manager_animation;
	public Manager_SE manager_se;
	public Manager_Else manager_else;
	public Manager_SI manager_si;
	public Manager_Logic manager_logic;


	/// <summary>
	/// Splits a numeric id into two folder levels with integer division. Example: "12345" gives
	/// folder 12345/10000*10000 = 10000 ("10000") and file (2345)/100*100 = 2300 ("2300"), so it
	/// loads "00_xml/10000/2300/12345". int.Parse throws on a non-numeric id.
	/// </summary>
	public GameObject _get_Story(string index){
		int num = int.Parse (index);
		string folderName = (num / 10000 * 10000).ToString ("D5");
		string fileName = ((num % 10000) / 100 * 100).ToString ("D4");
		return Resources.Load ("00_xml/" + folderName + "/" + fileName + "/" + index, typeof(GameObject)) as GameObject;
	}
	public Story _current_Story {
		get {
			return this.current_Story;
		}
		set {
			this.current_Story = value;
		}
	}
	public int _current_Index {
		get {
			return this.current_Index;
		}
		set {
			this.current_Index = value;
		}
	}
	public ActionElement _current_ActionElement {
		get {
			return this.current_ActionElement;
		}
		set {
			this.current_ActionElement = value;
		}
	}
	public string _Player_Name_First {
		get {
			return this.Player_Name_First;
		}
		set {
			this.Player_Name_First = value;
		}
	}
	public string _Player_Name_Family {
		get {
			return this.Player_Name_Family;
		}
		set {
			this.Player_Name_Family = value;
		}
	}
	public bool _isSkipbuttonState {
		get {
			return this.isSkipbuttonState;
		}
		set {
			this.isSkipbuttonState = value;
		}
	}

	// Use this for initialization
	void Start () {
		// Both manager fields must be assigned in the inspector, or Start throws on a null
		// reference.
		manager_liarsart.AddButtonEvent ();
		manager_si.AddButtonEvent ();
	}


	//次のアクションを再生
	public void OnNext() {
		// Continues from the Story's SelectedElement, which OnPlay sets; Next moves that selection
		// one step forward.
		DoPlay(_current_Story, _current_Story.Next());
	}

	/// <summary>
	/// 再生開始
	/// </summary>
	public void OnPlay() {
		try {
			// Any exception is only logged, including one from a missing child or missing Story
			// component, and nothing plays.
			OnPlay(transform.GetChild(0).gameObject.GetComponent<Story>(), 0);
		}catch(System.Exception e){
			Debug.Log ("StoryMgr Exception " + e);
		}

	}

	/// <summary>
	/// 再生開始
	/// </summary>
	/// <param name="story">Story</param>
	/// <param name="index">開始行番号</param>
	public void OnPlay(Story story, int index) {
		_current_Story = story;

		try {
			// Setting SelectedElement first lets later Next calls continue from this element; an
			// out-of-range index throws, is logged below, and nothing plays.
			_current_Story.SelectedElement = _current_Story.List[index];
			DoPlay(_current_Story, _current_Story.SelectedElement);

		}catch(System.Exception e){
			Debug.LogError ("StoryManager OnPlay " + e);
		}

	}


	private void DoPlay(Story story, ActionElement actionelement)
	{
		current_Index = actionelement.index;
		current_ActionElement = actionelement;

		//正解時にまだローディング中だったら、ストップがけ
		if (MonoSingleton<Manager_LoadScene>.instance._isLoadGame) {
			//指定した行になったらロード開始
			if (current_Index == int.Parse (MonoSingleton<Manager_LoadScene>.instance._data._XML_Index)) {
				// Reached only while a saved game is loading and this element's index equals the
				// saved XML index. Normal time scale and volume return, the cover is destroyed,
				// and the saved parameter points are copied back. The loading flag is cleared so
				// this block runs once per load.
				Time.timeScale = 1.0f;
				MonoSingleton<Manager_LoadScene>.instance._isLoadGame = false;
				//ローディングカバー(真っ暗の奴)を消す
				Destroy (MonoSingleton<Manager_Game>.instance._loading_Cover);
				AudioListener.volume = 1.0f;
				manager_if._param.param_point = MonoSingleton<Manager_LoadScene>.instance._data._Parem;
			}
		}

		//どこまで読んだか保存
		if (PlayerPrefs.GetInt ("PlayIndex" + story.name) < current_Index) {
			// The key is "PlayIndex" plus the story object's name and holds the highest index
			// reached; a missing key reads as 0. Example: stored 40 and current 41 means 41 is
			// written and the line counts as unread.
			PlayerPrefs.SetInt ("PlayIndex" + story.name, current_Index);

			//未読はスキップ出来ない様にしてある
			if (!MonoSingleton<Manager_CommonData>.instance._isCanSkip) {
				// An unread line under the _isCanSkip setting being off disables skipping and
				// drops an active SKIP game type back to NONE.
				_isSkipbuttonState = false;
				if (MonoSingleton<Manager_Game>.instance._game_type == Enum_Game_Type.SKIP) {
					MonoSingleton<Manager_Game>.instance.Change_Game_Type (Enum_Game_Type.NONE);
				}
			} else {
				_isSkipbuttonState = true;
			}

		}else{
			// Indexes at or below the stored maximum were read before, so skipping stays allowed.
			_isSkipbuttonState = true;
		}

		//スキップボタンの変更
		MonoSingleton<Manager_Game>.instance.ChangeButtonImage();

		// Each group of categories selects the manager that plays it; several categories share one
		// manager.
		switch (actionelement.category) {
		case EnumCategory.COMMENT:
			last_Manager = null;
			break;
		case EnumCategory.BG_START:
		case EnumCategory.BG_FADE:
		case EnumCategory.BG_SIZE:
		case EnumCategory.BG_MOVE:
		case EnumCategory.BG_STOP:
		case EnumCategory.BG_GROUP:
			last_Manager = manager_background;
			break;
		case EnumCategory.BU_START:
		case EnumCategory.BU_POSE:
		case EnumCategory.BU_CENTERING:
		case EnumCategory.BU_END:
		case EnumCategory.BU_STOP:
		case EnumCategory.BU_FADE:
			last_Manager = manager_character;
			break;
		case EnumCategory.CI_START:
		case EnumCategory.CI_FADE:
		case EnumCategory.CI_SIZE:
		case EnumCategory.CI_MOVE:
		case EnumCategory.CI_STOP:
		case EnumCategory.CI_GROUP:
			last_Manager = manager_cutin;
			break;
		case EnumCategory.BGM_START:
		case EnumCategory.BGM_VOL:
		case EnumCategory.BGM_STOP:
			last_Manager = manager_bgm;
			break;
		case EnumCategory.DIALOG:
		case EnumCategory.SPEAKER:
		case EnumCategory.PAGE:
		case EnumCategory.BR:
		case EnumCategory.PBR:
		case EnumCategory.NBR:
		case EnumCategory.FWAIT:
		case EnumCategory.MSPEED:
		case EnumCategory.KEYWORD:
		case EnumCategory.ICON:
		case EnumCategory.EMBED:
		case EnumCategory.TEXT_FADE:
		case EnumCategory.EMBED_EDIT:
			last_Manager = manager_dialog;
			break;
		case EnumCategory.SI:
		case EnumCategory.SI_ID:
			last_Manager = manager_si;
			break;
		case EnumCategory.FLAG:
		case EnumCategory.IF:
		case EnumCategory.IFPARAM:
		case EnumCategory.IFRV:
		case EnumCategory.PARAM:
			last_Manager = manager_if;
			break;
		case EnumCategory.ANIME_START:
		case EnumCategory.ANIME_FADE:
		case EnumCategory.ANIME_MOVE:
		case EnumCategory.ANIME_STOP:
			last_Manager = manager_animation;
			break;
		case EnumCategory.DEMO:
		case EnumCategory.JUMP:
		case EnumCategory.CALL_DEMO:
		case EnumCategory.WAIT_DEMO_ALL:
			last_Manager = manager_scene;
			break;
		case EnumCategory.WAIT:
		case EnumCategory.DATABASE:
		case EnumCategory.EXTEND:
		case EnumCategory.SCR_FADE:
		case EnumCategory.SCR_VIB:
			last_Manager = manager_commend;
			break;
		case EnumCategory.ILCAMERA:
		case EnumCategory.ILZOOM:
		case EnumCategory.CHOOSE_KEYWORD:
		case EnumCategory.LOGIC_MODE:
		case EnumCategory.LOGIC_CTL:
		case EnumCategory.LOGIC_INFER:
		case EnumCategory.LOGIC_DRAW_MARK:
		case EnumCategory.LOGIC_GET_KEY:
			last_Manager = manager_logic;
			break;
		case EnumCategory.LIARSART_TUTORIAL:
		case EnumCategory.LIARSART_START:
		case EnumCategory.LIARSART_NEXT:
		case EnumCategory.LIARSART_DEMOEND:
		case EnumCategory.LIARSART_END:
			last_Manager = manager_liarsart;
			break;
		case EnumCategory.SE_START:
		case EnumCategory.MSG_START:
		case EnumCategory.MSG_VOL:
		case EnumCategory.MSG_STOP:
		case EnumCategory.LOOPVOICE_START:
		case EnumCategory.LOOPVOICE_VOL:
		case EnumCategory.LOOPVOICE_STOP:
			last_Manager = manager_se;
			break;
		case EnumCategory.PHRASE_SET:
		case EnumCategory.PHRASE_FADE:
		case EnumCategory.MOVIEPLAY:
		case EnumCategory.NOVELCLEAR:
		case EnumCategory.TEXTWIN_OUT:
		case EnumCategory.TEXTWIN_IN:
		case EnumCategory.STOP_SKIP:
		case EnumCategory.OPTWND:
		case EnumCategory.PAD_CTL:
		case EnumCategory.SUBMENU_CTL:
		case EnumCategory.YES_NO_DLG:
			last_Manager = manager_else;
			break;
		default:
			last_Manager = null;
			break;
		}

		if (last_Manager != null) 
		{
			// The chosen manager plays the action, and this method does not advance the story any
			// further.
			Actions action = Actions.Factory(actionelement);
			last_Manager.OnPlay (action);
		}
		else
		{
			// An element with no manager is skipped by playing the next one at once; a run of such
			// elements nests these calls.
			OnNext();
		}
	}
}
