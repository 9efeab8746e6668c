// Stand-in for 2D Toolkit's tk2dButton: a tap (from the host, through IPressable) fires ButtonDownEvent,
// ButtonAutoFireEvent (once, as for one held frame), ButtonUpEvent and ButtonPressedEvent with the button as
// source, when the button is enabled, its object active and its collider (if any) enabled. Sprites are not swapped.
using UnityEngine;
using UnityEngine.StandIn;

public class tk2dButton : MonoBehaviour, IPressable
{
	public string buttonDownSprite = "";
	public string buttonUpSprite = "";
	public string buttonPressedSprite = "";
	public float targetScale = 1.1f;
	public float scaleTime = 0.05f;
	public float pressedWaitTime = 0.3f;

	public delegate void ButtonHandlerDelegate(tk2dButton source);

	public event ButtonHandlerDelegate ButtonPressedEvent;
	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonUpEvent;
	public event ButtonHandlerDelegate ButtonAutoFireEvent;

	public bool Press()
	{
		if (!enabled || !gameObject.activeInHierarchy) return false;
		Collider collider = GetComponent<Collider>();
		if (collider != null && !collider.enabled) return false;
		if (ButtonDownEvent != null) ButtonDownEvent(this);
		if (ButtonAutoFireEvent != null) ButtonAutoFireEvent(this);
		if (ButtonUpEvent != null) ButtonUpEvent(this);
		if (ButtonPressedEvent != null) ButtonPressedEvent(this);
		return true;
	}
}
