/*
 * Spawns a copy of default_next under parent at local z 205, plays a sound effect and reports
 * completion at once. The copy is kept so that Destroy_Next, called from LIARSART_START's OnPlay,
 * can remove it before a new round's choices are filled.
 */
using UnityEngine;

public class LIARSART_NEXT : MonoBehaviour , IChildGenericManager {

    [SerializeField]
    Manager_Liarsart parent_manager = null;
    [SerializeField]
    GameObject default_next;
    GameObject Liarsart_Next;

    public GameObject _Liarsart_Next { 
        get{return Liarsart_Next;} 
        set{Liarsart_Next=value;} 
    }

    [SerializeField]
    Transform parent;

    string TAG = "LIARSART_NEXT";

    public void OnPlay (Actions action) {
        Liarsart_Next=Instantiate(default_next,parent);
        Liarsart_Next.transform.localPosition=new Vector3(0f,0f,205f);
        MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE("se00027");


        CallComplete();
    }


    public void Destroy_Next()
    {
        if(_Liarsart_Next!=null)
            Destroy(_Liarsart_Next.gameObject);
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
