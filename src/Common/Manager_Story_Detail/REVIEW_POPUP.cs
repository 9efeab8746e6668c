/*
 * Shows a yes/no review prompt. Depending on the category of the running action, it then either
 * returns to the lobby scene or lets the script continue. Choosing Yes also records PopupYes in
 * PlayerPrefs and opens the store page, so ShowPopup skips the prompt on later calls.
 */
using UnityEngine;

public class REVIEW_POPUP : MonoBehaviour,IChildGenericManager{

	[SerializeField]
	private 	Manager_Else		parent_manager			;
	[SerializeField]
	private		GameObject		YesNo_parent			;//상위부모
	[SerializeField]
	private 	TextMesh			Text1					;
	[SerializeField]
	private 	TextMesh			Yes						;
	[SerializeField]
	private 	TextMesh			No						;

	private		string		TAG					=	"REVIEW_POPUP"		;

	#region Unity_Function
	/// <summary>
	/// Wires every child of the Line object under YesNo_parent to the same press handler.
	/// </summary>
	void Awake () {
		GameObject temp_line = YesNo_parent.transform.Find ("Line").gameObject;
		for(int i = 0 ; i < temp_line.transform.childCount ; i++)
		{
			Make_Button (temp_line.transform.GetChild (i).gameObject);
		}
	}
	#endregion

	#region Custom_Function
	private void Make_Button(GameObject temp_go)
	{
		tk2dButton temp_button		;

		temp_button = temp_go.GetComponent<tk2dButton> ();

		// A target scale of 1 with zero scale and wait times makes each press act at once, with no
		// scale effect.
		temp_button.targetScale = 1f;
		temp_button.scaleTime = 0f;
		temp_button.pressedWaitTime = 0f;

		temp_button.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(Temp_button_ButtonPressedEvent) ;
	}

	private void Temp_button_ButtonPressedEvent (tk2dButton source)
	{
		switch(MonoSingleton<Manager_Story>.instance._current_ActionElement.category)
		{
			case EnumCategory.NOVELCLEAR :
				// Buttons are matched by GameObject name, so they must be named Yes and No. From a
				// NOVELCLEAR action both answers leave for the lobby; Yes also opens the store
				// page.
				switch (source.name) {
					case "No" : 
						MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
						YesNo_parent.SetActive (false);
						MonoSingleton<Manager_LoadScene>.instance.ChangeScene ("01_Lobby");
						break;
					case "Yes" : 
						MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
						YesNo_parent.SetActive (false);
						MonoSingleton<Manager_LoadScene>.instance.ChangeScene ("01_Lobby");
						OpenWebPage ();
						break;
				}
			break;
			// From a MOVIEPLAY action both answers hand control back to the script. Any other
			// category ignores the press and leaves the prompt open.
			case EnumCategory.MOVIEPLAY:
				switch (source.name) {
					case "No" : 
						MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
						YesNo_parent.SetActive (false);
						CallComplete ();
						break;
					case "Yes" : 
						MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00004");
						YesNo_parent.SetActive (false);
						CallComplete ();
						OpenWebPage ();
					break;
				}
				break;
		}
	}

	private void OpenWebPage()
	{
		string url;
		url = "https://play.google.com/store/apps/details?id=com.example.blindEng";


		// Stored before the page opens, so later ShowPopup calls skip the prompt.
		PlayerPrefs.SetString ("PopupYes","true");
		Debug.Log (UnityEngine.Application.identifier);
		if (url != string.Empty)
		{
			Application.OpenURL (url);
		}
	}

	#endregion


	#region PublicFunction
	public void OnPlay(Actions action)
	{
		// While _isLoadGame is set, the prompt is skipped and the action completes at once.
		if (MonoSingleton<Manager_LoadScene>.instance._isLoadGame) {
			CallComplete ();
		} else {
			ShowPopup();
		}
	}

	public void ShowPopup()
	{
		string popup_yes = PlayerPrefs.GetString ("PopupYes");
		// A missing key does not equal "true", so the prompt keeps showing until Yes has been
		// chosen once. After that, a MOVIEPLAY action continues the script and any other category
		// goes straight to the lobby.
		if(popup_yes != "true")
		{
			MonoSingleton<Manager_Game>.instance.Change_Game_Type(Enum_Game_Type.NONE);
			YesNo_parent.SetActive(true);
		}
		else
		{
			if (MonoSingleton<Manager_Story>.instance._current_ActionElement.category == EnumCategory.MOVIEPLAY) {
				CallComplete ();
			} else {
				MonoSingleton<Manager_LoadScene>.instance.ChangeScene ("01_Lobby");
			}
		}
	}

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
