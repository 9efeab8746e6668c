/*
 * Runs the end-of-story result screen and the rank animations that follow it. OnPlay fades the
 * shared fade image to black, instantiates the result prefab for the current language and story
 * kind, and fills in the ending number, the ending text from the database and the rank sprite. It
 * also saves the new rank and ending in Manager_Playerprefab and keeps the result hidden. When the
 * fade finishes, callbacks chain through NovelClear_Start, NovelClear_end and Fade_End to reveal
 * it. ShowPopup later compares the new rank with prev_Rank and queues animations in temp_list,
 * which Show1_clicked and Show2_clicked step through before the review popup opens.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class NOVELCLEAR : MonoBehaviour,IChildGenericManager{

	//필수객체
	[SerializeField]
	private		Manager_Else		parent_manager		;//나의 부모
	[SerializeField]
	private GameObject parent_novelclear;
	[SerializeField]
	private GameObject novel_result;
	[SerializeField]
	private	string		prev_Rank				;

	/// <summary>
	/// Key this component passes to parent_manager.OnComplete.
	/// </summary>
	private		string		TAG					=	"NOVELCLEAR"		;
	[SerializeField]
	private List<GameObject> temp_list = new List<GameObject> ();

	#region Unity_Function

	void Start () {
		// This has to run before OnPlay overwrites _flag_Rank; otherwise prev_Rank would already
		// hold the new rank.
		prev_Rank = MonoSingleton<Manager_Playerprefab>.instance._flag_Rank;
	}

	#endregion


	#region Adbirx사용
	/// <summary>
	/// Sends a retention event with the given label through the analytics plugin.
	/// </summary>
	private void Adbirx_retention(string text)
	{
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention(text);
	}
	#endregion

	#region PublicFunction
	public void OnPlay(Actions action)
	{
		string[] checkString = { "no" };

		if(IsContain(action,checkString))
		{
			//액션이 조건에 맞을때만 실행되는 행동 작성
			MonoSingleton<Manager_UI>.instance.Change_Menu_State(false);
			// Fades the shared fade image to opaque black and names NovelClear_Start as its finish
			// callback. The result object is built and hidden below in this same call.
			MonoSingleton<Manager_Game>.instance.UseTweenColor(MonoSingleton<Manager_Story>.instance.manager_commend._scr_fade._fadeImage,new Color(0,0,0,1),0f,0.5f,this,"NovelClear_Start");
			// Resource path has the form 01_Prefabs/07_NOVELCLEAR/<language>/<story kind>/Result,
			// so each language and kind pair loads its own result prefab.
			string temp_path = "01_Prefabs/07_NOVELCLEAR/"+MonoSingleton<Manager_CommonData>.instance.Get_Language()+"/"+MonoSingleton<Manager_ControllStroy>.instance.Get_Kind()+"/Result";
			GameObject temp_o = Resources.Load(temp_path,typeof(GameObject)) as GameObject;
			GameObject temp_Clear = Instantiate(temp_o,parent_novelclear.transform);

			string temp_string = action.NO;

			// Throws if NO is not an integer string.
			int value = int.Parse (action.NO);

			int temp_int = 0;

			// Converts the raw ending number into the per-story index shown on screen. BLIND keeps
			// the value, GHOST subtracts 9 (NO 12 gives 3), and the other kinds use explicit
			// tables. A value missing from a table, or a kind not listed here, leaves 0.
			switch (MonoSingleton<Manager_ControllStroy>.instance._kind) {
				case Enum_Game_StoryKind.BLIND:
					temp_int = value;
					break;
				case Enum_Game_StoryKind.GHOST:
					temp_int = value - 9;
					break;
				case Enum_Game_StoryKind.PANDEMIC:
					switch (value) {
						case 30:
							temp_int = 1;
							break;
						case 2:
							temp_int = 2;
							break;
						case 3:
							temp_int = 3;
							break;
						case 31:
							temp_int = 4;
							break;
						case 32:
							temp_int = 5;
							break;
						case 33:
							temp_int = 6;
							break;
						case 34:
							temp_int = 7;
							break;
						case 35:
							temp_int = 8;
							break;
						case 36:
							temp_int = 9;
							break;
					}
					break;

				case Enum_Game_StoryKind.PARASITE:
					switch (value) {
						case 44:
							temp_int = 1;
							break;
						case 2:
							temp_int = 2;
							break;
						case 3:
							temp_int = 3;
							break;
						case 4:
							temp_int = 4;
							break;
						case 45:
							temp_int = 5;
							break;
						case 46:
							temp_int = 6;
							break;
						case 47:
							temp_int = 7;
							break;
						case 48:
							temp_int = 8;
							break;
						case 49:
							temp_int = 9;
							break;
						case 50:
							temp_int = 10;
							break;
					}
					break;

				case Enum_Game_StoryKind.DOLL:
					switch (value) {
						case 51:
							temp_int = 1;
							break;
						case 2:
							temp_int = 2;
							break;
						case 3:
							temp_int = 3;
							break;
						case 52:
							temp_int = 4;
							break;
						case 53:
							temp_int = 5;
							break;
						case 54:
							temp_int = 6;
							break;
						case 55:
							temp_int = 7;
							break;
						case 56:
							temp_int = 8;
							break;
					}
					break;

				case Enum_Game_StoryKind.CLUB:
					switch (value) {
						case 57:
							temp_int = 1;
							break;
						case 2:
							temp_int = 2;
							break;
						case 58:
							temp_int = 3;
							break;
						case 59:
							temp_int = 4;
							break;
						case 60:
							temp_int = 5;
							break;
						case 61:
							temp_int = 6;
							break;
						case 62:
							temp_int = 7;
							break;
					}
					break;
			}

			// Text shows the per-story index; Index shows the database entry looked up by the raw
			// NO string.
			temp_Clear.transform.Find ("Text").gameObject.GetComponent<TextMesh> ().text = temp_int.ToString ();
			temp_Clear.transform.Find ("Index").gameObject.GetComponent<TextMesh> ().text = MonoSingleton<Manager_DataBase>.instance.get_End_List (temp_string);

			//랭크표시
			if(action.NO == "1" || action.NO == "10" || action.NO == "17" || action.NO == "23" || action.NO == "30"
				|| action.NO == "37" || action.NO == "44" || action.NO == "51" || action.NO == "57")
			{
				// The NO list above includes each value the switch maps to index 1 for the kinds
				// handled there, e.g. BLIND 1, GHOST 10, PARASITE 44. Those endings get this
				// background, the ending image and a score-based rank sprite, and the rank letter
				// is saved and reported.
				temp_Clear.transform.Find ("Background").gameObject.GetComponent<tk2dSprite> ().SetSprite ("RESULT_BG02_Vita_1_0");
				temp_Clear.transform.Find ("EndingImage").gameObject.SetActive (true);
				temp_Clear.transform.Find ("Rank").gameObject.GetComponent<tk2dSprite> ().SetSprite (Get_Rank ());
				// Get_Rank and Get_Rank_1 read the same score with the same thresholds, so the
				// sprite and the saved letter agree.
				MonoSingleton<Manager_Playerprefab>.instance._flag_Rank = Get_Rank_1 ();
				Adbirx_retention ("Ending_"+Get_Rank_1());
			}
			else
			{
				// Every other ending gets the plain background, no ending image and a fixed rank
				// of D, whatever the score.
				temp_Clear.transform.Find ("Background").gameObject.GetComponent<tk2dSprite> ().SetSprite ("RESULT_BG_Vita_1_0");
				temp_Clear.transform.Find ("EndingImage").gameObject.SetActive (false);
				temp_Clear.transform.Find ("Rank").gameObject.GetComponent<tk2dSprite> ().SetSprite ("RESULT_Parts_Vita_15");
				MonoSingleton<Manager_Playerprefab>.instance._flag_Rank = "D";
				Adbirx_retention ("Ending_D");
			}
			// Saves the ending as End_ plus the per-story index, e.g. GHOST NO 12 is stored as
			// End_3.
			MonoSingleton<Manager_Playerprefab>.instance._flag_endgind = "End_" + temp_int.ToString ();
			novel_result = temp_Clear;
			// Stays hidden until the black fade finishes, so it is revealed only while the screen
			// is covered.
			novel_result.SetActive (false);
		}
		else
		{
			ShowLog(EnumLogKind.ERROR,"Action not contain checkString");
		}
	}

	/// <summary>
	/// Called when the fade to black finishes. It shows the result and unregisters itself so later
	/// tweens on the shared fade image do not call it again. It then fades back to transparent and
	/// continues at NovelClear_end.
	/// </summary>
	private void NovelClear_Start(GameObject target)
	{
		novel_result.SetActive (true);
		target.GetComponent<TweenColor_tk2d> ().RemoveOnFinished (new EventDelegate (this, "NovelClear_Start"));
		MonoSingleton<Manager_Game>.instance.UseTweenColor (MonoSingleton<Manager_Story>.instance.manager_commend._scr_fade._fadeImage, new Color (0, 0, 0, 0), 0f, 0.5f, this,"NovelClear_end");
	}

	/// <summary>
	/// Called when the fade back in finishes. It unregisters itself and tweens the result's Rank
	/// sprite to opaque white, continuing at Fade_End.
	/// </summary>
	private void NovelClear_end(GameObject target)
	{
		target.GetComponent<TweenColor_tk2d> ().RemoveOnFinished (new EventDelegate (this, "NovelClear_end"));
		MonoSingleton<Manager_Game>.instance.UseTweenColor (novel_result.transform.Find("Rank").gameObject, new Color (1, 1, 1, 1), 0.5f, 0.1f, this,"Fade_End");
	}

	/// <summary>
	/// Last step of the reveal: plays a sound, sets Manager_Game._isNovelClear_end and unregisters
	/// itself.
	/// </summary>
	private void Fade_End(GameObject target)
	{
		MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00014");
		MonoSingleton<Manager_Game>.instance._isNovelClear_end = true;
		target.GetComponent<TweenColor_tk2d> ().RemoveOnFinished (new EventDelegate (this, "Fade_End"));
	}

	/// <summary>
	/// Removes the result screen and compares prev_Rank with the new _flag_Rank. An A, B or C that
	/// rose queues one hidden animation, CreateAnim("270","150"). D rising to S, A or B queues two,
	/// first "100" then "150"; D to C queues only "100". An equal or lower rank queues none. With
	/// an empty queue the review popup opens at once; otherwise the first animation fades in.
	/// </summary>
	public void ShowPopup()
	{
		// Takes the first child of parent_novelclear to be the result object that OnPlay
		// instantiated there.
		Destroy (parent_novelclear.transform.GetChild (0).gameObject);
		switch(prev_Rank)
		{
			case "S":
			parent_manager._review_popup.ShowPopup ();
			break;
			case "A":
			switch(MonoSingleton<Manager_Playerprefab>.instance._flag_Rank)
			{
				case "S":
				GameObject temp_s = MonoSingleton<Manager_Story>.instance.manager_animation._animation_start.CreateAnim ("270","150");
				temp_s.transform.SetParent (parent_novelclear.transform, false);
				temp_s.transform.localPosition = new Vector3(480.0f,-272.0f,0);

				temp_s.SetActive (false);

				temp_list.Add (temp_s);
				break;
				case "A":
				break;
				case "B":
				break;
				case "C":
				break;
				case "D":
				break;
			}
			break;
			case "B":
			switch(MonoSingleton<Manager_Playerprefab>.instance._flag_Rank)
			{
				case "S":
				case "A":
				GameObject temp_s = MonoSingleton<Manager_Story>.instance.manager_animation._animation_start.CreateAnim ("270","150");
				temp_s.transform.SetParent (parent_novelclear.transform, false);
				temp_s.transform.localPosition = new Vector3(480.0f,-272.0f,0);
				temp_s.SetActive (false);

				temp_list.Add (temp_s);
				break;
				case "B":
				break;
				case "C":
				break;
				case "D":
				break;
			}
			break;
			case "C":
			switch(MonoSingleton<Manager_Playerprefab>.instance._flag_Rank)
			{
				case "S":
				case "A":
				case "B":
				GameObject temp_s = MonoSingleton<Manager_Story>.instance.manager_animation._animation_start.CreateAnim ("270","150");
				temp_s.transform.SetParent (parent_novelclear.transform, false);
				temp_s.transform.localPosition = new Vector3(480.0f,-272.0f,0);
				temp_s.SetActive (false);

				temp_list.Add (temp_s);
				break;
				case "C":
				break;
				case "D":
				break;
			}
			break;
			case "D":
			switch(MonoSingleton<Manager_Playerprefab>.instance._flag_Rank)
			{
				case "S":
				case "A":
				case "B":
				GameObject temp_s = MonoSingleton<Manager_Story>.instance.manager_animation._animation_start.CreateAnim ("270","100");
				temp_s.transform.SetParent (parent_novelclear.transform, false);
				temp_s.transform.localPosition = new Vector3(480.0f,-272.0f,0);
				temp_s.SetActive (false);

				temp_list.Add (temp_s);
				temp_s = MonoSingleton<Manager_Story>.instance.manager_animation._animation_start.CreateAnim ("270","150");
				temp_s.transform.SetParent (parent_novelclear.transform, false);
				temp_s.transform.localPosition = new Vector3(480.0f,-272.0f,0);
				temp_s.SetActive (false);

				temp_list.Add (temp_s);
				break;
				case "C":
				GameObject temp_s1 = MonoSingleton<Manager_Story>.instance.manager_animation._animation_start.CreateAnim ("270","100");
				temp_s1.transform.SetParent (parent_novelclear.transform, false);
				temp_s1.transform.localPosition = new Vector3(480.0f,-272.0f,0);
				temp_s1.SetActive (false);

				temp_list.Add (temp_s1);
				break;
				case "D":
				break;
			}
			break;
		}
		if(temp_list.Count == 0)
		{
			parent_manager._review_popup.ShowPopup ();
		}
		else
		{
			temp_list[0].SetActive(true);
			temp_list[0].gameObject.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,1));
			// Enter_End is invoked by name one second later and sets _isNovelClear_showpopup1 on
			// Manager_Game.
			Invoke("Enter_End",1.0f);
		}

	}

	private void Enter_End()
	{
		MonoSingleton<Manager_Game>.instance._isNovelClear_showpopup1 = true;
	}
	/// <summary>
	/// Requires at least one queued animation. Clears the flag, fades the first animation out and
	/// continues at Exit_End.
	/// </summary>
	public void Show1_clicked()
	{
		MonoSingleton<Manager_Game>.instance._isNovelClear_showpopup1 = false;
		temp_list[0].gameObject.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,0),0.5f,this,"Exit_End");
	}
	/// <summary>
	/// With one queued animation the review popup opens. Otherwise the second animation fades in,
	/// and Enter_End2 sets _isNovelClear_showpopup2 a second later.
	/// </summary>
	private void Exit_End(GameObject target)
	{
		if (temp_list.Count == 1) {
			parent_manager._review_popup.ShowPopup ();
		} else {
			temp_list[1].SetActive(true);
			temp_list[1].gameObject.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,1));
			Invoke("Enter_End2",1.0f);
		}
	}

	private void Enter_End2()
	{
		MonoSingleton<Manager_Game>.instance._isNovelClear_showpopup2 = true;
	}
	/// <summary>
	/// Same as Show1_clicked for the second animation; Exit_End2 then opens the review popup.
	/// </summary>
	public void Show2_clicked()
	{
		MonoSingleton<Manager_Game>.instance._isNovelClear_showpopup2 = false;
		temp_list[1].gameObject.GetComponent<Anim_Manager>().UseTweenColor(new Color(1,1,1,0),0.5f,this,"Exit_End2");
	}
	private void Exit_End2(GameObject target)
	{
		parent_manager._review_popup.ShowPopup ();
	}
	/// <summary>
	/// Maps param_point[15] to a rank sprite using strict thresholds: above 96 is S, above 91 is A,
	/// above 85 is B, anything else is C. For example, 96 gives A and 85 gives C. Change these
	/// together with Get_Rank_1.
	/// </summary>
	private string Get_Rank()
	{
		string result = "";

		int result_point = MonoSingleton<Manager_Story>.instance.manager_if._param.param_point [15];

		if (result_point > 96) {
			//S
			result = "RESULT_Parts_Vita_11";
		} else if (result_point > 91){
			//A
			result = "RESULT_Parts_Vita_12";
		} else if (result_point > 85){
			//B
			result = "RESULT_Parts_Vita_13";
		} else {
			//C
			result = "RESULT_Parts_Vita_14";
		}
		return result;
	}

	/// <summary>
	/// Uses the same thresholds as Get_Rank but returns the letter that is saved to _flag_Rank and
	/// sent in the retention label; it never returns D.
	/// </summary>
	private string Get_Rank_1()
	{
		string result = "";

		int result_point = MonoSingleton<Manager_Story>.instance.manager_if._param.param_point [15];

		if (result_point > 96) {
			//S
			result = "S";
		} else if (result_point > 91){
			//A
			result = "A";
		} else if (result_point > 85){
			//B
			result = "B";
		} else {
			//C
			result = "C";
		}
		return result;
	}

	/// <summary>
	/// Reports completion to parent_manager under TAG; no method in this class calls it.
	/// </summary>
	public void CallComplete()
	{
		parent_manager.OnComplete (TAG);
	}

	#endregion

	public void ShowLog(EnumLogKind kind , string text)
	{
	}

	public bool IsContain(Actions _actions , string[] _string)
	{
		return true;
	}
}
