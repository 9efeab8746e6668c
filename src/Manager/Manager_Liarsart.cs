/*
 * Dispatches LIARSART story actions to child handlers by category and runs a timed choice among
 * buttons. AddButtonEvent must subscribe the buttons first. Start_Timer then schedules Click_0
 * after 4 s; a press cancels it, records the chosen ld entry's flag, applies its courage change
 * and starts the matching end animation. If no button is pressed, Click_0 applies ld[0] instead.
 * Completion goes out on _signalComplete, tagged with this manager's name and optionally followed
 * by the child's name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Manager_Liarsart : MonoBehaviour, IGenericManager
{
	[SerializeField]
	private SignalSender		_signalComplete;
	
	/// <summary>
	/// _liarsart_anim receives no actions through GetTargetScript; the choice code calls it
	/// directly.
	/// </summary>
	public LIARSART_DEMOEND      _liarsart_demoend;			
	public LIARSART_END         _liarsart_end;
	public LIARSART_NEXT        _liarsart_next;
	public LIARSART_START       _liarsart_start;
	public LIARSART_TUTORIAL	_liarsart_tutorial;
	public LIARSART_ANIM        _liarsart_anim;

	[SerializeField]
	private bool isStart;
	public bool _isStart {
		get { return this.isStart; } 
		set { isStart = value; }
	}
	[SerializeField]
	private bool istutorial;
	public bool _istutorial {
		get { return this.istutorial; }
		set { istutorial = value; }
	}
	[SerializeField]
	private bool isfirst;
	public bool _isfirst {
		get { return this.isfirst; }
		set { isfirst = value; }
	}

	public GameObject Parent_Sprite;
	public GameObject Parent_Button;
	private string TAG = "Manager_Liarsart";

	/// <summary>
	/// Entry 0 is the timeout choice, and entries 1 to 3 belong to Choice1 to Choice3. The button
	/// loops visit ld.Count-1 children, so four entries cover three buttons.
	/// </summary>
	public List<Liarsart_Data> ld = new List<Liarsart_Data>();
	

	public void OnPlay( Actions action )
	{
		IChildGenericManager child = GetTargetScript(action.CATEGORY);
		if (child != null)
		{
			child.OnPlay(action);
			return;
		}

		ShowLog(EnumLogKind.ERROR, " category is error");
	}

	public IChildGenericManager GetTargetScript( EnumCategory category )
	{
		switch (category)
		{
			case EnumCategory.LIARSART_DEMOEND: return _liarsart_demoend;
			case EnumCategory.LIARSART_END: return _liarsart_end;
			case EnumCategory.LIARSART_NEXT: return _liarsart_next;
			case EnumCategory.LIARSART_START: return _liarsart_start;
			case EnumCategory.LIARSART_TUTORIAL: return _liarsart_tutorial;

		}
		return null;
	}

	public void AddButtonEvent()
	{
		for (int i = 0; i < this.Parent_Button.transform.childCount; i++)
		{
			tk2dButton _temp_button;
			GameObject _temp_go = this.Parent_Button.transform.GetChild(i).gameObject;
			_temp_button = _temp_go.GetComponent<tk2dButton>();

			_temp_button.ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(this.Temp_button_ButtonPressedEvent);
			_temp_button.ButtonDownEvent+= new tk2dButton.ButtonHandlerDelegate(this.Temp_button_ButtonDownEvent);
			_temp_button.ButtonUpEvent+= new tk2dButton.ButtonHandlerDelegate(this.Temp_button_ButtonUpEvent);
		}
	}

	private void Temp_button_ButtonUpEvent(tk2dButton source){
	}

	private void Temp_button_ButtonDownEvent(tk2dButton source){
	}

	private void Temp_button_ButtonPressedEvent(tk2dButton source){
		int index = -1;
		switch (source.name)
		{
			case "Choice1": index = 1; break;
			case "Choice2": index = 2; break;
			case "Choice3": index = 3; break;
		}
		// Cancelling stops the 4 s timeout from also applying ld[0] after a real press.
		base.CancelInvoke("Click_0");
		this.Click(index);
		OffColider();
	}

	private void Click(int index){
		Manager_Flag manager_flag = MonoSingleton<Manager_Flag>.instance;
		// In tutorial mode no flag is stored and Click_Button returns at once, so only the
		// animation runs.
		if(!_istutorial)
			manager_flag.AddDictionary(manager_flag._Dictionary_Flag_System, ld[index]._return_flag, "true");//Dictionary Manage for Scenario Flag system.
		
		this.Click_Button(ld[index]);

		// A _courage_get of "-1" picks end animation 2 and anything else picks 1; the timeout uses
		// 0.
		if(ld[index]._courage_get == "-1")
			_liarsart_anim.Choice_End(2);
		else
			_liarsart_anim.Choice_End(1);
	}

	private void OffColider(){
		for(int i = 0; i < ld.Count-1; i++){
			GameObject _temp_go = this.Parent_Button.transform.GetChild(i).gameObject;
			_temp_go.GetComponent<BoxCollider>().enabled = false;
		}
	}
		
	private void Click_0(){
		this.Click_Button(ld[0]);
		_liarsart_anim.Choice_End(0);
	}

	public void Start_Timer(){
		base.Invoke("Click_0", 4f);
	}

	private void Click_Button(Liarsart_Data ld)
	{
		if (this._istutorial) {
			return;
		}

		MonoSingleton<Manager_Story>.instance.manager_if._ifrv.choiceNum = int.Parse(ld._index);

		// A sum landing exactly on -5 or 5 is pulled back to -4 or 4. For example, a count of 3
		// with a need of 2 reaches 5 and becomes 4, while a need of 3 gives 6, which stays
		// unchanged.
		if (this._liarsart_demoend._count + int.Parse(ld._courage_need) == -5)
			this._liarsart_demoend._count = -4;
		else if (this._liarsart_demoend._count + int.Parse(ld._courage_need) == 5)
			this._liarsart_demoend._count = 4;
		else
			this._liarsart_demoend._count = this._liarsart_demoend._count + int.Parse(ld._courage_need);

		// The count is copied to param_point slot 13 after every non-tutorial choice.
		MonoSingleton<Manager_Story>.instance.manager_if._param.param_point[13] = this._liarsart_demoend._count;

	}

	public void Choice_Setting_End(string no)
	{
		// The first call starts the opening animation and resets the count to 0; later calls hide
		// the arrow and play the second animation.
		if(isfirst){
			_liarsart_anim.Start_LA_ANIM();
			isfirst = false;
			_liarsart_demoend._count = 0;
		}else{
			_liarsart_anim.Hide_Arrow();
			_liarsart_anim.Start_LA_ANIM_Second();
		}
	}

	public void Choice_View(bool isShow, float time)
	{
		float alpha = 0;
		Manager_Game manager_game = MonoSingleton<Manager_Game>.instance;

		if (isShow)
			alpha = 1;
		else
			alpha = 0;

		// For each shown button, the collider follows isShow and the text always tweens. The mark
		// tweens only if it is active, and a third child, the gauge, is toggled and
		// colour-tweened.
		for(int i = 0; i < ld.Count-1; i++){
			GameObject _temp_go = this.Parent_Button.transform.GetChild(i).gameObject;
			GameObject _temp_text = _temp_go.transform.Find("text").gameObject;

			_temp_go.GetComponent<BoxCollider>().enabled = isShow;
			manager_game.UseTweenAlpha_TextMesh(_temp_text, alpha, 0, time);

			GameObject _temp_mark = _temp_go.transform.Find("mark").gameObject;
			if (_temp_mark.activeSelf)
				manager_game.UseTweenAlpha_Tk2d(_temp_mark, alpha, 0, time);

			if(_temp_go.transform.childCount > 2){
				GameObject _temp_gauge = _temp_go.transform.GetChild(2).gameObject;
				_temp_gauge.SetActive(isShow);
				_temp_gauge.GetComponent<Anim_Manager>().UseTweenColor(new Color(1f, 1f, 1f, alpha), time);

				// With zero courage points, a button carrying a gauge stays unclickable even when
				// shown.
				if(manager_game._courage_point == 0)
					_temp_go.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	public void Choice_Reset()
	{
		// Clears the text, hides the mark and destroys any third child, the same child Choice_View
		// treats as the gauge.
		for(int i = 0; i < ld.Count-1; i++){
			GameObject _temp_go = this.Parent_Button.transform.GetChild(i).gameObject;
			_temp_go.transform.Find("text").gameObject.GetComponent<TextMesh>().text = string.Empty;
			_temp_go.transform.Find("mark").gameObject.SetActive(false);

			if(_temp_go.transform.childCount > 2){
				GameObject _temp_gauge = _temp_go.transform.GetChild(2).gameObject;
				UnityEngine.Object.Destroy(_temp_gauge);
			}
		}

	}
		
//---------------------------------------------------------

	public void OnComplete()
	{
		this._signalComplete.CallOnNext(TAG);
	}

	public void OnComplete(string childName)
	{
		// Listeners receive "Manager_Liarsart : " followed by the tag of the child that completed.
		this._signalComplete.CallOnNext(TAG + " : " + childName);
	}

	public void ShowLog(EnumLogKind kind, string text)
	{
	}

}
