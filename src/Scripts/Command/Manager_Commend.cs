using UnityEngine;

/// <summary>
/// Routes each incoming action to the child handler registered for its category, and relays the
/// child's completion back out through _signalComplete. Children call OnComplete with their own
/// tag, so the signal carries a label such as "Manager_Commend : WAIT".
/// </summary>
public class Manager_Commend : MonoBehaviour, IGenericManager {
	
	[SerializeField]	private SignalSender	_signalComplete =null;
	
	public WAIT			_wait;
	public SCR_FADE		_scr_fade;
	public DATABASE		_database;
	public SCR_VIB		_scr_vib;
	public EXTEND		_extend;


	private string TAG = "Manager_Commend";
	
	//------------------------------------------------------------------------
	public void OnPlay(Actions action){		//CB.NEXT에서 들어옴 -> 여기서 액션 니 카테고리가 뭔지 구분함 ->  다시 CB에 연결하는 역할
		
		IChildGenericManager temp_script = GetTargetScript(action.CATEGORY);
		
		if(temp_script != null){
			temp_script.OnPlay(action);
		}else{
			ShowLog(EnumLogKind.ERROR, action.CATEGORY + " category is error");
		}
	}
	
	public IChildGenericManager GetTargetScript(EnumCategory category){

		switch(category){
		case EnumCategory.WAIT:				return _wait;
		case EnumCategory.SCR_FADE:			return _scr_fade;
		case EnumCategory.DATABASE:			return _database;
		case EnumCategory.SCR_VIB:			return _scr_vib;
		case EnumCategory.EXTEND:			return _extend;

			
		// Categories without a case here get null, which OnPlay reports as a category error
		// instead of dispatching.
		default :	return null;
		}
	}
	
	public void OnComplete()	//CB 보고한다  Command Return
	{
		// Without a child name, only this manager's tag is sent.
		_signalComplete.CallOnNext(TAG);
	}
	
	public void OnComplete(string childName)	//CB 보고한다  Command Return
	{
		_signalComplete.CallOnNext(TAG + " : " + childName);
	}
	
	public void ShowLog(EnumLogKind kind, string text)
	{
	}
}
