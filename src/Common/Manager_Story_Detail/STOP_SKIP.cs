/*
 * Switches the game type to NONE and reports completion to parent_manager in the same call.
 */
using UnityEngine;

public class STOP_SKIP : MonoBehaviour,IChildGenericManager{

	[SerializeField]
	private 	Manager_Else	parent_manager	;//나의 부모

	private		string			TAG				=	"STOP_SKIP"	;


	#region PublicFunction
	public void OnPlay(Actions action)
	{
		// Nothing is animated here, so completion is reported immediately after the switch.
		MonoSingleton<Manager_Game>.instance.Change_Game_Type(Enum_Game_Type.NONE);
		CallComplete();
	}
	public void TweenAlpha_End(GameObject target)
	{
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
