/*
 * Recolours the object held in an animation slot. It reads the slot number, target colour and
 * frame count from the action and looks the object up in Manager_Animation. It then hands the
 * colour to that object's Anim_Manager: at once when FRAME is 0, and over FRAME otherwise.
 * Completion is reported to the parent right after the request, even if a tween is still running.
 */
using UnityEngine;

public class ANIMATION_FADE : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Animation parent_manager;

	private string TAG = "ANIMATION_FADE";
	public void OnPlay(Actions action)
	{
		string[] checksStrings = new string[]{
			EnumContent.SLOT.ToString().ToLower()
			, EnumContent.COLOR.ToString().ToLower()
			, EnumContent.FRAME.ToString().ToLower()
		};
        if (IsContain(action,checksStrings))
		{
			GameObject temp_go = parent_manager.get_slot(int.Parse(action.SLOT));
			// An empty slot is not treated as an error; nothing is recoloured, but completion is
			// still reported.
			if (temp_go == null) { CallComplete(); return; }

			float play_frame = float.Parse(action.FRAME);

			Color fade_color = Manager_Game.instance.convertToColor(action.COLOR);

			Anim_Manager anim_manager = temp_go.GetComponent<Anim_Manager>();

			if(play_frame == 0)
			{
				anim_manager.UseTweenColor(fade_color);
			}
			else
			{
				anim_manager.UseTweenColor(fade_color, play_frame);
			}
            CallComplete();
		}
		else
		{
			ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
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
