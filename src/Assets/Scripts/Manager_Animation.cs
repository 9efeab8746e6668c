using UnityEngine;


public class Manager_Animation : MonoBehaviour, IGenericManager {

    //하이라키에 여러개의 애니메이션이 동시에 재생될수 있다. 슬롯은 동시에 여러개의 애니메이션을 실행할수 있게 하기 위함이다.
    //보이는 애니메이션
    [SerializeField]
    GameObject[] _anim_slot = new GameObject[2];

    //배경을 구성하는 요소에 해당하는 애니메이션은 이미지 위주로 구성이 되어 있다. 대신 유니티 animation을 사용함.
    //1초에 frame 60 애니메이션의 fps은 디자인 파일에서 변경할수 있는데 유니티 animation은 시간을 기준으로 하기 때문에 alpha tween으로 구현
    //애니메이션 기능을 그림으로 구현이 가능 하지만 모두 이미지로 구성된 애니메이션을 작동시키면 문제가 발생했다. 여전히 메모리 문제가 발생
    public ANIMATION_START _animation_start;
    public ANIMATION_FADE _animation_fade;
    public ANIMATION_MOVE _animation_move;
    public ANIMATION_STOP _animation_stop;

    [SerializeField]
    SignalSender _signalComplete;

    string TAG = "Manager_Animation";

    //외부접근 함수
    public void set_slot(int index, GameObject temp_go) {
        _anim_slot[index] = temp_go;
    }
    /// <summary>
    /// Clears the slot reference only; the object itself is not destroyed here.
    /// </summary>
    public void set_slot(int index)
    {
        _anim_slot[index] = null;
    }
    public GameObject get_slot(int index)
    {
        return _anim_slot[index];
    }

    /// <summary>
    /// For a category outside the four handled, no child runs, and ShowLog is empty, so nothing is
    /// logged and no completion is sent.
    /// </summary>
    public void OnPlay(Actions action)
    {
        IChildGenericManager _generic_manager = GetTargetScript(action.CATEGORY);
        if (_generic_manager != null)
            _generic_manager.OnPlay(action);
        else
        {
            ShowLog(EnumLogKind.ERROR, " category is error");
        }
    }

    /// <summary>
    /// Volume is _volume_se scaled by 0.1, so a setting of 7 gives 0.7. A prefab without an
    /// AudioSource is returned unchanged.
    /// </summary>
    public GameObject CreateAnim(string no, string seqno) {
        GameObject anim = _animation_start.CreateAnim(no, seqno);
        if (anim.GetComponent<AudioSource>())
            anim.GetComponent<AudioSource>().volume = MonoSingleton<Manager_CommonData>.instance._volume_se * 0.1f;
        return anim;
    }

    public GameObject CreateAnim(string no, string seqno, string X, string Y, string Z)
    {
        GameObject anim = _animation_start.CreateAnim(no, seqno, X, Y , Z);
        if (anim.GetComponent<AudioSource>())
            anim.GetComponent<AudioSource>().volume = MonoSingleton<Manager_CommonData>.instance._volume_se * 0.1f;
        return anim;
    }

    public IChildGenericManager GetTargetScript(EnumCategory category)
    {
        switch (category)
        {
            case EnumCategory.ANIME_START: return _animation_start;
            case EnumCategory.ANIME_MOVE: return _animation_move;
            case EnumCategory.ANIME_FADE: return _animation_fade;
            case EnumCategory.ANIME_STOP:return  _animation_stop;
        }
        return null;
    }

    public void OnComplete()
    {
        // The signal carries "Manager_Animation", or "Manager_Animation : <child>" from the
        // overload below.
        _signalComplete.CallOnNext(TAG);
    }

    public void OnComplete(string childName)
    {
        _signalComplete.CallOnNext(TAG + " : " + childName);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {
        
    }

}
