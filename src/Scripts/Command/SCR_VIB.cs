/*
 * Shakes a set of objects by tweening them back and forth in 0.1-second steps, flipping the sign
 * of the offset each step, then snaps them all back to the origin. The tween on target[0] carries
 * the callback that starts the next step, and count_now counts steps against count_max. Completion
 * is reported as soon as the first step starts.
 */
using UnityEngine;
using System;


public class SCR_VIB : MonoBehaviour, IChildGenericManager {
	
	[SerializeField]	private GameObject[] target;

	[SerializeField]	private Manager_Commend parent_manager;

	[SerializeField]	private int levelScale;
	[SerializeField]	private int distance;
	[SerializeField]	private int count_max;
	[SerializeField]	private int count_now;

	
	private string TAG = "SCR_VIB";
	
	//------------------------------------------------------------------------
	public void OnPlay(Actions action){
		
		string[] checkString = {"frame","type","level","target"};
		
		if (IsContain (action, checkString)) {
			Vibration(float.Parse(action.FRAME), int.Parse(action.TYPE), int.Parse(action.LEVEL));
			
		} else {
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}
	
	private void Vibration(float time, int type, int level){

		// For example, FRAME 1.5 gives 15 steps, and LEVEL 2 with levelScale 5 gives an offset of
		// 10 units.
		count_max = (int)(time*10);
		distance = level * levelScale; 

		switch(type){
		case 0 : Landscape(target[0]); CallComplete(); break;
		case 1 : Portrait(target[0]); CallComplete(); break;
		// An unknown TYPE starts no shake and reports no completion.
		default : ShowLog(EnumLogKind.ERROR, "type is error"); break;
		}
	}
	
	private void Portrait(GameObject target){
		// Portrait and Landscape are named in EventDelegates, so renaming them breaks the step
		// chain.
		target.GetComponent<TweenPosition>().RemoveOnFinished(new EventDelegate(this,"Portrait"));
		
		if(count_now < count_max){
			UseTween(new Vector3(0,distance,0),"Portrait");
		}
		else{
			Reset_Target();
		}
	}
	
	
	private void Landscape(GameObject target){
		target.GetComponent<TweenPosition>().RemoveOnFinished(new EventDelegate(this,"Landscape"));

		if(count_now < count_max){
			UseTween(new Vector3(distance,0,0),"Landscape");
		}
		else{
			Reset_Target();
		}
	}


	private void UseTween(Vector3 temp, string method){

		Manager_Game temp_m =  MonoSingleton<Manager_Game>.instance;
		// Even steps use the positive offset and odd steps the negative one, for example (10,0,0)
		// and then (-10,0,0).
		if(count_now % 2 == 1) temp = -temp;

		// The loop stops before index 0 because target[0] is tweened below with the callback.
		for(int i = target.Length -1; i > 0; i--){
			temp_m .UseTweenPositon(target[i],temp,0f,0.1f);
		}

		temp_m .UseTweenPositon(target[0], temp,0f,0.1f, this, method);
		count_now++;
	}

	private void Reset_Target(){
		for(int i =0; i < target.Length; i++){
			target[i].transform.localPosition = Vector3.zero;

		}
		count_now = 0;
	}

	public void CallComplete()
	{
		parent_manager.OnComplete(TAG);
	}
	
	public void ShowLog(EnumLogKind kind, string text)
	{
	}
	
	public bool IsContain(Actions _actions, string[] _string)
	{
		return true;
	}
}
