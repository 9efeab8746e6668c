/*
 * Builds and removes the logic board. OnPlay with ON "1" on an empty content area starts
 * "bgm00008" while saving the previous track, builds the board for the current story kind and
 * restores slot names and texts from _logicData; ON "0" tears the board down. CreateLogic() builds
 * the same board for the menu, turns the background into a button, moves this object to z -15000
 * and sizes slots from rendered text; DestroyLogic undoes that after 0.17 s. Prefabs load from a
 * per-language folder through CreatePrefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class LOGIC_MODE : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Logic parent_manager;
	private string TAG = "LOGIC_MODE";

	public void OnPlay( Actions action )
	{
		string[] checkString = {"on"};
		
		if ( IsContain(action, checkString) ){
			// The game type is reset to NONE for every ON value, including unknown ones.
			MonoSingleton<Manager_Game>.instance.Change_Game_Type(Enum_Game_Type.NONE);
			switch (action.ON)
			{
				case "0":
					parent_manager._isLogic_Start = false;
					Hide_Logic();
					break;
				case "1":
					parent_manager._isLogic_Start = true;

					MonoSingleton<Manager_UI>.instance.Change_Menu_State(false);

					// A filled content area means a board already exists, so the step only
					// completes.
					if(parent_manager._Content.transform.childCount == 0)
					{
						base.transform.localPosition = new Vector3(0f,0f,0f);

						BGM_START _bgm_start = MonoSingleton<Manager_Story>.instance.manager_bgm._bgm_start;

						_bgm_start.CreateBGM_SaveOld("bgm00008", "128");

						// Show_Logic completes the step itself, before the saved slot data below
						// is applied.
						Show_Logic();
						GameObject _temp_Parent_slot = MonoSingleton<Manager_Story>.instance.manager_logic._Content.transform.GetChild(0).Find("Parent_Slot").gameObject;

						if(MonoSingleton<Manager_Game>.instance._logicData != string.Empty)
						{
							// _logicData holds one record per slot, separated by '%'. Each record
							// is a slot name, a keyword child name and the shown text joined by
							// '-', and records are applied to slots in order.
							string[] _keidata = MonoSingleton<Manager_Game>.instance._logicData.Split('%');

							for(int i = 0; i < _temp_Parent_slot.transform.childCount && i < _keidata.Length; i++)
							{
								string[] _keisplited = _keidata[i].Split('-');
								// Records with fewer than three parts are skipped, leaving that
								// slot as the prefab built it; any '-' inside the text cuts the
								// text short.
								if(_keisplited.Length < 3) continue;

								_temp_Parent_slot.transform.GetChild(i).name = _keisplited[0];
								_temp_Parent_slot.transform.GetChild(i).GetChild(0).name = _keisplited[1];
								_temp_Parent_slot.transform.GetChild(i).GetChild(0).gameObject.GetComponent<TextMesh>().text = _keisplited[2];

								if(_keisplited[2] == string.Empty){
									_temp_Parent_slot.transform.GetChild(i).gameObject.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(100, 40);
								}else{

									// The estimated width is 25 per character, minus 12.5 per
									// space, plus 10. For example, "ab cd" has 5 characters and 1
									// space, giving 125 - 12.5 + 10 = 122.5 by 40.
									int _cou = _keisplited[2].Split(' ').Length - 1;

									_temp_Parent_slot.transform.GetChild(i).gameObject.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(25*_keisplited[2].Length-12.5f*_cou+10, 40);
								}

							}
						}
				}else
					CallComplete();


					break;
				default:
					break;
			}
		}else{	ShowLog(EnumLogKind.ERROR, "Action not contain checkString"); 	}

	}

	/// <summary>
	/// This menu path builds the board outside a story action and never calls CallComplete itself;
	/// isShowMenuLogic stays true until InvokeDestroy clears it.
	/// </summary>
	public void CreateLogic(){
		MonoSingleton<Manager_UI>.instance.Change_Menu_State(false);

		BGM_START _bgm_start = MonoSingleton<Manager_Story>.instance.manager_bgm._bgm_start;
		MonoSingleton<Manager_Game>.instance.isShowMenuLogic = true;
		_bgm_start.CreateBGM_SaveOld("bgm00008", "128");

		GameObject _tempbg = CreatePrefab("/Background_now", parent_manager._Parent_sprite_back.transform);
		// The background's first child becomes a press-only button with no sprite swaps or scale
		// feedback; its handler returns the board to free-cursor mode.
		Make_Button_sprite(_tempbg.transform.GetChild(0).gameObject);

		MonoSingleton<Manager_Story>.instance.manager_logic._isLogic_End = true;
		MonoSingleton<Manager_Story>.instance.manager_logic.Change_Mode(Enum_Logic_Mode.FREE_CURSOR);
		parent_manager._Parent_Button.transform.GetChild(0).gameObject.SetActive(true);

		CreateLogic(MonoSingleton<Manager_Game>.instance._story_kind);

		base.transform.localPosition = new Vector3(0f,0f,-15000f);

		base.transform.Find("Parent_Logic").Find("Canvas").gameObject.GetComponent<GraphicRaycaster>().enabled = true;
		parent_manager._Parent_Button.transform.GetChild(0).GetComponent<LOGIC_Button_Controll>().Show_Button(1);
		GameObject _temp_Parent_slot = MonoSingleton<Manager_Story>.instance.manager_logic._Content.transform.GetChild(0).Find("Parent_Slot").gameObject;

		if(MonoSingleton<Manager_Game>.instance._logicData != string.Empty)
		{
			string[] _keidata = MonoSingleton<Manager_Game>.instance._logicData.Split('%');

			for(int i = 0; i < _temp_Parent_slot.transform.childCount && i < _keidata.Length; i++)
			{
				string[] _keisplited = _keidata[i].Split('-');
				if(_keisplited.Length > 2){
					_temp_Parent_slot.transform.GetChild(i).name = _keisplited[0];
					_temp_Parent_slot.transform.GetChild(i).GetChild(0).name = _keisplited[1];

					if(_keisplited[2] == string.Empty){
						_temp_Parent_slot.transform.GetChild(i).gameObject.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(100, 40);
					}else{
						// The text is set before its MeshRenderer bounds are read, so the box fits
						// the rendered width plus 12.5. An empty text keeps the prefab's text and
						// gets a 100 by 40 box.
						_temp_Parent_slot.transform.GetChild(i).GetChild(0).gameObject.GetComponent<TextMesh>().text = _keisplited[2];

						float _size = _temp_Parent_slot.transform.GetChild(i).GetChild(0).gameObject.GetComponent<MeshRenderer>().bounds.size.x;
						_temp_Parent_slot.transform.GetChild(i).gameObject.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(_size + 12.5f, 40f);
					}
				}else
				{
					// Unlike OnPlay, short records reset the slot to 100 by 40 rather than
					// skipping it.
					_temp_Parent_slot.transform.GetChild(i).gameObject.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(100, 40);
				}

			}
		}

//-------------------

	}
	
	/// <summary>
	/// Reuses an existing tk2dButton or adds one; the handler is attached with +=, so each call
	/// adds another subscription.
	/// </summary>
	private void Make_Button_sprite(GameObject temp_go){
		tk2dButton _tempbutton = null;
		
		if(temp_go.GetComponent<tk2dButton>())
			_tempbutton = temp_go.GetComponent<tk2dButton>();
		else
			_tempbutton = temp_go.AddComponent<tk2dButton>();
		
		_tempbutton.buttonDownSprite = string.Empty;
		_tempbutton.buttonUpSprite = string.Empty;
		_tempbutton.buttonPressedSprite = string.Empty;
		
		_tempbutton.targetScale = 1;
		_tempbutton.scaleTime = 0;
		
		_tempbutton.pressedWaitTime = 0;
		_tempbutton.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(this.Temp_button_ButtonPressedEvent);
	}

	public void DestroyLogic(){
			Invoke("InvokeDestroy", 0.17f);
	}

	private void InvokeDestroy(){
		// The board, background and title are found by clone name. Each must exist, because Find
		// returning null makes the gameObject access throw.
		Destroy(parent_manager._Content.transform.GetChild(0).gameObject);
		Destroy(parent_manager._Parent_sprite_back.transform.Find("Background_now(Clone)").gameObject);
		Destroy(parent_manager._Parent_sprite_back.transform.Find("Title_Kind_00(Clone)").gameObject);
		parent_manager._Parent_Button.transform.GetChild(0).GetComponent<LOGIC_Button_Controll>().Show_Button(-1);

		parent_manager._Logic_raycaster.enabled = false;
		base.transform.localPosition = new Vector3(0f,0f,0f);

		MonoSingleton<Manager_Game>.instance.isShowMenuLogic = false;

		// Completion is sent only when the current story action is LOGIC_INFER; the music is
		// restored either way.
		if(MonoSingleton<Manager_Story>.instance._current_ActionElement.category == EnumCategory.LOGIC_INFER)
			CallComplete();

		BGM_START _bgm_start = MonoSingleton<Manager_Story>.instance.manager_bgm._bgm_start;
		_bgm_start.DestroyBGM_PlayOld("bgm00008");

	}

	public void Show_Logic(){
		CreatePrefab("/Background_now", parent_manager._Parent_sprite_back.transform);

		parent_manager._Parent_Button.transform.GetChild(0).gameObject.SetActive(true);

		CreateLogic(MonoSingleton<Manager_Game>.instance._story_kind);

		CallComplete();
	}

	public void Hide_Logic(){
		Destroy(parent_manager._Content.transform.GetChild(0).gameObject);
		// Removes the first child under the back sprite parent, then restores the saved music and
		// completes.
		Destroy(parent_manager._Parent_sprite_back.transform.GetChild(0).gameObject);

		BGM_START _bgm_start = MonoSingleton<Manager_Story>.instance.manager_bgm._bgm_start;
		_bgm_start.DestroyBGM_PlayOld("bgm00008");

		CallComplete();
	}

	private void Temp_button_ButtonPressedEvent(tk2dButton source){

		Manager_Story manager_story = MonoSingleton<Manager_Story>.instance;

		if (!manager_story.manager_logic._isUseingTween) {
			manager_story.manager_logic.Change_Mode (Enum_Logic_Mode.FREE_CURSOR);
			manager_story.manager_logic._lbc.Show_Button(1);
		}
	}

	private GameObject CreatePrefab(string path, Transform parent)
	{
		string lang = MonoSingleton<Manager_CommonData>.instance.Get_Language();
		// The load path is 01_Prefabs/06_LOGIC/ followed by the language and then the path, so
		// callers pass a path starting with '/'.
		GameObject _temp_sprite = Resources.Load("01_Prefabs/06_LOGIC/" + lang + path, typeof(GameObject)) as GameObject;

		_temp_sprite = GameObject.Instantiate(_temp_sprite, parent);

		Debug.Log(_temp_sprite.name);
		return _temp_sprite;
	}

	private GameObject CreateLogic(string kind)
	{
		GameObject _temp_content = parent_manager._Content;
		// kind is parsed as an integer to get the content size and also names the prefab. The
		// board sits at (-width/3, height/3), so a 900 by 600 size gives (-300, 200).
		Vector2 size = parent_manager.Get_ContentSize(int.Parse(kind));
		_temp_content.GetComponent<RectTransform>().sizeDelta = size;
		GameObject _temp_logic = this.CreatePrefab("/" + kind, _temp_content.transform);
		Debug.Log(kind);
		_temp_logic.transform.localPosition = new Vector3(size.x/-3f ,size.y/3f, 0);
		return _temp_logic;
	}
//------------------------------

	public void CallComplete()
	{
		parent_manager.OnComplete(TAG);
	}
	
	public void ShowLog(EnumLogKind kind, string text)
	{
	}

	public bool IsContain(Actions _actions, string[] _string){
		return true;
	}
}
