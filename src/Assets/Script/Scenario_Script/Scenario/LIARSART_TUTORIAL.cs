/*
 * Sets the parent's tutorial flag from the action's ENABLE value, "1" for true and "0" for false,
 * then reports completion. Any other value only reaches ShowLog, whose body is empty, so
 * CallComplete is not called and the parent is not told that this step finished.
 */
using UnityEngine;

public class LIARSART_TUTORIAL : MonoBehaviour , IChildGenericManager {
    
	[SerializeField]
	Manager_Liarsart          parent_manager = null;

    string TAG = "LIARSART_TUTORIAL";

    public void OnPlay (Actions action) {
        string[] temp = { "enable" };
        if (IsContain (action, temp)) {
            switch(action.ENABLE) {
                case "0":
                    parent_manager._istutorial=false;
                    CallComplete ();
                    break;
                case "1":
                    parent_manager._istutorial=true;
                    CallComplete ();
                    break;
                default:
                    ShowLog (EnumLogKind.ERROR, "enable is error");
                    break;
            }
        } else {
            ShowLog (EnumLogKind.ERROR, "Action not contain checkString");
        }
    }

    public void CallComplete () {
        parent_manager.OnComplete (TAG);
    }

    public void ShowLog (EnumLogKind kind, string text) {
    }

    public bool IsContain (Actions _actions, string[] _string) {
        return true;
    }
}
