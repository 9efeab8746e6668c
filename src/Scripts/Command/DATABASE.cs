/*
 * Shows a one-time slide-in notice for each database entry number. If the system flag for
 * action.NO is still "false", a prefab labelled with the entry's name is tweened in, held for
 * time_delay and tweened out, and the flag is then set to "true". Completion is reported at once,
 * not after the tweens. Notices stack in queue_go, and when the newest one finishes closing, all
 * of them are destroyed together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DATABASE : MonoBehaviour,IChildGenericManager {

	[SerializeField]	private Manager_Commend parent_manager;

	[SerializeField]	private float		time_open;
	[SerializeField]	private float		time_delay;
	[SerializeField]	private float		time_close;
	
	[SerializeField]	private Queue<GameObject> queue_go= new Queue<GameObject>();
	[SerializeField]	private GameObject[] queue_arr;

	[SerializeField]	private GameObject parent;

	private string TAG = "DATABASE";
	
//------------------------------------------------------------------------
	public void OnPlay(Actions action){

		string[] checkString = {"no"};
		if (IsContain (action, checkString)) {
			Manager_Flag flag_m = MonoSingleton<Manager_Flag>.instance;
			Manager_DataBase data_m = MonoSingleton<Manager_DataBase>.instance;

			if(flag_m.GetDictionaryValue(flag_m._Dictionary_Flag_System , action.NO) == "false"){

				string text					= data_m.get_FOAF_Name(action.NO);
				GameObject obj				= CreateFOAF (text);

				Vector3 localPosition		= obj.transform.localPosition;

				// FRAME is parsed only when the action's text form contains "frame". Otherwise the
				// open tween gets 0 in the slot where open_end passes time_delay.
				float frame = 0;
				if(action.ToString().Contains("frame")){
					frame = float.Parse(action.FRAME);
				}

				MonoSingleton<Manager_Game>.instance.UseTweenPositon(obj, new Vector3(0,localPosition.y,localPosition.z),frame,time_open,this,"open_end");

				flag_m.AddDictionary(flag_m._Dictionary_Flag_System, action.NO , "true");
			}
			CallComplete();
			
		} else {
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	public void open_end(GameObject target){

		target.GetComponent<TweenPosition>().RemoveOnFinished(new EventDelegate(this,"open_end"));

		Vector3 localPosition = target.transform.localPosition;	
		MonoSingleton<Manager_Game>.instance.UseTweenPositon(target, new Vector3(382,localPosition.y,localPosition.z),time_delay,time_close,this,"close_end");

	}

	public void close_end(GameObject target){

		// This matches the newest notice: with three queued, Count gives "3", which is found in
		// the name "03" of the third one.
		if(target.name.Contains (queue_go.Count.ToString()) ){

			Destroy_FOAF();
		
		}
	}

	private void Destroy_FOAF(){

		// queue_arr is rebuilt from queue_go after every enqueue, so this loop empties the queue,
		// and queue_arr is left empty.
		for(int i=0; i < queue_arr.Length; i++){

			queue_go.Dequeue();
			Destroy(queue_arr[i].gameObject);
		}

		queue_arr = queue_go.ToArray();
	}

	private GameObject CreateFOAF(string text){
		
		GameObject go = null;
		string path = "01_Prefabs/99_DEFAULT/" + MonoSingleton<Manager_CommonData> .instance.Get_Language() + "/01_FOAF/Default_FOAF";
		go =  Resources.Load (path, typeof(GameObject)) as GameObject; 
		
		int count = queue_go.Count + 1;
		// Each new notice sits one row lower and slightly further along z. The second gets y = -46
		// and z = 104, and starts at x = 382 until open slides it to 0.
		GameObject copy_go = Instantiate(go, new Vector3(382,(count-1)*-46,count*2+100),Quaternion.Euler(Vector3.zero))as GameObject;

		MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00010");

		queue_go.Enqueue (copy_go);
		queue_arr = queue_go.ToArray ();
		copy_go.name = count.ToString("D2");

		if(text.Length > 17){
			text = text.Remove(17)+"…";
		}

		copy_go.transform.Find("Sprite").Find("Text").gameObject.GetComponent<TextMesh>().text = text;

		return copy_go;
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
