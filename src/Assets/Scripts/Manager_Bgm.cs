/*
 * Takes BGM actions and hands each one, by its category, to the start, volume or stop child
 * handler. It holds the BGM object those handlers share as the current track, and reports their
 * completion through a SignalSender tagged with this manager's name.
 */
using UnityEngine;


public class Manager_Bgm : MonoBehaviour, IGenericManager {

    public BGM_START _bgm_start;
    public BGM_VOL _bgm_vol;
    public BGM_STOP _bgm_stop;

    [SerializeField]
    SignalSender _signalComplete;

    //BGM destroy를 위함. play old는 가차없이 지우면..
    //bgm stop의 신호와 bgm vol의 신호가 따로오겠기때문에 object를 앞에서 play했을때 가지고 있는게 필요함. 
    //역시 접근은 script에서 처리
    [SerializeField]
    GameObject _Current_bgm;

    string TAG = "Manager_Bgm";

    public GameObject _current_bgm
    {
        get { return _Current_bgm; }
        set { _Current_bgm = value; }
    }

    public void OnPlay(Actions action)
    {
        IChildGenericManager _generic_manager = GetTargetScript(action.CATEGORY);
        // A category outside the three BGM kinds has no handler, so the action is not played.
        if (_generic_manager != null)
            _generic_manager.OnPlay(action);
        else
        {
            ShowLog(EnumLogKind.ERROR, " category is error");
        }
    }

    public IChildGenericManager GetTargetScript(EnumCategory category)
    {
        switch (category)
        {
            case EnumCategory.BGM_START: return _bgm_start;
            case EnumCategory.BGM_VOL: return _bgm_vol;
            case EnumCategory.BGM_STOP: return _bgm_stop;
        }
        // Null tells OnPlay that the category is not a BGM action.
        return null;
    }

    public MonoBehaviour GetThisScript()
    {
        return this;
    }

    public void OnComplete()
    {
        _signalComplete.CallOnNext(TAG);
    }

    public void OnComplete(string childName)
    {
        // The tag names the child too, for example "Manager_Bgm : BGM_START".
        _signalComplete.CallOnNext(TAG + " : " + childName);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
        
    }
}
