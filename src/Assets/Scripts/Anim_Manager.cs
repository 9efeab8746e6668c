/*
 * Plays a layered tk2d sprite animation driven by Unity Animation events, and tweens its color.
 * Animation_Frame receives a packed frame string from an event and, for each slot, either shows a
 * named sprite, hides the slot, or nests a whole sub-sequence under it through Sequence_Create.
 * Sequence_Create builds the nested sequence through the lobby or story manager, shares the slot's
 * Anim_Color entries with it, and can seek it to a start time. Animation_End rewinds the clip when
 * looping is on, and the UseTweenColor overloads configure the shared TweenAnim_Color through
 * Set_Tween and Set_Event before playing it.
 */
using UnityEngine;
using System.Collections.Generic;

//스프라이트를 출력하는 스크립트입니다.
public class Anim_Manager : MonoBehaviour
{
    /// <summary>
    /// Legacy Animation whose states are sped up in Awake, seeked in Sequence_Create on the nested
    /// instance, and rewound in Animation_End.
    /// </summary>
    [SerializeField]
    Animation anim;
    /// <summary>
    /// Time in seconds that Animation_End writes into the clip's AnimationState.time when looping.
    /// </summary>
    [SerializeField]
    float frame_start;
    [SerializeField]
    bool isloop;
    [SerializeField]
    tk2dSprite[] sprite;
    [SerializeField]
    TweenAnim_Color tac;

    public List<Anim_Information> ai_list = new List<Anim_Information>();

    /// <summary>
    /// Setter-only properties let other scripts configure the serialized fields after the component
    /// is added.
    /// </summary>
    public Animation _anim { set { anim = value; } }
    public float _frame_start { set { frame_start = value; } }
    public bool _isloop { set { isloop = value; } }
    public tk2dSprite[] _sprite { get { return sprite; } set { sprite = value; } }
    public TweenAnim_Color _tac { set { tac = value; } }

    //Animation을 호출합니다.
    void Awake()
    {
        foreach (AnimationState state in anim)
        {
            // Dividing by the time scale cancels it out: at Time.timeScale 0.5 the speed is 2, so
            // clips keep their unscaled pace.
            state.speed = 1 / Time.timeScale;
        }
    }

    //이벤트를 통해서 animation 변경
    void Sequence_Create(GameObject parent_go, string sequenece_name, string Start_Time)
    {
        //들어온 name에서 _ 나오는 부분 전까지의 문자열만
        //max_f.a01_z0와 같은 형태면 a01만 남김
        string scene_name = gameObject.name;
        // Keeps only the text before the first underscore, so "a01_z0" becomes "a01"; a name
        // without an underscore makes IndexOf return -1 and Remove throw.
        scene_name = scene_name.Remove(scene_name.IndexOf("_"));

        //scene 이름의 정보에 따라서 로비인지, 공용인지, 스토리 인지 구분
        GameObject anim_go = null;

        // Only the scene named "01_Lobby" creates through Manager_Lobby, which also takes the
        // current language; every other scene uses the story manager's Manager_Animation.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "01_Lobby")
        {
            anim_go=MonoSingleton<Manager_Lobby>.instance.CreateAnim(scene_name, sequenece_name, MonoSingleton<Manager_CommonData>.instance.Get_Language());
        }
        else
        {
            anim_go = MonoSingleton<Manager_Story>.instance.manager_animation.CreateAnim(scene_name, sequenece_name); //갱신
        }
        // Passing false keeps the prefab's local position, rotation and scale relative to the slot
        // instead of preserving its world pose.
        anim_go.transform.SetParent(parent_go.transform, false);

        //slot별로 입력되는 sequence의 투명도에 연관된 값을 넣어줌
        List<Anim_Color> anim_color_list = parent_go.GetComponent<Anim_Color_Update>().color;
        // The nested sequence's own Anim_Manager. When Start_Time is non-empty, the clip named by
        // that component's object name up to its first "(" is seeked to Start_Time / 60 seconds,
        // so "100" gives about 1.67 s.
        Anim_Manager script = anim_go.GetComponent<Anim_Manager>();
        // Sets the nested sequence's Anim_Color straight to opaque white, with no tween.
        script.UseTweenColor(new Color(1, 1, 1, 1));
        //배열 탐색 하면서 setactive
        for (int i = 0; i < script._sprite.Length; i++)
        {
            // Every sprite of the nested sequence gets the parent slot's Anim_Color entries
            // appended to its own list. Calling this again for the same sprites appends the
            // entries again.
            List<Anim_Color> renderer = script._sprite[i].gameObject.GetComponent<Anim_Color_Update>().color;

            //여기서 문제가 생김 새로만들면 아니됨.
            for (int j = 0; j < anim_color_list.Count; j++)
            {
                renderer.Add(anim_color_list[j]);
            }
        }

        //시작 시간을 따로 받기 위해서 sequence마다 숫자가 들어있으면 test_tutorial_1_1_sequence:100
        if (Start_Time != string.Empty)
        {
            //파일이름이 (01)이렇게 있으면 (01)제거 하고 60 나눔
            script.anim[script.anim.name.Remove(script.anim.name.IndexOf("("))].time = float.Parse(Start_Time) / 60.0f;
        }
    }

    void Sequence_Destroy(GameObject parent_go)
    {
        if (parent_go.transform.childCount > 0)
        {
            // Only the first child is destroyed, which is where Sequence_Create parents a nested
            // sequence.
            Destroy(parent_go.transform.GetChild(0).gameObject);
        }
    }


    //이벤트를 통해서 호출 됌.
    //slot:no:frame:name
    public void Animation_Frame(string info)
    {
        // Entries are separated by ':' and each entry's fields by '/'. Field 0 is no, 1 is the
        // slot, 2 is the frame, 3 is the sprite name, 4 is the sequence name and 5 is the start
        // time, so every entry needs at least five fields.
        char[] separator = { ':' };
        string[] splits = info.Split(separator);
        int split_count = splits.Length;
        // The same array is reused, so the ':' split above must happen before this change to '/'.
        separator[0] = '/';
        tk2dSprite sprite_temp = null;
        MeshRenderer renderer = null;
        for (int i = 0; i < split_count; i++)
        {
            string[] fields = splits[i].Split(separator);

            sprite_temp = sprite[int.Parse(fields[1]) - 1];
            renderer = sprite_temp.gameObject.GetComponent<MeshRenderer>();

            // A slot with both a sprite name and a sequence name only logs an error and keeps its
            // previous state.
            if (fields[3] != string.Empty && fields[4] != string.Empty)
            {
                Debug.LogError("spritename & callsequence is not empty");
            }
            else if (fields[3] == string.Empty && fields[4] == string.Empty)
            {
                //비워져있는 칸
                renderer.enabled = false;
            }
            else if (fields[3] != string.Empty)
            {
                //그림 출력칸
                Sequence_Destroy(sprite_temp.gameObject);
                //no, slot, frame, _name
                string sprite_name = fields[3] + "_" + fields[2] + "_" + fields[1] + "_" + fields[0];
                // Builds the name as name_frame_slot_no, so the entry "7/2/15/bg/" selects
                // sprite[1] and sets sprite "bg_15_2_7".
                sprite_temp.SetSprite(sprite_name);
                renderer.enabled = true;
            }
            else if (fields[4] != string.Empty)
            {
                //혼합 sequence 호출칸
                Sequence_Destroy(sprite_temp.gameObject);

                // Any earlier nested sequence was destroyed just before this. The slot's own
                // renderer is then hidden, so only the new child shows.
                Sequence_Create(sprite_temp.gameObject, fields[4], fields[5]);
                renderer.enabled = false;
            }
        }
    }

    //마지막 Frame이 되면 반응합니다.
    public void Animation_End()
    {
        //no_loop랑 연관.
        if (!isloop) //max_f.a01_z0
            return;

        // Runs only when looping; it jumps the current clip back to frame_start seconds, otherwise
        // the clip ends normally.
        anim[anim.clip.name].time = frame_start;
    }



    //----------Anim
    //안드로이드에서 tween Alpha 가 작동되지 않는 현상으로 대체 tween color 사용
    //From To Dealy Durtaion
    public void UseTweenColor(Color from, Color to, float delay, float duration, MonoBehaviour script, string method)
    {
        // Set_Tween resets the tween to its start before PlayForward, so each call replays from
        // the given from color.
        tac = Set_Tween(tac, from, to, delay, duration);
        tac = Set_Event(tac, script, method);
        tac.PlayForward();
    }
    //To  Dealy Durtaion
    public void UseTweenColor(Color to, float delay, float duration, MonoBehaviour script, string method)
    {
        // Starts from the color currently stored in this object's Anim_Color, so the tween
        // continues from whatever is shown now.
        tac = Set_Tween(tac, gameObject.GetComponent<Anim_Color>()._color, to, delay, duration);
        tac = Set_Event(tac, script, method);
        tac.PlayForward();
    }
    //To  Durtaion
    public void UseTweenColor(Color to, float duration, MonoBehaviour script, string method)
    {
        tac = Set_Tween(tac, gameObject.GetComponent<Anim_Color>()._color, to, 0, duration);
        tac = Set_Event(tac, script, method);
        tac.PlayForward();
    }
    //From To Dealy Durtaion
    public void UseTweenColor(Color from, Color to, float delay, float duration)
    {
        tac = Set_Tween(tac, from, to, delay, duration);
        tac.PlayForward();
    }
    //To  Dealy Durtaion
    public void UseTweenColor(Color to, float delay, float duration)
    {
        tac = Set_Tween(tac, gameObject.GetComponent<Anim_Color>()._color, to, delay, duration);
        tac.PlayForward();
    }
    //To  Durtaion
    public void UseTweenColor(Color to, float duration)
    {
        tac = Set_Tween(tac, gameObject.GetComponent<Anim_Color>()._color, to, 0, duration);
        tac.PlayForward();
    }

    /// <summary>
    /// Applies the color at once by writing Anim_Color._color; the tween is not touched.
    /// </summary>
    public void UseTweenColor(Color to)
    {
        gameObject.GetComponent<Anim_Color>()._color = to;
    }

    TweenAnim_Color Set_Tween(TweenAnim_Color temp_tac, Color from, Color to, float delay, float duration)
    {
        temp_tac.from = from;
        temp_tac.to = to;
        temp_tac.delay = delay;
        temp_tac.duration = duration;
        // Resetting after assigning the new values makes the next PlayForward start from the new
        // from color.
        temp_tac.ResetToBeginning();
        return temp_tac;
    }
    TweenAnim_Color Set_Event(TweenAnim_Color temp_tac, MonoBehaviour script, string method)
    {
        EventDelegate tempdele = null;
        tempdele = new EventDelegate(script, method);
        // The callback receives the tween's GameObject as its first argument, so the named method
        // must take exactly one GameObject parameter.
        tempdele.parameters[0] = makeParameter(temp_tac.gameObject, typeof(GameObject));
        // Each call appends another delegate to onFinished.
        temp_tac.onFinished.Add(tempdele);
        return tac;
    }

    EventDelegate.Parameter makeParameter(Object _object, System.Type _type)
    {
        // Wraps an object and its expected type in the form EventDelegate uses for its call
        // arguments.
        return new EventDelegate.Parameter
        {
            obj = _object,
            expectedType = _type
        };
    }
}
