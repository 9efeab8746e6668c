/*
 * Runs the story text box. OnPlay sends each action, by category, to a child handler, and the
 * children report back through OnComplete, which sends a tagged signal through _signalComplete.
 * Dialog lines are kept in text_field by line number and are created when first needed under
 * dialog_parent. AddDialog appends text to the current line and reveals it one character per
 * Invoke tick, after which ShowAllText calls the child named in callScript. ResetPage destroys the
 * page's lines and resets the shared states.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Utage;

public class Manager_Dialog : MonoBehaviour , IGenericManager {

	[SerializeField]private SignalSender _signalComplete;
	[SerializeField]private GameObject _default_dialog;
	[SerializeField]private GameObject dialog_parent;
	[SerializeField]private GameObject _cursor;

	public GameObject _dialog_parent{
		get{ return dialog_parent; }
	}

	public void cursor_show(){
		_cursor.SetActive (true);
		_cursor.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0.3f);
		_cursor.GetComponent<TweenAlpha_tk2d>().PlayForward ();
	}

	public void cursor_hide(){
		_cursor.SetActive (false);
		_cursor.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0.3f);
		_cursor.GetComponent<TweenAlpha_tk2d>().enabled = false;
	}

	public PAGE _page;
	public DIALOG _dialog;
	public SPEAKER _speaker;
	public BR _br;
	public PBR _pbr;
	public KEYWORD _keyword;
	public EMBED _embed;
	public EMBED_EDIT _embed_edit;
	public FWAIT _fwait;
	public TEXT_FADE _text_fade;
	public MSPEED _mspeed;


	private Utage.UguiNovelText _text;
	private UguiNovelTextGenerator _textGenerator;
	/// <summary>
	/// Line number to text object. CreateDialog fills it and ResetPage empties it; Add_text_field
	/// throws on a duplicate key, because Dictionary.Add rejects duplicates.
	/// </summary>
	[SerializeField]private Dictionary<int ,GameObject> text_field = new Dictionary<int, GameObject>();


	//save
	[SerializeField]private bool isPageStart;
	[SerializeField]private bool isSiStart;
	[SerializeField]private int Line;
	[SerializeField]private int TextLength;
	[SerializeField]private int ShowTextLength;
	[SerializeField]private bool isMspeed;
	[SerializeField]private float typingSpeed;
	[SerializeField]private float typingSpeed_m;
	[SerializeField]private bool is_existName;
	[SerializeField]private Color save_color = Color.white;

	[SerializeField]private EnumCategory callScript;

	private string TAG = "Manager_Dialog";

	public bool _isPageStart {
		get {
			return isPageStart;
		}
		set {
			isPageStart = value;
		}
	}

	public bool _isSiStart {
		get {
			return isSiStart;
		}
		set {
			isSiStart = value;
		}
	}

	public void Add_text_field(int num, GameObject temp_go){
		text_field.Add (num, temp_go);
	}

	/// <summary>
	/// Returns null for a line that has not been created; GetActiveDialog and KEYWORD use this to
	/// decide whether a line exists.
	/// </summary>
	public GameObject Get_text_field(int num){
		if (text_field.ContainsKey (num)) {
			return text_field [num];
		} else {
			return null;
		}
	}

	public int Get_Text_Count(){
		return text_field.Count;
	}

	public int _Line {
		get {
			return Line;
		}
		set {
			Line = value;
		}
	}

	public int _TextLength {
		get {
			return TextLength;
		}
		set {
			TextLength = value;
		}
	}

	public int _ShowTextLength {
		get {
			return ShowTextLength;
		}
		set {
			ShowTextLength = value;
		}
	}

	public bool _isMspeed {
		get {
			return isMspeed;
		}
		set {
			isMspeed = value;
		}
	}

	/// <summary>
	/// The getter recomputes the delay from the player's setting on every read, so an assigned
	/// value lasts only until the next read. MAX, FAST, NORMAL and SLOW give 0, 1/60, 2/60 and 4/60
	/// s per character, and any other setting returns the last stored value.
	/// </summary>
	public float _typingSpeed {
		get {
			switch (Manager_CommonData.instance._typing_speed) {
			case Enum_Typing_Speed.MAX:
				typingSpeed = 0f;
				break;
			case Enum_Typing_Speed.FAST:
				typingSpeed = 0.016666668f;
				break;
			case Enum_Typing_Speed.NORMAL:
				typingSpeed = 0.033333335f;
				break;
			case Enum_Typing_Speed.SLOW:
				typingSpeed = 0.066666670f;
				break;
			}
			return typingSpeed;
		}
		set {
			typingSpeed = value;
		}
	}

	public float _typingSpeed_m {
		get {
			return typingSpeed_m;
		}
		set {
			typingSpeed_m = value;
		}
	}

	public bool _is_existName {
		get {
			return is_existName;
		}
		set {
			is_existName = value;
		}
	}


	public Color _save_color {
		get {
			return save_color;
		}
		set {
			save_color = value;
		}
	}

	/// <summary>
	/// Write-only; ShowAllText reads the field to choose which child's AddDialog_Complete to run.
	/// </summary>
	public EnumCategory _callScript {
		set {
			callScript = value;
		}
	}
	//end save

	public void ResetPage(){
		// _page.EndComplete runs last, and it reports completion only after a short Invoke delay,
		// so every state here is reset before the next action starts.
		Manager_Game mg = Manager_Game.instance;

		DestroyDialog ();
		text_field.Clear ();
		_isPageStart = false;
		_isMspeed = false;
		_Line = -1;
		mg._br_State = Enum_STATE_BR.NONE;
		mg._pbr_State = Enum_STATE_PBR.NONE;
		mg._fwait_State = Enum_STATE_FWAIT.NONE;
		mg._typing_State = Enum_Typing_Type.NONE;
		_page.EndComplete ();
	}

	public void OnPlay(Actions action){

		// Categories without a handler complete immediately, so the script keeps moving.
		switch (action.CATEGORY) {
		case EnumCategory.PAGE:
			_page.OnPlay (action);
			break;
		case EnumCategory.DIALOG:
			_dialog.OnPlay (action);
			break;
		case EnumCategory.SPEAKER:
			_speaker.OnPlay (action);
			break;
		case EnumCategory.KEYWORD:
			_keyword.OnPlay(action);
			break;
		case EnumCategory.BR:
			_br.OnPlay(action);
			break;
		case EnumCategory.PBR:
			_pbr.OnPlay(action);
			break;
		case EnumCategory.EMBED:
			_embed.OnPlay(action);
			break;
		case EnumCategory.FWAIT:
			_fwait.OnPlay(action);
			break;
		case EnumCategory.TEXT_FADE:
			_text_fade.OnPlay(action);
			break;
		case EnumCategory.MSPEED:
			_mspeed.OnPlay (action);
			break;
		case EnumCategory.EMBED_EDIT:
			_embed_edit.OnPlay (action);
			break;
		default:
			OnComplete ();
			break;
		}
	}

	public IChildGenericManager GetTargetScript(EnumCategory category){
		switch (category) {
		default:
			return null;
		}

	}

	public void OnComplete(){
		_signalComplete.CallOnNext (TAG);
	}

	/// <summary>
	/// Adds the child's TAG to the signal, for example "Manager_Dialog : PBR".
	/// </summary>
	public void OnComplete(string childName){
		_signalComplete.CallOnNext (TAG+" : "+childName);
	}

	public void ShowLog(EnumLogKind kind,string text)
	{
	}

	//=======
	//Dialog

	//해당하는 Dialog를 가져온다.
	private GameObject GetActiveDialog(){
		//해당 줄이 있으면 그곳에 출력
		//만약 해당 줄이 없으면 생성 후 출력

		GameObject temp_text = Get_text_field (_Line);
		if (temp_text == null) {
			temp_text = CreateDialog ();
		}
		return temp_text;
	}

	//Dialog 생성
	private GameObject CreateDialog(){
		GameObject temp_text = Instantiate(_default_dialog);
		Vector3 add_pos = Vector3.zero;
		// The first line of a page is placed from its line number alone. For example, _Line 1
		// gives y = 272 - 13 = 259, and _Line 2 gives 272 - 26 - 24 = 222.
		if (Get_Text_Count () == 0) {
			add_pos = new Vector3 (350f, 272f - 13f * _Line - 24 * (_Line - 1), temp_text.transform.localPosition.z);
		} else {
			GameObject before_text = Get_text_field ((_Line - 1));
			float text_height = before_text.GetComponent<RectTransform> ().sizeDelta.y;
			add_pos = before_text.transform.localPosition;
			add_pos = new Vector3 (add_pos.x, add_pos.y - text_height - 13, add_pos.z);
		}
		temp_text.transform.localPosition = add_pos;
		temp_text.GetComponent<UguiNovelText>().color = _save_color;

		temp_text.name = _Line.ToString ("D2");
		// Passing false keeps the localPosition set above, now relative to dialog_parent.
		temp_text.transform.SetParent(_dialog_parent.transform, false);
		Add_text_field (_Line, temp_text);
		return temp_text;
	}


	//text 타자 치기
	public void AddDialog(string text)
	{
		GameObject temp_text = GetActiveDialog ();
		_text = temp_text.GetComponent<UguiNovelText> ();
		_textGenerator = temp_text.GetComponent<UguiNovelTextGenerator> ();
		// Text is appended, so several DIALOG, KEYWORD or EMBED actions can build up one line.
		_text.text = _text.text + text;
		// The line height comes from the first <size=N> tag. For "<size=40>Hi", the text between
		// index + 6 and the next '>' is "40", so the line becomes 1500 by 40, and CreateDialog
		// uses that height to space the next line.
		if (_text.text.Contains ("<size=")) {
			
			string temp_text_str = _text.text;
			int temp_num = temp_text_str.IndexOf("<size=");

			temp_text_str = temp_text_str.Substring (temp_num + 6 , temp_text_str.IndexOf ('>', temp_num) - temp_num - 6);
			temp_text.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1500, float.Parse (temp_text_str));
		}
		_TextLength = GetTextLength (_text.text);
		if (isMspeed) {
			Typing_mspeed ();
		} else {
			Typing ();
		}
	}

	public void ShowAllText()
	{
		// Reveals the whole line and cancels any pending ticks, so a skip does not keep typing
		// afterwards.
		_textGenerator.LengthOfView = TextLength;
		CancelInvoke ("Typing");
		CancelInvoke ("Typing_mspeed");

		switch (callScript) {
		case EnumCategory.EMBED:
			_embed.AddDialog_Complete ();
			break;
		case EnumCategory.DIALOG:
			_dialog.AddDialog_Complete ();
			break;
		case EnumCategory.KEYWORD:
			_keyword.AddDialog_Complete ();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// On each tick, reveals one more character and schedules itself again until LengthOfView
	/// reaches TextLength. Counting starts from the current LengthOfView, so text appended to a
	/// line continues from what is already shown. A delay of 0 or the TYPEND state jumps straight
	/// to ShowAllText.
	/// </summary>
	void Typing()
	{
		ShowTextLength = _textGenerator.LengthOfView;
		if (_typingSpeed == 0f || Manager_Game.instance._typing_State == Enum_Typing_Type.TYPEND) {
			ShowAllText ();
			return;
		} else {
			if (_TextLength <= ShowTextLength) {
				ShowAllText ();
			} else {
				_textGenerator.LengthOfView ++;
				Invoke ("Typing", _typingSpeed);
			}
		}
	}

	/// <summary>
	/// Same loop as Typing, but it uses the script-set typingSpeed_m from MSPEED.
	/// </summary>
	void Typing_mspeed()
	{
		ShowTextLength = _textGenerator.LengthOfView;
		if (typingSpeed_m == 0f || Manager_Game.instance._typing_State == Enum_Typing_Type.TYPEND) {
			ShowAllText ();
			return;
		} else {
			if (_TextLength <= ShowTextLength) {
				ShowAllText ();
			} else {
				_textGenerator.LengthOfView ++;
				Invoke ("Typing_mspeed", typingSpeed_m);
			}
		}
	}

	/// <summary>
	/// Splitting on '&lt;' and '&gt;' leaves visible text at even indexes and tag bodies at odd
	/// ones, and each tag containing "dash=" counts as one character. For example,
	/// "a&lt;b&gt;cd&lt;/b&gt;" splits into a, b, cd, /b, "", so the plain text is "acd" and the
	/// length is 3.
	/// </summary>
	int GetTextLength(string text){

		char[] tokens ={'<','>'};
		string[] only_text = text.Split (tokens);

		string plain_text = string.Empty;
		int temp_count = 0;

		for (int i = 0; i < only_text.Length; i++) {

			if (i % 2 == 0) {
				plain_text += only_text [i];
			} else {
				if (only_text [i].Contains("dash=")) {
					temp_count ++;
				}
			}
		}
		return plain_text.Length + temp_count ;
	}

	void DestroyDialog(){

		int dialog_parent_childCount = _dialog_parent.transform.childCount;

		// Destroy takes effect at the end of the frame, so childCount does not change during this
		// loop.
		for (int i = dialog_parent_childCount - 1; i >= 0; i--) {
			Destroy(_dialog_parent.transform.GetChild(i).gameObject);
		}
	}

}
