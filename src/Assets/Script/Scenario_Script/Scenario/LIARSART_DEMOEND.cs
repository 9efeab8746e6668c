/*
 * Holds the count that LIARSART_ANIM turns into the correct arrow angle, -22.5 degrees per step.
 * OnPlay starts the arrow animation, and CallComplete, reached when the arrow phase finishes,
 * reports this tag to the parent manager.
 */
using UnityEngine;

public class LIARSART_DEMOEND : MonoBehaviour, IChildGenericManager {

    [SerializeField]
    Manager_Liarsart          parent_manager = null;

    [SerializeField]
    private int count;
    public int _count {
        get { return count; }
        set { count = value; }
    }

    string TAG = "LIARSART_DEMOEND";

    public void OnPlay (Actions action) {
        parent_manager._liarsart_anim.Start_Arrow_Anim ();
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
