/*
 * Ends the sequence in two phases. OnPlay sets the parent's _isfirst flag, clears the game type
 * and starts the closing animation. When that animation calls LA_Anim_end, it clears the start
 * flag and, half a second later, re-enables the menu and reports completion.
 */
using UnityEngine;

public class LIARSART_END : MonoBehaviour, IChildGenericManager {

    [SerializeField]
    Manager_Liarsart          parent_manager = null;

    string TAG = "LIARSART_END";

    public void OnPlay (Actions action) {
        parent_manager._isfirst = true;
        MonoSingleton<Manager_Game>.instance.Change_Game_Type(Enum_Game_Type.NONE);
        parent_manager._liarsart_anim.LA_end();
    }

    public void LA_Anim_end(){
        parent_manager._isStart=false;
        Invoke("For_Invoke",0.5f);
    }

    void For_Invoke()
    {
        MonoSingleton<Manager_UI>.instance.Change_Menu_State(true);
        CallComplete();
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
