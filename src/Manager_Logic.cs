/*
 * Drives the logic screen. It routes categorized Actions to eight child components, switches
 * between three modes, pans a content panel to bring a slot or character under a fixed point, and
 * fills a scroll list of choices for a clicked slot. Change_Mode clears the previous mode's title
 * prefab and list rows before it enables the Slot or Character panel and, once isLogic_End is set,
 * loads a language-specific title. Change_Slot_Text builds one button per visible entry, and each
 * button's click goes to Onclick_Scroll, which writes the choice back onto the slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Manager_Logic : MonoBehaviour, IGenericManager
{
	#region IGenericManager.
	private string TAG = "Manager_Logic";
	[SerializeField]
	SignalSender _signalComplete;
	#endregion IGenericManager.

	#region Manager_Logic.
	public LOGIC_MODE _logic_mode;
	public LOGIC_ILZOOM _logic_ilzoom;
	public LOGIC_ILCAMERA _logic_ilcamera;
	public LOGIC_CTL _logic_ctl;
	public LOGIC_INFER _logic_infer;
	public LOGIC_DRAW_MARK _logic_draw_mark;
	public LOGIC_GET_KEY _logic_get_key;
	public LOGIC_CHOOSE_KEYWORD _logic_choose_keyword;

	[SerializeField]
	LOGIC_Button_Controll lbc;
	[SerializeField]
	Enum_Logic_Mode enum_logic_mode;

	[SerializeField]
	GameObject Parent_sprite_back;
	[SerializeField]
	GameObject Parent_Button;
	[SerializeField]
	GameObject Content;
	[SerializeField]
	GameObject Content1;
	/// <summary>
	/// True while a pan tween started by Change_Content_position_char or
	/// Change_Content_position_slot is running. MoveContentsEnd clears it, and so does a call that
	/// finds Content already in place.
	/// </summary>
	[SerializeField]
	bool isUseingTween;
	/// <summary>
	/// While this is true, Change_Mode ignores every request and changes nothing.
	/// </summary>
	[SerializeField]
	bool isLogic_Choose_Keyword;

	[SerializeField]
	GameObject scroll_text;
	[SerializeField]
	GameObject scroll_back;
	[SerializeField]
	GameObject Slot;
	[SerializeField]
	GameObject Character;
	[SerializeField]
	UnityEngine.UI.ScrollRect Scrollrect;
	[SerializeField]
	GameObject Scale;

	/// <summary>
	/// Change_Mode loads a mode title prefab only when this is true.
	/// </summary>
	[SerializeField]
	bool isLogic_End;
	[SerializeField]
	bool isLogic_Start;

	/// <summary>
	/// Read by index through Get_ContentSize with no bounds check. The serialized length decides
	/// which indexes are valid.
	/// </summary>
	[SerializeField]
	Vector2[] LogicContentSize = new Vector2[9];
	[SerializeField]
	UnityEngine.UI.GraphicRaycaster Logic_raycaster;
	public Vector2 Get_ContentSize(int index)
	{
		return LogicContentSize[index];
	}

	public LOGIC_Button_Controll _lbc
	{
		get { return lbc; }
	}
	public Enum_Logic_Mode _enum_logic_mode
	{
		set { enum_logic_mode = value; }
		get { return enum_logic_mode; }
	}
	public GameObject _Parent_sprite_back
	{
		get { return Parent_sprite_back; }
	}
	public GameObject _Parent_Button
	{
		get { return Parent_Button; }
	}
	public GameObject _Content
	{
		get { return Content; }
	}
	public GameObject _Content1
	{
		get { return Content1; }
	}
	public bool _isUseingTween
	{
		get { return isUseingTween; }
	}

	public bool _isLogic_Choose_Keyword
	{
		set { isLogic_Choose_Keyword = value; }
		get { return isLogic_Choose_Keyword; }
	}

	public bool _isLogic_End
	{
		set { isLogic_End = value; }
		get { return isLogic_End; }
	}
	public bool _isLogic_Start
	{
		set { isLogic_Start = value; }
		get { return isLogic_Start; }
	}


	public UnityEngine.UI.GraphicRaycaster _Logic_raycaster
	{
		get { return Logic_raycaster; }
	}


	public void Start()
	{
		GameObject Keyword_Parent_Button = Parent_Button.transform.GetChild(0).gameObject;
		Manager_CommonData _cd = MonoSingleton<Manager_CommonData>.instance;
	}
	#endregion Manager_Logic.



	#region Implement of IGenericManager.
	public void OnPlay(Actions action)
	{
		IChildGenericManager target_script = GetTargetScript(action.CATEGORY);
		if (target_script != null)
		{
			target_script.OnPlay(action);
		}
		else
		{
			// Same dispatch as Manager_Else, except that the error text starts with the category
			// value.
			ShowLog(EnumLogKind.ERROR, action.CATEGORY + " category is error");
		}
	}

	/// <summary>
	/// Only these eight categories resolve, and any other returns null.
	/// </summary>
	public IChildGenericManager GetTargetScript(EnumCategory category)
	{
		switch (category)
		{
			case EnumCategory.LOGIC_MODE:
				return _logic_mode;
			case EnumCategory.ILCAMERA:
				return _logic_ilcamera;
			case EnumCategory.ILZOOM:
				return _logic_ilzoom;
			case EnumCategory.CHOOSE_KEYWORD:
				return _logic_choose_keyword;
			case EnumCategory.LOGIC_CTL:
				return _logic_ctl;
			case EnumCategory.LOGIC_INFER:
				return _logic_infer;
			case EnumCategory.LOGIC_GET_KEY:
				return _logic_get_key;
			case EnumCategory.LOGIC_DRAW_MARK:
				return _logic_draw_mark;


			default:
				return null;
		}
	}
	#region 完了シグナル送信
	public void OnComplete()
	{
		_signalComplete.CallOnNext(TAG);
	}
	/// <summary>
	/// SignalIDとChild名を含めて完了を送信.
	/// </summary>
	/// <param name="childName">Child name.</param>
	public void OnComplete(string childName)
	{
		_signalComplete.CallOnNext(TAG + " : " + childName);
	}
	#endregion 完了シグナル送信
	#endregion Implement of IGenericManager.

	/// <summary>
	/// The stored mode is updated before the switch, so later reads of _enum_logic_mode see the new
	/// mode even if that mode has no case below.
	/// </summary>
	public void Change_Mode(Enum_Logic_Mode temp_logic_mode)
	{
		if (isLogic_Choose_Keyword)
		{
			return;
		}
		else
		{
			_enum_logic_mode = temp_logic_mode;
			// Cleanup runs before the switch so that a change never leaves the old title or old
			// list rows behind. Destroy is deferred, so the old objects linger until the frame
			// ends.
			Destroy_Kind();
			DestroyScrollText();
			// A mode with no case still clears the title and the list, but it leaves Slot,
			// Character and Scrollrect as they were.
			switch (_enum_logic_mode)
			{
				case Enum_Logic_Mode.FREE_CURSOR:
					Slot.SetActive(false);
					Character.SetActive(false);
					// Title suffixes: FREE_CURSOR uses "00", KEYWORD_SLOT_SELECT "01" and COMMENT
					// "02".
					if (isLogic_End)
						CretaeKind("00");
					// Free scrolling is enabled only in FREE_CURSOR, and the other two modes turn
					// the ScrollRect off.
					Scrollrect.enabled = true;
					break;
				case Enum_Logic_Mode.KEYWORD_SLOT_SELECT:
					Slot.SetActive(true);
					Character.SetActive(false);
					if (isLogic_End)
						CretaeKind("01");
					Scrollrect.enabled = false;
					break;
				case Enum_Logic_Mode.COMMENT:
					Slot.SetActive(false);
					Character.SetActive(true);
					if (isLogic_End)
						CretaeKind("02");
					Scrollrect.enabled = false;
					break;
			}
		}
	}

	/// <summary>
	/// Computes the local position for Content that places the target's world position at a fixed
	/// point. World offsets are divided by the parent's x scale to convert them into Content's
	/// local units.
	/// </summary>
	public void Change_Content_position_char(GameObject target)
	{
		Vector3 Slot_Position = new Vector3(538f, -200.3f, 776f);
		Vector3 target_position = target.transform.position;
		Vector3 Content_localposition = Content.transform.localPosition;
		float scale = Content.transform.parent.localScale.x;

		// Only x and y are moved and z is set to 0. Example: with scale 0.5, Content x 100 and
		// target x 338, the new x is 100 + 538/0.5 - 338/0.5 = 100 + 1076 - 676 = 500.
		Vector3 target_vec = new Vector3(Content_localposition.x + Slot_Position.x / scale - target_position.x / scale
										, Content_localposition.y + Slot_Position.y / scale - target_position.y / scale, 0f);

		// Both positions are truncated to whole units before they are compared, so a difference of
		// less than one unit counts as already in place and no tween starts.
		Vector3 Content_now = new Vector3((int)Content.transform.localPosition.x, (int)Content.transform.localPosition.y, (int)Content.transform.localPosition.z);
		Vector3 Content_target = new Vector3((int)target_vec.x, (int)target_vec.y, (int)target_vec.z);
		if (Content_now == Content_target)
		{
			isUseingTween = false;
			return;
		}
		// Hands the pan to Manager_Game's tween helper and names MoveContentsEnd as the callback.
		// The flag is raised after the call and lowered by that callback.
		MonoSingleton<Manager_Game>.instance.UseTweenPositon(Content, target_vec, 0f, 0.5f, this, "MoveContentsEnd");
		isUseingTween = true;
	}
	/// <summary>
	/// Same computation as Change_Content_position_char, but aimed at a different fixed point.
	/// </summary>
	public void Change_Content_position_slot(GameObject target)
	{
		Vector3 Slot_Position = new Vector3(480f, -273.3f, 777f);
		Vector3 target_position = target.transform.position;
		Vector3 Content_localposition = Content.transform.localPosition;
		float scale = Content.transform.parent.localScale.x;

		Vector3 target_vec = new Vector3(Content_localposition.x + Slot_Position.x / scale - target_position.x / scale
										, Content_localposition.y + Slot_Position.y / scale - target_position.y / scale, 0f);

		Vector3 Content_now = new Vector3((int)Content.transform.localPosition.x, (int)Content.transform.localPosition.y, (int)Content.transform.localPosition.z);
		Vector3 Content_target = new Vector3((int)target_vec.x, (int)target_vec.y, (int)target_vec.z);
		if (Content_now == Content_target)
		{
			isUseingTween = false;
			return;
		}

		MonoSingleton<Manager_Game>.instance.UseTweenPositon(Content, target_vec, 0f, 0.5f, this, "MoveContentsEnd");
		isUseingTween = true;
	}
	public void MoveContentsEnd(GameObject target)
	{
		// Unregisters this callback from the TweenPosition so that a later tween on the same
		// object does not invoke it again.
		target.GetComponent<TweenPosition>().RemoveOnFinished(new EventDelegate(this, "MoveContentsEnd"));
		isUseingTween = false;
	}



	/// <summary>
	/// Fills the four Character text children named "1" to "4" from the database entry for the
	/// current story and the given index, with name tokens replaced by Get_Text.
	/// </summary>
	public void Change_Char_Text(string index)
	{
		Manager_DataBase _db = MonoSingleton<Manager_DataBase>.instance;
		text_info temp = _db.get_logic_char_textinfo(MonoSingleton<Manager_Game>.instance._story_kind, index);
		Set_Text(Character.transform.Find("1").gameObject, Get_Text(temp._data_text1));
		Set_Text(Character.transform.Find("2").gameObject, Get_Text(temp._data_text2));
		Set_Text(Character.transform.Find("3").gameObject, Get_Text(temp._data_text3));
		Set_Text(Character.transform.Find("4").gameObject, Get_Text(temp._data_text4));
	}

	public void Change_Slot_Text(GameObject click_slot)
	{
		Manager_DataBase _db = MonoSingleton<Manager_DataBase>.instance;
		Slot_id temp = _db.get_slot_id(MonoSingleton<Manager_Game>.instance._story_kind, click_slot.name);
		List<Slot_info> slot_infos = new List<Slot_info>();
		// An entry whose flag is "0" is always listed. Any other flag is listed only when the play
		// flag dictionary returns "true" for that flag name.
		for (int i = 0; i < temp._slot_info.Count; i++)
		{
			if (temp._slot_info[i]._flag == "0")
			{
				slot_infos.Add(temp._slot_info[i]);
			}
			else
			{
				if (MonoSingleton<Manager_Flag>.instance.GetDictionaryValue(MonoSingleton<Manager_Flag>.instance._Dictionary_Flag_Play, temp._slot_info[i]._flag) == "true")
				{
					slot_infos.Add(temp._slot_info[i]);
				}
			}
		}

		int count_ = slot_infos.Count;
		// The comment text is cleared first and is filled again only if a row below matches the
		// slot's current text.
		Slot.transform.Find("Info").Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = "";
		// The popup grows 30 units per row plus 10 padding up to five rows, and from six rows it
		// is fixed at 190 (180 for the viewport). Example: 3 rows give height 100, a collider
		// centre at y -50 and a viewport of 240x90.
		if (count_ < 6)
		{
			scroll_back.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(250, count_ * 30 + 10);
			scroll_back.GetComponent<BoxCollider>().size = new Vector3(250, count_ * 30 + 10, 0.2f);
			scroll_back.GetComponent<BoxCollider>().center = new Vector3(-125, -(count_ * 30 + 10) * 0.5f, 0);

			Content1.transform.parent.gameObject.GetComponent<BoxCollider>().size = new Vector3(250, count_ * 30 + 10, 0.2f);
			Content1.transform.parent.gameObject.GetComponent<BoxCollider>().center = new Vector3(-125, -(count_ * 30 + 10) * 0.5f, 0);
			Content1.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(240, count_ * 30);

		}
		else
		{
			scroll_back.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(250, 190);
			scroll_back.GetComponent<BoxCollider>().size = new Vector3(250, 190, 0.2f);
			scroll_back.GetComponent<BoxCollider>().center = new Vector3(-125, -95, 0);

			Content1.transform.parent.gameObject.GetComponent<BoxCollider>().size = new Vector3(250, 190, 0.2f);
			Content1.transform.parent.gameObject.GetComponent<BoxCollider>().center = new Vector3(-125, -95, 0);
			Content1.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(240, 180);


		}

		// The arrow appears only from seven rows upward, one more than the row count at which the
		// height is fixed.
		if (count_ < 7)
		{
			Slot.transform.Find("Arrow").gameObject.SetActive(false);

		}
		else
		{
			Slot.transform.Find("Arrow").gameObject.SetActive(true);

		}

		// Content1 is always sized for every row, so rows beyond the fixed viewport height scroll
		// inside it.
		Content1.GetComponent<RectTransform>().sizeDelta = new Vector2(240, count_ * 30);
		Content1.transform.localPosition = new Vector3(-120, 0, 0);

		for (int i = 0; i < count_; i++)
		{
			GameObject temp_go = Instantiate(scroll_text, Content1.transform);
			string slot_text = string.Empty;
			string comment_text = string.Empty;
			slot_text = slot_infos[i]._text_slot._text_eng;
			comment_text = slot_infos[i]._text_comment._text_eng;
			temp_go.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text = slot_text;
			// The row index is stored as the object name and parsed back below, so temp_name ends
			// up as slot_infos[i]._flag.
			temp_go.name = i.ToString();
			UnityEngine.UI.Button btn = temp_go.GetComponent<UnityEngine.UI.Button>();
			btn.interactable = true;
			btn.transition = UnityEngine.UI.Selectable.Transition.ColorTint;
			// All four tint colours are white, so the button's state gives no colour change.
			// Selection is shown only through the Image colour set elsewhere.
			UnityEngine.UI.ColorBlock cb = btn.colors;
			cb.normalColor = Color.white;
			cb.highlightedColor = Color.white;
			cb.pressedColor = Color.white;
			cb.disabledColor = Color.white;

			btn.colors = cb;
			string temp_name = slot_infos[int.Parse(temp_go.name)]._flag;
			// The lambda captures locals declared inside the loop, so each button passes its own
			// texts, row object and flag.
			btn.onClick.AddListener(() => Onclick_Scroll(comment_text, slot_text, click_slot, temp_go, temp_name));

			// The row whose text equals the slot's current label is preselected: its comment is
			// shown and it gets the highlight colour.
			if (slot_text == click_slot.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text)
			{
				Slot.transform.Find("Info").Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = comment_text;
				temp_go.GetComponent<UnityEngine.UI.Image>().color = new Color(68f / 255f, 65f / 255f, 120f / 255f, 1);
			}
		}
		// The UIGrid is enabled only after every row exists, so it arranges the complete list.
		Content1.GetComponent<UIGrid>().enabled = true;
	}

	/// <summary>
	/// Applies a chosen row: it shows the row's comment, copies the row text onto the slot label,
	/// resizes the slot, moves the highlight and plays a button sound.
	/// </summary>
	public void Onclick_Scroll(string comment_text, string slot_text, GameObject click_slot, GameObject click_scroll, string flagName)
	{
		Slot.transform.Find("Info").Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = comment_text;
		click_slot.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = slot_text;
		// An empty choice resets the slot sprite to 100x40. Otherwise the width follows the
		// rendered label width plus 12.5, so a 90-unit label gives 102.5x40.
		if (slot_text == string.Empty)
			click_slot.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(100, 40);
		else
		{
			float _tempSize = click_slot.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().bounds.size.x;
			click_slot.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(_tempSize + 12.5f, 40);

		}


		// Every row is first set to black, including any preselected one, and then only the
		// clicked row receives the highlight colour.
		for (int i = 0; i < Content1.transform.childCount; i++)
		{
			Content1.transform.GetChild(i).gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.black;
		}
		// The chosen entry's flag name becomes the name of the slot's label object, so the
		// selection is recorded on the slot itself.
		click_slot.transform.GetChild(0).name = flagName;
		click_scroll.GetComponent<UnityEngine.UI.Image>().color = new Color(68f / 255f, 65f / 255f, 120f / 255f, 1);
		MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00005");
	}

	/// <summary>
	/// Enables or disables the tk2dButton on every child of Parent_Char and Parent_Slot under
	/// Content's first child. GetComponent is called on each child, so a child without one throws.
	/// </summary>
	public void Change_Content_ButtonState(bool value)
	{
		GameObject parent_char = Content.transform.GetChild(0).Find("Parent_Char").gameObject;
		GameObject parent_Slot = Content.transform.GetChild(0).Find("Parent_Slot").gameObject;
		int count = 0;
		count = parent_char.transform.childCount;
		for (int i = 0; i < count; i++)
		{
			parent_char.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = value;
		}
		count = parent_Slot.transform.childCount;
		for (int i = 0; i < count; i++)
		{
			parent_Slot.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = value;
		}

	}
	/// <summary>
	/// Children are gathered into an array first and destroyed in a second pass. Because Destroy is
	/// deferred, childCount does not drop until the frame ends.
	/// </summary>
	private void DestroyScrollText()
	{
		int count = Content1.transform.childCount;
		GameObject[] temp_go = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			temp_go[i] = Content1.transform.GetChild(i).gameObject;
		}
		for (int i = 0; i < count; i++)
		{
			Destroy(temp_go[i].gameObject);
		}
	}

	private void Set_Text(GameObject target, string text)
	{
		target.GetComponent<UnityEngine.UI.Text>().text = text;
	}

	/// <summary>
	/// Replaces two fixed name tokens in the English text with the player's family name and first
	/// name from Manager_Story. Each token is replaced at every place it occurs.
	/// </summary>
	private string Get_Text(Data_Text temp)
	{
		string temp_str = temp._text_eng;
		if (temp_str.Contains("Hojo"))
		{
			temp_str = temp_str.Replace("Hojo", MonoSingleton<Manager_Story>.instance._Player_Name_Family);
		}
		if (temp_str.Contains("Saki"))
		{
			temp_str = temp_str.Replace("Saki", MonoSingleton<Manager_Story>.instance._Player_Name_First);
		}
		return temp_str;
	}

	/// <summary>
	/// Zooms in by 0.05 per call while the x scale is below 1.0. The check comes before the step,
	/// so 0.98 becomes 1.03. Both x and y are set and z stays 1.
	/// </summary>
	public void ScaleUp()
	{
		float temp = Scale.transform.localScale.x;
		if (temp < 1.0f)
		{
			temp += 0.05f;
			Scale.transform.localScale = new Vector3(temp, temp, 1f);
		}
	}

	/// <summary>
	/// Mirror of ScaleUp with a floor of 0.4, with the same overshoot, for example 0.42 becomes
	/// 0.37.
	/// </summary>
	public void ScaleDown()
	{
		float temp = Scale.transform.localScale.x;
		if (temp > 0.4f)
		{
			temp -= 0.05f;
			Scale.transform.localScale = new Vector3(temp, temp, 1f);
		}
	}

	/// <summary>
	/// Removes child index 1 of Parent_sprite_back, which is where CretaeKind appends its title
	/// when only the background is present, and hides Kind_BG. A "Background_now(Clone)" child that
	/// has a "Kind_BG" child must exist, or Find returns null and the call throws.
	/// </summary>
	void Destroy_Kind()
	{
		if (Parent_sprite_back.transform.childCount > 1)
		{
			Destroy(Parent_sprite_back.transform.GetChild(1).gameObject);
		}
		Parent_sprite_back.transform.Find("Background_now(Clone)").Find("Kind_BG").gameObject.SetActive(false);
	}

	void CretaeKind(string kind)
	{
		// Example: kind "01" loads "01_Prefabs/06_LOGIC/<language>/Title_Kind_01", where the
		// language segment comes from Manager_CommonData.
		string path = "01_Prefabs/06_LOGIC/" + MonoSingleton<Manager_CommonData>.instance.Get_Language() + "/Title_Kind_" + kind;
		GameObject temp = (GameObject)Resources.Load(path, typeof(GameObject));
		temp = Instantiate(temp);
		// Passing false keeps the prefab's local transform values under the new parent instead of
		// preserving its world position.
		temp.transform.SetParent(Parent_sprite_back.transform, false);
		Parent_sprite_back.transform.Find("Background_now(Clone)").Find("Kind_BG").gameObject.SetActive(true);
	}

	public void ShowLog(EnumLogKind kind, string text)
	{

	}
}
