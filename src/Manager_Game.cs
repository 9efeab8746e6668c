/*
 * Drives one story scene. Awake turns the chosen story kind into a string key. Start clears every
 * click state, instantiates the story prefab, copies parameters, names and logic data from
 * Manager_LoadScene, and starts Manager_Story at step 0. click_background uses the current
 * action's category and the BR, PBR and FWAIT wait states, which the action handlers set, to
 * finish a wait, step a clear sequence or end typing. Change_Game_Type switches between normal,
 * auto and skip play; tween helpers and string parsers serve the action handlers.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Utage;

public class Manager_Game : MonoSingleton<Manager_Game>
{
	/// <summary>
	/// Assigned in Start, so every member that goes through ms, such as _courage_point and the
	/// game-type handlers, needs Start to have run first.
	/// </summary>
	private Manager_Story ms;

	[SerializeField]
	private string story_kind; //Story에서 list를 파싱해오기 위한 경로

	[SerializeField]
	private string story_text;

	[SerializeField]
	private GraphicRaycaster game_raycaster;

	[SerializeField]
	private Camera main_camera;

	public string _story_kind
	{
		get { return story_kind; }
		set { story_kind = value; }
	}

	public string _story_text
	{
		get { return story_text; }
		set { story_text = value; }
	}

	public GraphicRaycaster _game_raycaster
	{
		get { return game_raycaster; }
	}

	public Camera _main_camera
	{
		get { return main_camera;  }
	}

	//Br
	[SerializeField]
	private Enum_STATE_BR br_State;

	//Pbr
	[SerializeField]
	private Enum_STATE_PBR pbr_State;

	//FWait
	[SerializeField]
	private Enum_STATE_FWAIT fwait_State;

	//Typing
	[SerializeField]
	private Enum_Typing_Type typing_State;

	#region EnumInit
	/// <summary>
	/// BR sets this when it starts waiting. click_background and the game-type handlers read it to
	/// decide whether a click or a mode change should finish that wait.
	/// </summary>
	public Enum_STATE_BR _br_State
	{
		get { return br_State; }
		set { br_State = value; }
	}

	public Enum_STATE_PBR _pbr_State
	{
		get { return pbr_State; }
		set { pbr_State = value; }
	}

	public Enum_STATE_FWAIT _fwait_State
	{
		get { return fwait_State; }
		set { fwait_State = value; }
	}

	public Enum_Typing_Type _typing_State
	{
		get { return typing_State; }
		set { typing_State = value; }
	}


	#endregion

	//_courage
	public int _courage_point 
	{
		// Reads and writes slot 14 of the shared parameter array. Start points that array at the
		// load data's array or at a clone of it.
		get { return ms.manager_if._param.param_point[14]; }
		set { ms.manager_if._param.param_point[14] = value; }
	}

	//NovelClear
	[SerializeField]
	private bool isNovelClear_end;
	/// <summary>
	/// The three clear flags can only be set from outside; only click_background and the fade
	/// callbacks in this class read or clear them.
	/// </summary>
	public bool _isNovelClear_end
	{
		set { isNovelClear_end = value;  }
	}

	[SerializeField]
	private bool isNovelClear_showpopup1;
	public bool _isNovelClear_showpopup1
	{
		set { isNovelClear_showpopup1 = value; }
	}

	[SerializeField]
	private bool isNovelClear_showpopup2;
	public bool _isNovelClear_showpopup2
	{
		set { isNovelClear_showpopup2 = value;  }
	}

	/// <summary>
	/// Fade_for_Continue sets this once the Continue image has faded in, and Fade_End clears it.
	/// While it is true, the next NOVELCLEAR click fades the image out.
	/// </summary>
	[SerializeField]
	private bool continue_image;

	//Loading_Cover
	[SerializeField]
	private GameObject loading_Cover;
	public GameObject _loading_Cover
	{
		get { return loading_Cover; }
		set { loading_Cover = value;  }
	}

	//Game_Type
	[SerializeField]
	Enum_Game_Type game_type;
	public Enum_Game_Type _game_type
	{
		get { return game_type; }
		set { game_type = value; }
	}

	//datalogic
	[SerializeField]
	private string logicData;

	public string _logicData
	{
		get { return logicData; }
		set { logicData = value;  }
	}

	/// <summary>
	/// When true, a background click only calls Manager_UI.Hide_Off and does nothing else.
	/// </summary>
	public bool isHide;
	public bool isShowMenuLogic;

	//Manager　Message　User
	public void Change_Game_Type(Enum_Game_Type temp_type)
	{
		// The type is stored before the switch because every handler calls ChangeButtonImage,
		// which reads _game_type to pick sprites.
		_game_type = temp_type;

		switch (temp_type)
		{
			case Enum_Game_Type.NONE:
				Game_Type_None();
				break;

			case Enum_Game_Type.AUTO:
				Game_Type_Auto();
				break;

			case Enum_Game_Type.SKIP:
				Game_Type_Skip();
				break;

			default:
				break;
		}
	}
	/// <summary>
	/// Finds the Auto and Skip children under Manager_UI's MainButton by name, so renaming them in
	/// the scene makes Find return null. Auto shows Auto_02 only in AUTO mode. Skip shows Skip_02
	/// in SKIP mode and otherwise Skip_01 or Skip_03, depending on
	/// Manager_Story._isSkipbuttonState.
	/// </summary>
	public void ChangeButtonImage()
	{
		Manager_UI mui = MonoSingleton<Manager_UI>.instance;
		Manager_Story ms = MonoSingleton<Manager_Story>.instance;

		switch (_game_type)
		{
			case Enum_Game_Type.NONE:
				mui.transform.Find("MainButton").Find("Auto").gameObject.GetComponent<tk2dSprite>().SetSprite("Auto_01");

				if (ms._isSkipbuttonState)
				{
					MonoSingleton<Manager_UI>.instance.transform.Find("MainButton").Find("Skip").gameObject.GetComponent<tk2dSprite>().SetSprite("Skip_01");
				}
				else
				{
					MonoSingleton<Manager_UI>.instance.transform.Find("MainButton").Find("Skip").gameObject.GetComponent<tk2dSprite>().SetSprite("Skip_03");
				}
								
				break;

			case Enum_Game_Type.AUTO:
				mui.transform.Find("MainButton").Find("Auto").gameObject.GetComponent<tk2dSprite>().SetSprite("Auto_02");

				if (ms._isSkipbuttonState)
				{
					MonoSingleton<Manager_UI>.instance.transform.Find("MainButton").Find("Skip").gameObject.GetComponent<tk2dSprite>().SetSprite("Skip_01");
				}
				else
				{
					MonoSingleton<Manager_UI>.instance.transform.Find("MainButton").Find("Skip").gameObject.GetComponent<tk2dSprite>().SetSprite("Skip_03");
				}

				break;

			case Enum_Game_Type.SKIP:
				MonoSingleton<Manager_UI>.instance.transform.Find("MainButton").Find("Auto").gameObject.GetComponent<tk2dSprite>().SetSprite("Auto_01");
				MonoSingleton<Manager_UI>.instance.transform.Find("MainButton").Find("Skip").gameObject.GetComponent<tk2dSprite>().SetSprite("Skip_02");
				break;


		}
	}

	private void Game_Type_None()
	{
		ChangeButtonImage();

		// CancelInvoke with no argument drops every pending Invoke on the BR and PBR components,
		// such as BR's auto-mode CallComplete, so no delayed completion fires after returning to
		// normal play.
		ms.manager_dialog._br.CancelInvoke();
		ms.manager_dialog._pbr.CancelInvoke();
		Time.timeScale = 1.0f;
	}
	private void Game_Type_Auto()
	{
		ChangeButtonImage();

		ms.manager_dialog._br.CancelInvoke();
		ms.manager_dialog._pbr.CancelInvoke();

		// The CancelInvoke calls above removed any timer. A BR or PBR already waiting for a click
		// is therefore completed at once, since nothing else would finish it in auto mode.
		switch (ms._current_ActionElement.category)
		{
			case EnumCategory.BR:
				switch (_br_State)
				{
					case Enum_STATE_BR.NEED_CLICK:
						ms.manager_dialog._br.watingForClick();
						break;
				}
				break;

			case EnumCategory.PBR:
				switch (_pbr_State)
				{
					case Enum_STATE_PBR.NEED_CLICK:
						ms.manager_dialog._pbr.watingForClick();
						break;
				}
				break;
		}
		Time.timeScale = 1.0f;
	}
	private void Game_Type_Skip()
	{
		ChangeButtonImage();

		ms.manager_dialog._br.CancelInvoke();
		ms.manager_dialog._pbr.CancelInvoke();

		// Waits already open are completed the same way as in auto mode before time speeds up.
		switch (ms._current_ActionElement.category)
		{
			case EnumCategory.BR:
				switch (_br_State)
				{
					case Enum_STATE_BR.NEED_CLICK:
						ms.manager_dialog._br.watingForClick();
						break;
				}
				break;

			case EnumCategory.PBR:
				switch (_pbr_State)
				{
					case Enum_STATE_PBR.NEED_CLICK:
						ms.manager_dialog._pbr.watingForClick();
						break;
				}
				break;
		}

		// Skip runs scaled time five times faster, which also shortens Invoke delays; NONE and
		// AUTO set it back to 1.
		Time.timeScale = 5.0f;
	}

	/// <summary>
	/// While true, background clicks are ignored once the hide check has passed.
	/// </summary>
	[SerializeField]
	private bool is_pad_ctl;
	public bool _is_pad_ctl
	{
		get { return is_pad_ctl; }
		set { is_pad_ctl = value; }
	}

	[SerializeField]
	private Text frame_text;

	/// <summary>
	/// Maps the kind chosen in Manager_ControllStroy to the story_kind string. Kinds not listed
	/// keep the value serialized in the inspector.
	/// </summary>
	void Awake()
	{
		switch (MonoSingleton<Manager_ControllStroy>.instance._kind)
		{
			case Enum_Game_StoryKind.BLIND:
				_story_kind = "0";
				break;

			case Enum_Game_StoryKind.GHOST:
				_story_kind = "1";
				break;

			case Enum_Game_StoryKind.PANDEMIC:
				_story_kind = "4";
				break;

			case Enum_Game_StoryKind.PARASITE:
				_story_kind = "6";
				break;

			case Enum_Game_StoryKind.DOLL:
				_story_kind = "7";
				break;

			case Enum_Game_StoryKind.CLUB:
				_story_kind = "8";
				break;

			default:
				break;

		}
	}
  
	//story scene load
	void Start()
	{
		// Keeps the device screen from dimming while the scene runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Every mode and wait state starts cleared, so serialized values cannot make the first
		// click complete anything.
		_game_type = Enum_Game_Type.NONE;

		_br_State = Enum_STATE_BR.NONE;
		_pbr_State = Enum_STATE_PBR.NONE;
		_fwait_State = Enum_STATE_FWAIT.NONE;
		_typing_State = Enum_Typing_Type.NONE;

		ms = MonoSingleton<Manager_Story>.instance;

		GameObject story = null;
		story = ms._get_Story(MonoSingleton<Manager_LoadScene>.instance._data._XML_Name);

		// The story is played from a copy parented under Manager_Story, not from the object
		// _get_Story returned.
		story = GameObject.Instantiate(story, ms.transform);

		if (MonoSingleton<Manager_LoadScene>.instance._isLoadGame)
		{
			// Restoring a save replays the story from step 0 at 40 times speed, with audio muted
			// behind a loading cover. While _isLoadGame is set, click_background ignores clicks
			// and BR completes at once.
			Time.timeScale = 40.0f;

			string path;
			GameObject obj;

			path = "01_Prefabs/08_SaveLoad/00_Common/Cover";
			obj = Resources.Load(path, typeof(GameObject)) as GameObject;
			obj = Instantiate(obj);
			_loading_Cover = obj;


			AudioListener.volume = 0.0f;//인스턴스 끝나면 다시풀기

			// The saved array is cloned, so changes during replay do not write into the load data.
			// A new game uses the load data's array directly, so changes there are shared with it.
			ms.manager_if._param.param_point = (int[])MonoSingleton<Manager_LoadScene>.instance._data._Parem.Clone();
		}
		else
		{
			ms.manager_if._param.param_point = MonoSingleton<Manager_LoadScene>.instance._data._Parem;

			MonoSingleton<Manager_Game>.instance._logicData = string.Empty;
		}

		// Unity appends (Clone) to the names of instantiated objects. It is removed so that name
		// checks, such as the 10360 comparison in click_background, match the prefab name.
		if (story.name.Contains("("))
		{
			story.name = story.name.Replace("(Clone)", string.Empty);
		}

		// Logic data and both player names come from the load data in either branch; EMBED later
		// reads the names from Manager_Story.
		logicData = MonoSingleton<Manager_LoadScene>.instance._data._logic_data;
		ms._Player_Name_First = MonoSingleton<Manager_LoadScene>.instance._data._Player_Name_First;
		ms._Player_Name_Family = MonoSingleton<Manager_LoadScene>.instance._data._Player_Name_Family;

		ms._current_Story = story.GetComponent<Story>();
		ms.OnPlay(ms._current_Story, 0);
	}

	/// <summary>
	/// The checks run in order, and each early return stops the rest: unhide the UI, pad control,
	/// load-game replay, then leaving auto or skip. In those two modes a click only returns to
	/// normal play and does not also move the story on.
	/// </summary>
	public void click_background()
	{
		if (isHide)
		{
			MonoSingleton<Manager_UI>.instance.Hide_Off();

			return;
		}

		if (is_pad_ctl)
		{
			return;
		}

		if (MonoSingleton<Manager_LoadScene>.instance._isLoadGame)
		{
			return;
		}

		if (_game_type == Enum_Game_Type.AUTO || _game_type == Enum_Game_Type.SKIP)
		{
			Change_Game_Type(Enum_Game_Type.NONE);
			return;
		}
			
		// Otherwise the click is routed by the current action's category. Only NEED_CLICK states
		// and FWAIT's SKIP_CLICK act on it; the other states ignore the click.
		switch (MonoSingleton<Manager_Story>.instance._current_ActionElement.category)
		{
			case EnumCategory.BR:
				switch (_br_State)
				{
					
					case Enum_STATE_BR.NONE:
						break;

					case Enum_STATE_BR.NEED_CLICK:
						ms.manager_dialog._br.watingForClick();
						break;

					case Enum_STATE_BR.ALREADY_CLICK:
						break;

					case Enum_STATE_BR.CANT_CLICK:
						break;
				}
				break;

			case EnumCategory.PBR:
				switch (_pbr_State)
				{
					case Enum_STATE_PBR.NONE:
						break;

					case Enum_STATE_PBR.NEED_CLICK:
						ms.manager_dialog._pbr.watingForClick();
						break;

					case Enum_STATE_PBR.ALREADY_CLICK:
						break;

					case Enum_STATE_PBR.CANT_CLICK:
						break;
				}
				break;

			case EnumCategory.FWAIT:
				switch (fwait_State)
				{
					case Enum_STATE_FWAIT.NONE:
						break;

					case Enum_STATE_FWAIT.NEED_CLICK:
						ms.manager_dialog._fwait.watingForClick();
						break;

					case Enum_STATE_FWAIT.ALREADY_CLICK:
						break;

					case Enum_STATE_FWAIT.CANT_CLICK:
						break;
					case Enum_STATE_FWAIT.SKIP_CLICK:
						ms.manager_dialog._fwait.skipforClick();
						break;
		}
				break;

			//NOVELCLEAR
			case EnumCategory.NOVELCLEAR:
				// First clear stage: the fade image goes to opaque black over 0.5 s, then after a
				// 0.5 s delay the Continue object fades in. When that fade finishes,
				// Fade_for_Continue arms the next stage.
				if (isNovelClear_end)
				{
					UseTweenColor(
						MonoSingleton<Manager_Story>.instance.manager_commend._scr_fade._fadeImage,
						new Color(0, 0, 0, 1f),
						0,
						0.5f
					);

					UseTweenColor(
						GameObject.Find("Continue"),
						new Color(1, 1, 1, 1f),
						0.5f,
						0.5f,
						this,
						"Fade_for_Continue"
					);
				}

				// This flag turns true only after the fade-in finishes, so this stage runs on a
				// later click. It fades Continue out, and Fade_End then shows the popup.
				if (continue_image)
				{
					UseTweenColor(
						GameObject.Find("Continue"),
						new Color(1, 1, 1, 0f),
						0,
						0.5f,
						this,
						"Fade_End"
					);
				}

				// The popup flags are set from outside through their setters; each true flag
				// passes the click to the matching Show handler.
				if (isNovelClear_showpopup1)
				{
					MonoSingleton<Manager_Story>.instance.manager_else._novelclear.Show1_clicked();
				}

				if (isNovelClear_showpopup2)
				{
					MonoSingleton<Manager_Story>.instance.manager_else._novelclear.Show2_clicked();
				}

				break;

		case EnumCategory.LOGIC_INFER:
			// Only once the logic manager has ended and no tween is running does a click free the
			// cursor and show buttons: argument 1 for story 10360, 3 for any other.
			if (!ms.manager_logic._isUseingTween && ms.manager_logic._isLogic_End)
			{
				ms.manager_logic.Change_Mode(Enum_Logic_Mode.FREE_CURSOR);

				if (MonoSingleton<Manager_Story>.instance._current_Story.name == "10360")
				{
					ms.manager_logic._lbc.Show_Button(1);
				}
				else
				{
					ms.manager_logic._lbc.Show_Button(3);
				}
			}
			break;



			default:
				// For any other category, a click during typing marks typing as ended; BR sets
				// TYPING when it starts waiting.
				if(_typing_State == Enum_Typing_Type.TYPING)
				{
					_typing_State = Enum_Typing_Type.TYPEND;
				}
				break;

		}
	}

	/// <summary>
	/// Tween callback. It removes itself from onFinished, so the same TweenColor_tk2d does not call
	/// it again when a later UseTweenColor reuses it, then shows the clear popup.
	/// </summary>
	void Fade_End(GameObject target)
	{
		continue_image = false;
		target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this, "Fade_End"));

		MonoSingleton<Manager_Story>.instance.manager_else._novelclear.ShowPopup();

	}

	/// <summary>
	/// Callback for the Continue fade-in. It ends the first clear stage, arms the fade-out stage,
	/// and unhooks itself the same way Fade_End does.
	/// </summary>
	void Fade_for_Continue(GameObject target)
	{
		isNovelClear_end = false;
		continue_image = true;

		target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this, "Fade_for_Continue"));

	}

	#region Tween util

	public void UseTweenPositon(GameObject target, Vector3 to, float delay, float duration, MonoBehaviour script, string method)
	{
		// Every helper starts from the target's current value and rewinds the tween, so a new call
		// plays from wherever the object is now. This overload expects a TweenPosition to be
		// present already and does not add one.
		TweenPosition temp = target.GetComponent<TweenPosition>();
		temp.from = target.transform.localPosition;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		// The named callback gets the tween's GameObject as its first argument, so the method must
		// take one GameObject parameter, as Fade_End does. Add appends, so callbacks stay attached
		// until removed.
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}
	public void UseTweenPositon(GameObject target, Vector3 to, float delay, float duration)
	{
		TweenPosition temp = target.GetComponent<TweenPosition>();
		temp.from = target.transform.localPosition;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		temp.PlayForward();
	}

	public void UseTweenScale(GameObject target, Vector3 to, float delay, float duration, MonoBehaviour script, string method)
	{
		TweenScale temp = target.GetComponent<TweenScale>();

		temp.from = target.transform.localScale;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}
	public void UseTweenScale(GameObject target, Vector3 to, float delay, float duration)
	{
		TweenScale temp = target.GetComponent<TweenScale>();

		temp.from = target.transform.localScale;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		temp.PlayForward();
	}

	public void UseTweenRotation(GameObject target, Vector3 to, float delay, float duration)
	{
		TweenRotation temp = target.GetComponent<TweenRotation>();

		temp.from = target.transform.localEulerAngles;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		temp.PlayForward();
	}


	public void UseTweenRotation(GameObject target, Vector3 to, float delay, float duration, MonoBehaviour script, string method)
	{
		TweenRotation temp = null;
		// Adds a TweenRotation when the target has none, so this overload works on any object.
		if (target.GetComponent<TweenRotation>())
		{
			temp = target.GetComponent<TweenRotation>();
		}
		else
		{
			temp = target.AddComponent<TweenRotation>();
		}

		temp.from = target.transform.localEulerAngles;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}

	public void UseTweenRotation(GameObject target, Vector3 to, float delay, float duration, MonoBehaviour script, string method, bool quaternionlerf)
	{
		TweenRotation temp = null;
		if (target.GetComponent<TweenRotation>())
		{
			temp = target.GetComponent<TweenRotation>();
		}
		else
		{
			temp = target.AddComponent<TweenRotation>();
		}

		temp.from = target.transform.localEulerAngles;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();
		// quaternionLerp is set only here, so the component keeps the last value for later calls
		// to the other rotation overloads.
		temp.quaternionLerp = quaternionlerf;

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}

	public void UseTweenColor(GameObject target, Color to, float delay, float duration, MonoBehaviour script, string method)
	{
		// The start color is read from a tk2dSprite, so the target needs both that and a
		// TweenColor_tk2d; the clear-sequence fades depend on this.
		TweenColor_tk2d temp = target.GetComponent<TweenColor_tk2d>();
		temp.from = target.GetComponent<tk2dSprite>().color;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}
	public void UseTweenColor(GameObject target, Color to, float delay, float duration)
	{
		TweenColor_tk2d temp = target.GetComponent<TweenColor_tk2d>();
		temp.from = target.GetComponent<tk2dSprite>().color;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();


		temp.PlayForward();
	}

	public void UseTweenAlpha_Tk2d(GameObject target, float to, float delay, float duration, MonoBehaviour script, string method)
	{
		TweenAlpha_tk2d temp = target.GetComponent<TweenAlpha_tk2d>();
		// Tweens alpha only, starting from the tk2dSprite's current alpha.
		temp.from = target.GetComponent<tk2dSprite>().color.a;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}
	public void UseTweenAlpha_Tk2d(GameObject target, float to, float delay, float duration)
	{
		TweenAlpha_tk2d temp = target.GetComponent<TweenAlpha_tk2d>();
		temp.from = target.GetComponent<tk2dSprite>().color.a;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		temp.PlayForward();
	}

	public void UseTweenAlpha_Text(GameObject target, float to, float delay, float duration, MonoBehaviour script, string method)
	{
		TweenAlpha_text temp = null;
		if (target.GetComponent<TweenAlpha_text>())
		{
			temp = target.GetComponent<TweenAlpha_text>();
		}
		else
		{
			temp = target.AddComponent<TweenAlpha_text>();
		}

		// The start alpha comes from the target's UguiNovelText, which the AddComponent branch
		// does not create.
		temp.from = target.GetComponent<UguiNovelText>().color.a;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}
	public void UseTweenAlpha_Text(GameObject target, float to, float delay, float duration)
	{
		TweenAlpha_text temp = null;
		if (target.GetComponent<TweenAlpha_text>())
		{
			temp = target.GetComponent<TweenAlpha_text>();
		}
		else
		{
			temp = target.AddComponent<TweenAlpha_text>();
		}

		temp.from = target.GetComponent<UguiNovelText>().color.a;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		temp.PlayForward();
	}

	public void UseTweenAlpha_TextMesh(GameObject target, float to, float delay, float duration, MonoBehaviour script, string method)
	{
		TweenAlpha_textmesh temp = null;
		if (target.GetComponent<TweenAlpha_textmesh>())
		{
			temp = target.GetComponent<TweenAlpha_textmesh>();
		}
		else
		{
			temp = target.AddComponent<TweenAlpha_textmesh>();
		}

		// The start alpha comes from the target's TextMesh, which must already be present.
		temp.from = target.GetComponent<TextMesh>().color.a;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}
	public void UseTweenAlpha_TextMesh(GameObject target, float to, float delay, float duration)
	{
		TweenAlpha_textmesh temp = null;
		if (target.GetComponent<TweenAlpha_textmesh>())
		{
			temp = target.GetComponent<TweenAlpha_textmesh>();
		}
		else
		{
			temp = target.AddComponent<TweenAlpha_textmesh>();
		}

		temp.from = target.GetComponent<TextMesh>().color.a;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		temp.PlayForward();
	}

	public void UseTweenVolume(GameObject target, float to, float delay, float duration, MonoBehaviour script, string method)
	{
		TweenVolume temp = target.GetComponent<TweenVolume>();
		// The start volume is the AudioSource's current volume; volume has only this callback
		// overload.
		temp.from = target.GetComponent<AudioSource>().volume;
		temp.to = to;
		temp.delay = delay;
		temp.duration = duration;
		temp.ResetToBeginning();

		EventDelegate deligator = null;
		deligator = new EventDelegate(script, method);
		deligator.parameters[0] = makeParameter(temp.gameObject, typeof(GameObject));
		temp.onFinished.Add(deligator);

		temp.PlayForward();
	}

	EventDelegate.Parameter makeParameter(Object _object, System.Type _type)
	{
		// Pairs an object with the type that EventDelegate should pass it as when it calls the
		// callback.
		EventDelegate.Parameter temp = new EventDelegate.Parameter();

		temp.obj = _object;
		temp.expectedType = _type;

		return temp;
	}
	#endregion


	//Color Util
	public Color convertToColor(string color)//RRGGBBAA
	{
		// Each two-character pair is parsed as a decimal number, divided by 80 and capped at 1.
		// For 40804020: 40 gives 0.5, 80 gives 1, 20 gives 0.25, and 99 would give 1.2375, capped
		// to 1. Letters make float.Parse throw. A wrong length only logs: a shorter string then
		// throws from Substring, and a longer one uses only its first eight characters.
		if (color.Length != 8)
		{
			Debug.LogError("color length is not 8");
		}

		string RR = color.Substring(0, 2);
		string GG = color.Substring(2, 2);
		string BB = color.Substring(4, 2);
		string AA = color.Substring(6, 2);

		float RR_value = float.Parse(RR) * (1 / 80.0f);
		float GG_value = float.Parse(GG) * (1 / 80.0f);
		float BB_value = float.Parse(BB) * (1 / 80.0f);
		float AA_value = float.Parse(AA) * (1 / 80.0f);

		if (RR_value > 1)
		{
			RR_value = 1.0f;			
		}

		if (GG_value > 1)
		{
			GG_value = 1.0f;
		}

		if (BB_value > 1)
		{
			BB_value = 1.0f;
		}

		if (AA_value > 1)
		{
			AA_value = 1.0f;
		}

		return new Color(RR_value, GG_value, BB_value, AA_value);
	}


	//Position & Rotation & scale Util
	public Vector3 convertToVector3(string x, string y, string z, float scale_x, float scale_y, float scale_z)
	{
		// Y is negated after parsing: x 10, y 100, z 0 with scales 2, 2, 1 give (20, -200, 0).
		return new Vector3(float.Parse(x) * scale_x, -float.Parse(y) * scale_y, float.Parse(z) * scale_z);
	}

	public Vector3 convertToVector3(string x, string y, string z)
	{
		return new Vector3(float.Parse(x), -float.Parse(y), float.Parse(z));
	}

	public Vector3 convertToVector3(string w, string h)
	{
		// Divides by 1280 and 720: w 640 and h 360 give (0.5, 0.5, 1).
		return new Vector3(float.Parse(w) / 1280.0f, float.Parse(h) / 720.0f, 1.0f);
	}

	public Vector3 convertToVector3(GameObject sprite, string w, string h)
	{
		// Scales against the second boundsData entry of the current sprite definition: with 200 by
		// 100 there, w 400 and h 50 give (2, 0.5, 1).
		Vector3 boundsData = sprite.GetComponent<tk2dSprite>().GetCurrentSpriteDef().boundsData[1];
		return new Vector3(float.Parse(w) / boundsData.x, float.Parse(h) / boundsData.y, 1.0f);
		
	}

	public Vector3 convertToVector3(string value, int z)
	{
		Vector3 temp = Vector3.zero;

		// Named positions map to fixed x values. Any other string is parsed as an integer and
		// doubled, so 50 gives x 100, and a non-integer makes int.Parse throw.
		switch (value)
		{
			case "CENTER":
				temp = new Vector3(0f, 0f, z);
				break;

			case "LEFT":
				temp = new Vector3(-240f, 0f, z);
				break;

			case "RIGHT":
				temp = new Vector3(240f, 0f, z);
				break;

			default:
				temp = new Vector3((int.Parse(value) * 2f), 0, z);
				break;
		}
		return temp;
	}

	public float convertToVolumeSE(string vol)
	{
		// Scales the shared SE volume setting by 0.1, so a setting of 7 returns 0.7.
		return MonoSingleton<Manager_CommonData>.instance._volume_se * 0.1f;
	}
	public float convertToVolumeBGM(string vol)
	{
		// Scales the shared BGM volume setting by 0.1 in the same way.
		return MonoSingleton<Manager_CommonData>.instance._volume_bgm * 0.1f;
	}
}
