/*
 * Moves the object in an animation slot to the action's X, Y and Z. When FRAME is 0 the move
 * happens at once; otherwise it runs as a TweenPosition driven by Manager_Game.UseTweenPositon.
 * The slot lookup goes through Manager_Animation. Completion is reported as soon as the position
 * is set or the tween is started.
 */
using UnityEngine;

public class ANIMATION_MOVE : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Animation parent_manager;
	private string TAG = "ANIMATION_MOVE";
	public void OnPlay(Actions action)
	{
		string[] checksStrings = new string[]{
			EnumContent.SLOT.ToString().ToLower()
			, EnumContent.FRAME.ToString().ToLower()
			, EnumContent.X.ToString().ToLower()
			, EnumContent.Y.ToString().ToLower()
			, EnumContent.Z.ToString().ToLower()
		};

        if (IsContain(action,checksStrings))
		{
			int slotNum = int.Parse(action.SLOT);
			GameObject temp_go = parent_manager.get_slot(slotNum);
			if (temp_go == null) { CallComplete(); return; }

			// Y is negated, so an action with Y of 100 places the object at a local y of -100.
			Vector3 ChangePosition = new Vector3(float.Parse(action.X),
											   -float.Parse(action.Y),
											   float.Parse(action.Z));
			
			float play_frame = float.Parse(action.FRAME);

	
			if(play_frame == 0)
			{
				temp_go.transform.localPosition = ChangePosition;
			}
			else
			{
				// Makes sure a TweenPosition exists on the target before Manager_Game is asked to
				// tween it.
				if(!temp_go.GetComponent<TweenPosition>())
				{
					temp_go.AddComponent<TweenPosition>();
				}

				Manager_Game.instance.UseTweenPositon(temp_go,
                                   					ChangePosition,
							                        0f,
                                  			        play_frame,
                                  			        this,
								  			        "End_TweenPosition");
			}

			CallComplete();
		}
		else
		{
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	/// <summary>
	/// Removes the delegate built from this component and the method name End_TweenPosition from
	/// the target's TweenPosition finished list.
	/// </summary>
	public void End_TweenPosition(GameObject target)
	{
		target.GetComponent<TweenPosition>().RemoveOnFinished(new EventDelegate(this, "End_TweenPosition"));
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
