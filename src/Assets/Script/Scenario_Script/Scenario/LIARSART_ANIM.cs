/*
 * Plays the staged animations for one guessing round and the courage scoring that follows it. Each
 * animation is spawned under Anim_Parent through the Create_Anim overloads, and most steps are
 * chained with Invoke timed to the previous clip's length. The intro, or the shorter second-round
 * intro, leads into the choice screen. Choice_End plays the selection effect and transition, then
 * the arrow step compares the shown angle with a target derived from the demo-end count. LA_end
 * later fades the text window, adds courage by that count and fades out every child before telling
 * the end step. Start_LA_ANIM must run before the arrow step, since it builds the arrow objects
 * that Show_Arrow and Start_LA_ArrowEffect use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LIARSART_ANIM : MonoBehaviour {

    [SerializeField]
    Manager_Liarsart ml;
    /// <summary>
    /// Parent of every object spawned here; DestroyAll_Anim fades out all its children at the end,
    /// whether or not a field still points at them.
    /// </summary>
    [SerializeField]
    Transform Anim_Parent;

    [SerializeField]
    GameObject la_100_030;
    [SerializeField]
    GameObject la_100_100;
    [SerializeField]
    GameObject la_100_110;
    [SerializeField]
    GameObject la_100_120;
    [SerializeField]
    GameObject la_100_150;
    [SerializeField]
    GameObject la_100_500;
    /// <summary>
    /// Object whose animation name is built from the current courage points; CreateUseCourageAnim
    /// swaps it for a new one when a point is spent.
    /// </summary>
    [SerializeField]
    GameObject co_060_Meter;
    [SerializeField]
    GameObject la_100_050;
    [SerializeField]
    GameObject la_100_Title;
    [SerializeField]
    GameObject la_150_100;

    /// <summary>
    /// Set by Choice_End to the effect for the chosen kind, or null for kind 0, and faded out
    /// together with the choice objects.
    /// </summary>
    [SerializeField]
    GameObject la_100_SelectEffect;

    [SerializeField]
    GameObject la_100_160;
    /// <summary>
    /// Object returned by the sound call made when the timer starts; Choice_End stops its
    /// AudioSource if it still exists.
    /// </summary>
    [SerializeField]
    GameObject TimerSound;

    [SerializeField]
    GameObject la_100_180;//正解の目
    [SerializeField]
    GameObject la_100_170;//選択者の目

    //Startメソッドのあと始動
    public void Start_LA_ANIM () {
        // Every object starts at alpha 0 with its animation stopped, so nothing shows before its
        // step; each step later fades it in with Change_Alpha and plays it.
        Color temp_color = new Color (1, 1, 1, 0);

        la_100_030 = Create_Anim ("100", "030", new Vector3 (0, 0, 18000), temp_color);
        la_100_030.GetComponent<Animation> ().Stop ();
        la_100_100 = Create_Anim ("100", "100", new Vector3 (0, 0, 0), temp_color);
        la_100_100.GetComponent<Animation> ().Stop ();
        la_100_110 = Create_Anim ("100", "110", new Vector3 (0, 0, 10010), temp_color);
        la_100_110.GetComponent<Animation> ().Stop ();
        la_100_120 = Create_Anim ("100", "120", new Vector3 (0, 0, 10020), temp_color);
        la_100_120.GetComponent<Animation> ().Stop ();
        la_100_050 = Create_Anim ("100", "050", new Vector3 (0, 0, 10030), temp_color);
        la_100_050.GetComponent<Animation> ().Stop ();
        // The title animation's name is the _id_title of the first ml.ld entry, so ld must hold at
        // least one entry before this runs.
        la_100_Title = Create_Anim ("100", ml.ld [0]._id_title, new Vector3 (0, 0, 9980), temp_color);
        la_100_Title.GetComponent<Animation> ().Stop ();
        ////矢印
        la_100_160 = Create_Anim ("100", "160", new Vector3 (870, -280, 10000), temp_color);
        la_100_160.GetComponent<Animation> ().Stop ();
        la_100_180 = Create_Anim ("100", "180", new Vector3 (870, -272.5f, 9900), temp_color);
        la_100_180.GetComponent<Animation> ().Stop ();
        la_100_170 = Create_Anim ("100", "170", new Vector3 (870, -272.5f, 9900), temp_color);
        la_100_170.GetComponent<Animation> ().Stop ();

        Start_la_100_100 ();
    }
    void Start_la_100_100 () {
        la_100_100 = Change_Alpha (la_100_100);

        //Animation
        Animation ani = null;
        ani = la_100_100.GetComponent<Animation> ();
        ani.Play ();
        float temp = ani.clip.length;

        // The object is destroyed 0.05 s after its clip ends, just after the two follow-up steps
        // fire at exactly the clip length.
        Destroy (la_100_100, temp + 0.05f);
        Invoke ("Start_la_100_030", temp);
        Invoke ("Start_la_100_110", temp);
    }

    void Start_la_100_030 () {
        la_100_030 = Change_Alpha (la_100_030);

        Animation ani = null;
        ani = la_100_030.GetComponent<Animation> ();
        ani.Play ();
    }

    void Start_la_100_110 () {
        la_100_110 = Change_Alpha (la_100_110);

        Animation ani = null;
        ani = la_100_110.GetComponent<Animation> ();
        ani.Play ();
        float temp = ani.clip.length;

        Destroy (la_100_110, temp + 0.05f);
        Invoke ("Start_la_100_120", temp);
        Invoke ("Start_la_100_Title", temp);
        // The BGM starts when this clip starts, not when it ends.
        BGM_START _bs=MonoSingleton<Manager_Story>.instance.manager_bgm._bgm_start;
        _bs.CreateBGM("bgm00007");
        _bs.ChangeVolume("128");
    }
    void Start_la_100_Title () {
        la_100_Title = Change_Alpha (la_100_Title);

        Animation ani = null;
        ani = la_100_Title.GetComponent<Animation> ();
        ani.Play ();
    }
    void Start_la_100_120 () {
        la_100_120 = Change_Alpha (la_100_120);
        //Animation
        Animation ani = null;
        ani = la_100_120.GetComponent<Animation> ();
        ani.Play ();
        float temp = ani.clip.length;

        Invoke ("Start_la_100_050", temp);
    }
    void Start_la_100_050 () {
        la_100_050 = Change_Alpha (la_100_050);
        Animation ani = la_100_050.GetComponent<Animation> ();
        ani.Play ();

        // On the second-round path la_100_100 is still alive here and is faded out over 0.1 s. On
        // the first pass it was already destroyed, and Destroy_Anim returns early because a
        // destroyed Unity object compares equal to null.
        Destroy_Anim (la_100_100, 0.1f);
        Destroy_Anim (la_100_120, 0.1f);

        la_100_500 = Create_Anim("100", "500", new Vector3(0, 0, 10010));

        //どれだけ使用する武器持っているか
        co_060_Meter = Create_Anim ("060", "1" + MonoSingleton<Manager_Game>.instance._courage_point.ToString () + "0", new Vector3 (1000, 50, 10010));

        // Choice_End later relies on la_100_050 and TimerSound as they are set on this path.
        ml.Choice_View (true, 0);
        ml.Start_Timer ();
        TimerSound = MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00020");
    }

    /// ================セカンド================
    public void Start_LA_ANIM_Second () {
        // Second-round entry: only the 100 and 050 clips are rebuilt. The arrow and title objects
        // from the first round are reused, and the tail in Start_la_100_050 is shared.
        Color temp_color = new Color (1, 1, 1, 0);

        la_100_100 = Create_Anim ("100", "100", new Vector3 (0, 0, 0), temp_color);
        la_100_100.GetComponent<Animation> ().Stop ();
        la_100_050 = Create_Anim ("100", "050", new Vector3 (0, 0, 10030), temp_color);
        la_100_050.GetComponent<Animation> ().Stop ();

        Start_la_100_100_second ();
    }

    void Start_la_100_100_second () {
        // Removes the back animation left by Create_BackAnim in the previous round, at once and
        // without a fade.
        Destroy_Anim (la_150_100);
        MonoSingleton<Manager_Story>.instance.manager_character.All_Out ();
        la_100_100 = Change_Alpha (la_100_100);

        //Animation
        Animation ani = la_100_100.GetComponent<Animation> ();
        ani.Play ();
        Invoke ("Start_la_100_050", ani.clip.length);
    }
    /// ================セカンド================

    public void Choice_End (int kind) {
        // Stops the 050 clip and the timer sound before any effect plays, so neither keeps running
        // during the transition.
        la_100_050.GetComponent<Animation> ().Stop ();
        if (TimerSound != null) 
            TimerSound.GetComponent<AudioSource>().Stop(); 
        float temp = 0;
        // Kind 0 and any unlisted value give no effect and go straight to Destroy_Choice_Anim.
        // Kinds 1 and 2 wait for their effect's clip length, and only kind 2 spends a courage
        // point.
        switch (kind) {
        case 0:
            la_100_SelectEffect = null;

            break;
        case 1:
            la_100_SelectEffect = Create_Anim ("100", "140", new Vector3 (0, 0, 5));
            break;
        case 2:
            la_100_SelectEffect = Create_Anim ("100", "145", new Vector3 (0, 0, 5));

            CreateUseCourageAnim ();
            break;
        }

        if (la_100_SelectEffect != null) {
            temp = la_100_SelectEffect.GetComponent<Animation> ().clip.length;
        }

        if (temp != 0) {
            Invoke ("Destroy_Choice_Anim", temp);
        } else {
            Destroy_Choice_Anim ();
        }
    }

    void CreateUseCourageAnim()
    {
        var mg=MonoSingleton<Manager_Game>.instance;
        // The name uses the decremented value: 3 points become 2 and the name is "220".
        mg._courage_point--;
        GameObject _usesword=Create_Anim("060","2" + mg._courage_point.ToString() + "0" ,new Vector3(1000,50,10000));
        // The old object is destroyed at once and the field is repointed, so Destroy_Choice_Anim
        // fades the new one.
        Destroy_Anim(co_060_Meter);
        co_060_Meter=_usesword;
    }

    /// <summary>
    /// Starts a tween to full opacity and returns the same object so callers can reassign their
    /// field; null passes through unchanged.
    /// </summary>
    GameObject Change_Alpha (GameObject temp_go) {
        if (temp_go == null) {
            return null;
        }
        Anim_Manager am = temp_go.GetComponent<Anim_Manager> ();
        am.UseTweenColor (new Color (1f, 1f, 1f, 1f));

        return temp_go;
    }

    /// <summary>
    /// Works like Change_Alpha but tweens to alpha 0; the object stays alive and can be shown
    /// again.
    /// </summary>
    GameObject Change_Alpha_Zero (GameObject temp_go) {
        if (temp_go == null) {
            return null;
        }
        Anim_Manager am = temp_go.GetComponent<Anim_Manager> ();
        am.UseTweenColor (new Color (1f, 1f, 1f, 0f));

        return temp_go;
    }

    void Destroy_Choice_Anim () {
        // All choice-screen objects fade out over the same 0.3 s during which the 150 clip fades
        // in.
        float temp_float = 0.3f;

        Destroy_Anim (la_100_500, temp_float);
        Destroy_Anim (la_100_050, temp_float);
        Destroy_Anim (co_060_Meter, temp_float);
        Destroy_Anim (la_100_SelectEffect, temp_float);
        ml.Choice_View (false, temp_float);
        //次のアニメーション始動
        la_100_150 = Create_Anim ("100", "150", Vector3.zero, temp_float);
        float temp = la_100_150.GetComponent<Animation> ().clip.length;
        // The back animation appears halfway through the 150 clip, and the arrow phase begins when
        // the clip ends.
        Invoke ("Create_BackAnim", temp * 0.5f);
        Invoke ("CallComplete", temp);
    }

    void Show_Arrow () {
        Animation ani = null;
        //			矢印
        la_100_160 = Change_Alpha (la_100_160);
        ani = la_100_160.GetComponent<Animation> ();
        ani.Play ();
        //			正解の目
        la_100_180 = Change_Alpha (la_100_180);
        // The correct arrow sits at local (0, 0, 25000) while shown; Change_Arrow_Angle later
        // moves it to the user arrow's position.
        la_100_180.transform.localPosition = new Vector3 (0f, 0, 25000);
        ani = la_100_180.GetComponent<Animation> ();
        ani.Play ();
        //			ユーザーの目
        la_100_170 = Change_Alpha (la_100_170);
        ani = la_100_170.GetComponent<Animation> ();
        ani.Play ();
    }

    public void Hide_Arrow () {
        la_100_160 = Change_Alpha_Zero (la_100_160);
        la_100_170 = Change_Alpha_Zero (la_100_170);
        la_100_180 = Change_Alpha_Zero (la_100_180);
    }

    public void Start_Arrow_Anim () {
        //最初の目アニメーションスタート
        GameObject temp = Create_Anim ("100", "161", new Vector3 (870, -280, 9990), new Color (1f, 1f, 1f, 1f));
        Animation ani = temp.GetComponent<Animation> ();
        // Called from LIARSART_DEMOEND.OnPlay. The angle check starts at 80% of the 161 clip,
        // before that clip's object is destroyed at its end.
        Invoke ("Change_Arrow_Angle", ani.clip.length * 0.8f);
        Destroy (temp, ani.clip.length);
    }

    public void Change_Arrow_Angle () {
        la_100_170 = Change_Alpha_Zero (la_100_170);
        // Moves the correct arrow onto the user arrow's position, which has just been hidden,
        // before the angles are compared.
        la_100_180.transform.localPosition = la_100_170.transform.localPosition;
        int temp = 0;
        Debug.LogWarning (la_100_180.transform.localRotation.z);
        // localEulerAngles.z lies in [0, 360); values above 180 are shifted down, so 315 becomes
        // -45 and can be compared with a negative target.
        float angle = la_100_180.transform.localEulerAngles.z;
        if (angle > 180) angle = angle - 360;
        // The target is -22.5 degrees per count step. With count 2 the target is -45: an angle of
        // -44.7 gives 0, -60 gives 1 and 30 gives -1.
        if (Mathf.Abs (angle - (-22.5f) * ml._liarsart_demoend._count) < 0.5f) {
            //			正解で同じ
            temp = 0;
        } else if (angle < (-22.5f) * ml._liarsart_demoend._count) {
            //			正解が大きい
            temp = 1;
        } else if (angle > (-22.5f) * ml._liarsart_demoend._count) {
            //			正解が小さい
            temp = -1;
        }
        Start_LA_ArrowEffect (temp);
    }

    public void Start_LA_ArrowEffect (int value) {
        GameObject target = null;
        Color temp_color = new Color (1f, 1f, 1f, 1f);
        // -1 and 1 each spawn a one-shot effect that is destroyed when its clip ends; 0 and any
        // other value spawn none.
        switch (value) {
        case -1:
            target = Create_Anim ("150", "110", new Vector3 (0f, 0f, 15000), temp_color);
            break;
        case 0:
            break;
        case 1:
            target = Create_Anim ("150", "120", new Vector3 (0f, 0f, 15000), temp_color);
            break;
        }

        if (target != null) {
            Animation ani1 = target.GetComponent<Animation> ();
            ani1.Play ();
            Destroy (target, ani1.clip.length);
        }
        //			正解アニメーション

        Animation ani2 = la_100_180.GetComponent<Animation> ();
        ani2.Play ();

        Manager_Game mg = MonoSingleton<Manager_Game>.instance;
        float angle = la_100_180.transform.localEulerAngles.z;
        if (angle > 180) {
            angle = angle - 360;
        }

        float correct_angle = (-22.5f) * ml._liarsart_demoend._count;
        Debug.LogWarning (angle + ": " + correct_angle);
        //0キー
        if (correct_angle >= 91 || correct_angle <= -91) {
            la_100_170.transform.localRotation = la_100_180.transform.localRotation;
            End_ArrowAnim ();
            //		１回目のアニメーターとかぶったら
        } else if (Mathf.Abs (angle - correct_angle) < 0.5f) {
            la_100_170.transform.localRotation = la_100_180.transform.localRotation;
            End_ArrowAnim ();
            //		１回目のアニメーターが残り目の下にある場合
        } else if ((int)angle > (int)correct_angle) {
            StartCoroutine (Rotation (la_100_180, true));
            //		１回目のアニメーターが残り目の上にある場合
        } else if ((int)angle < (int)correct_angle) {
            StartCoroutine (Rotation (la_100_180, false));
        }
    }

    IEnumerator Rotation (GameObject target, bool isPlus) {
        float tempz = target.transform.localEulerAngles.z;
        if (isPlus) {
            // The arrow moves one degree per wait for 23 steps, then snaps to exactly 22.5 degrees
            // from its start. From 0 with isPlus it passes -1 to -23 and ends at -22.5. Unity
            // resumes the 0.001 s wait on a later frame, so this advances about one degree per
            // frame.
            for (int i = 1; i < 24; i++) {
                target.transform.localEulerAngles = new Vector3 (0, 0, tempz - i);
                yield return new WaitForSeconds (0.001f);
            }
        } else {
            for (int i = 1; i < 24; i++) {
                target.transform.localEulerAngles = new Vector3 (0, 0, tempz + i);
                yield return new WaitForSeconds (0.001f);
            }
        }

        yield return null;

        if (isPlus) {
            target.transform.localEulerAngles = new Vector3 (0, 0, tempz - 22.5f);
        } else {
            target.transform.localEulerAngles = new Vector3 (0, 0, tempz + 22.5f);
        }
        End_Rotation (target);
    }

    public void End_Rotation (GameObject target) {
        // Copies the final rotation to the user arrow, then ends the phase after the correct
        // arrow's clip length.
        la_100_170.transform.localRotation = la_100_180.transform.localRotation;
        Invoke ("End_ArrowAnim", target.GetComponent<Animation> ().clip.length);
    }

    /// <summary>
    /// Reports the arrow phase through the demo-end object, which passes its own tag to the parent
    /// manager.
    /// </summary>
    public void End_ArrowAnim () {
        //各アニメーション終了
        ml._liarsart_demoend.CallComplete ();
    }

    void Create_BackAnim () {
        ml.Choice_Reset ();
        la_150_100 = Create_Anim ("150", "100", new Vector3 (0, 0, 17000));
    }

    void CallComplete () {
        // The 150 clip is removed at once; then the arrows are shown and ml.OnComplete is called.
        Destroy_Anim (la_100_150, 0);
        Show_Arrow ();
        ml.OnComplete ();
    }

    //	==============================================================================================

    GameObject Create_Anim_Prefab (string kind, string name, Vector3 pos) {
        // Every spawned object is parented to Anim_Parent with its local transform kept (SetParent
        // with false), then placed at pos.
        GameObject temp_go = MonoSingleton<Manager_Story>.instance.manager_animation._animation_start.CreateAnim (kind, name);
        temp_go.transform.SetParent (Anim_Parent, false);
        temp_go.transform.localPosition = pos;
        return temp_go;
    }

    GameObject Create_Anim (string kind, string name, Vector3 pos) {
        GameObject temp_go = Create_Anim_Prefab (kind, name, pos);

        Anim_Manager am = temp_go.GetComponent<Anim_Manager> ();
        am.UseTweenColor (new Color (1, 1, 1, 1));

        return temp_go;
    }

    GameObject Create_Anim (string kind, string name, Vector3 pos, Color color) {
        GameObject temp_go = Create_Anim_Prefab (kind, name, pos);

        Anim_Manager am = temp_go.GetComponent<Anim_Manager> ();
        am.UseTweenColor (color);

        return temp_go;
    }

    /// <summary>
    /// Fades the new object in over time. Create_Anim_End then removes itself from the color
    /// tween's finish callbacks.
    /// </summary>
    GameObject Create_Anim (string kind, string name, Vector3 pos, float time) {
        GameObject temp_go = Create_Anim_Prefab (kind, name, pos);

        Anim_Manager am = temp_go.GetComponent<Anim_Manager> ();
        am.UseTweenColor (new Color (1, 1, 1, 1), time, this, "Create_Anim_End");

        return temp_go;
    }
    void Create_Anim_End (GameObject target) {
        target.GetComponent<TweenAnim_Color> ().RemoveOnFinished (new EventDelegate (this, "Create_Anim_End"));
    }

    /// <summary>
    /// Destroys the object at once, without fading.
    /// </summary>
    void Destroy_Anim (GameObject temp_go) {
        Destroy_Anim_End (temp_go);
    }

    void Destroy_Anim (GameObject temp_go, float time) {
        if (temp_go == null) {
            return;
        }
        // A time of 0 destroys the object at once. Otherwise it fades to alpha 0 over that time,
        // and Destroy_Anim_End destroys it when the tween finishes.
        if (time == 0) {
            Destroy_Anim_End (temp_go);
        } else {
            temp_go.GetComponent<Anim_Manager> ().UseTweenColor (new Color (1, 1, 1, 0), time, this, "Destroy_Anim_End");
        }
    }
    void Destroy_Anim_End (GameObject target) {
        Destroy (target);
    }
    //	==============================================================================================
    public void AddCouragePoint () {
        Debug.Log ("1");
        int _add = 0;
        // A count of -4 to -2 adds 1 point and lowers param_point[15] by 5. A count of -1 to 1
        // adds 2 and lowers it by 2. A count of 2 to 4 adds 3 and leaves it unchanged. Any other
        // count adds 0.
        switch (ml._liarsart_demoend._count) {
        case -4:
        case -3:
        case -2:
            //アタリ
            _add = 1;
            MonoSingleton<Manager_Story>.instance.manager_if._param.param_point[15]-=5;
            break;
        case -1:
        case 0:
        case 1:
            //マドロミ
            _add = 2;
            MonoSingleton<Manager_Story>.instance.manager_if._param.param_point[15]-=2;
            break;
        case 2:
        case 3:
        case 4:
            //ハズレ
            _add = 3;
			MonoSingleton<Manager_Story>.instance.manager_if._param.param_point[15]+=0;
            break;
        }

        int _max = 7;
        // Points are capped at 7: with 6 points and count 3, 6 + 3 = 9 is clamped to 7, and
        // showAnim plays one step.
        int _start = MonoSingleton<Manager_Game>.instance._courage_point = MonoSingleton<Manager_Game>.instance._courage_point;
        int _end = _start + _add;
        if (_end > _max) {
            _end = _max;
        }

        if (_start != _end) {
            StartCoroutine (showAnim (_start, _end));
        } else {
            // When nothing is added, because the cap was already reached or the count was out of
            // range, the "170" clip is created. DestroyAll_Anim fades it out again, since it is a
            // child of Anim_Parent.
            Create_Anim ("060", "170", new Vector3 (1000, 50, 10000));
            MonoSingleton<Manager_Game>.instance._courage_point = _end;
            DestroyAll_Anim ();
        }
    }
    IEnumerator showAnim (int start, int end) {
        for (int i = start; i < end; i++) {
            // One clip is created per gained point, named "3", then the point index, then "0" (6
            // gives "360"). Each is 10 units lower in z and one second apart, and the stored
            // points update only after the loop.
            Create_Anim ("060", "3" + i.ToString () + "0", new Vector3 (1000, 50, (10000 - (i * 10))));
            MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00022");
            yield return new WaitForSeconds (1.0f);
        }
        MonoSingleton<Manager_Game>.instance._courage_point = end;
        DestroyAll_Anim ();
    }

    void DestroyAll_Anim () {
        // Children stay in the hierarchy during the loop because each is destroyed only when its
        // 0.5 s fade ends, so the indices remain valid. The end step is told right away, not after
        // the fades.
        int length = Anim_Parent.childCount;
        for (int i = 0; i < length; i++) {
            GameObject temp_go = Anim_Parent.GetChild (i).gameObject;
            Destroy_Anim (temp_go, 0.5f);
        }

        MonoSingleton<Manager_Story>.instance.manager_liarsart._liarsart_end.LA_Anim_end ();
    }
    //効果線を出したあとにテキストを消すメソッド(-----------LA_終了コンポ-----------)
    void TextWin_Out () {
        var mg = MonoSingleton<Manager_Game>.instance;

        var _manager_else = MonoSingleton<Manager_Story>.instance.manager_else;

        // Only the text window's tween carries the End_TweenAlpha callback, so the next step
        // starts once, when that fade ends. The buttons lose input at once.
        mg.UseTweenAlpha_Tk2d (_manager_else._textWindow, 0, 0, 0.5f, this, "End_TweenAlpha");
        for (int i = 0; i < _manager_else._button.Length; i++) {
            mg.UseTweenAlpha_Tk2d (_manager_else._button [i], 0, 0, 0.5f);
            _manager_else._button [i].GetComponent<tk2dButton> ().enabled = false;
            _manager_else._button [i].GetComponent<BoxCollider> ().enabled = false;
        }
    }

    public void End_TweenAlpha (GameObject target) {
        target.GetComponent<TweenAlpha_tk2d> ().RemoveOnFinished (new EventDelegate (this, "End_TweenAlpha"));
        //次のアニメ始動
        Start_la_100_165 ();
    }

    void Start_la_100_165 () {
        Color Co = new Color (1f, 1f, 1f, 1f);
        GameObject temp = Create_Anim ("100", "162", new Vector3 (870, -280, 9999), Co);

        Animation temp_animation = null;
        //		矢印
        temp_animation = temp.GetComponent<Animation> ();
        temp_animation.Play ();
        //		計算始動
        MonoSingleton<Manager_CommonData>.instance.PlsyButtonSE ("se00021");

        // Courage is added when the 162 clip ends.
        Invoke ("AddCouragePoint", temp_animation.clip.length);
    }

    /// <summary>
    /// Called from LIARSART_END.OnPlay. It starts the closing chain TextWin_Out, End_TweenAlpha,
    /// Start_la_100_165, AddCouragePoint, DestroyAll_Anim, which reports back through LA_Anim_end.
    /// </summary>
    public void LA_end () {
        TextWin_Out ();
    }
}
