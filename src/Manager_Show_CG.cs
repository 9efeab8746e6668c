/*
 * Shows a gallery of background images. For each entry in Names whose text appears in the saved
 * _flag_background string, it instantiates that background prefab under "Images" and counts it in
 * max. Align keeps one image in front and opaque. "Next" advances count cyclically and fades the
 * new image in with TweenColor_tk2d, disabling the bottom buttons until the tween_end callback
 * turns them back on and makes every other image transparent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager_Show_CG : MonoBehaviour
{
    [SerializeField]
    private string[] Names; //이미지 명칭
    /// <summary>
    /// Index of the shown image among the children of "Images", wrapped to 0 on reaching max.
    /// </summary>
    [SerializeField]
    private int count;  //현재 보여지는 index
    [SerializeField]
    private int max;    //이미지 갯수

    public string[] _Names
    {
        get
        {
            return Names;
        }

        set
        {
            Names = value;
        }
    }

    private void Start()
    {
        //하단 버튼
        GameObject temp = transform.Find("Button_bot").gameObject;
        for (int i = 0; i < temp.transform.childCount; i++)
        {
            Make_Button_sprite(temp.transform.GetChild(i).gameObject);
        }

        string bg = MonoSingleton<Manager_Playerprefab>.instance._flag_background;

        //이미지 세팅
        for (int i = 0; i < Names.Length; i++)
        {
            // A substring test on the flag string, so a name contained inside another recorded
            // name also matches.
            if (bg.Contains(Names[i]))
            {
                string path = "01_Prefabs/01_BG/" + Manager_CommonData.instance.Get_Language() + "/" + Names[i];
                GameObject image = Resources.Load(path, typeof(GameObject)) as GameObject;
                image = Instantiate(image, transform.Find("Images"));
                if (i == 0)
                {
                    image.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                }
                else
                {
                    image.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                }
                image.name = Names[i];
                Make_Button_sprite(image.transform.GetChild(0).gameObject);
                max++;
            }
        }
        // Align(0) sets every image's position and alpha, overriding the colours chosen in the
        // loop.
        Align(0);
        // With one image or none there is nothing to advance to, so Next is hidden.
        if (transform.Find("Images").transform.childCount <= 1)
        {
            transform.Find("Button_bot").Find("Next").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// sprite로 버튼, 눌릴시 texture바꿔주는 이벤트
    /// </summary>
    /// <param name="temp_go"></param>
    private void Make_Button_sprite(GameObject temp_go)
    {
        tk2dButton temp = temp_go.AddComponent<tk2dButton>();
        tk2dSprite tk = temp_go.GetComponent<tk2dSprite>();
        string basename = tk.CurrentSprite.name;

        temp.buttonDownSprite = basename;
        temp.buttonUpSprite = basename;
        temp.buttonPressedSprite = basename;

        temp.targetScale = 1;
        temp.scaleTime = 0;
        temp.pressedWaitTime = 0;
        temp.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
    }

    private void Temp_button_ButtonPressedEvent(tk2dButton source)
    {
        switch (source.name)
        {
            case "Back":
                Manager_CommonData.instance.PlsyButtonSE("se00004");
                Manager_Lobby.instance.Fade_IN();
                Destroy(this.gameObject, 0.5f);
                break;

            case "Next":
                Manager_CommonData.instance.PlsyButtonSE("se00002");
                // Wraps around: with max 3, pressing Next at count 2 gives 3, which resets to 0.
                count++;
                if (count >= max)
                {
                    count = 0;
                }
                Align(count);
                GameObject temp = transform.Find("Images").GetChild(count).gameObject;
                // Align has just made this image opaque; setting alpha 0 again lets the tween fade
                // it in from fully transparent.
                temp.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

                // Bottom buttons stay disabled for the 0.5 s fade so Next cannot start overlapping
                // tweens.
                changebutton(false);
                UseTweenColor(temp.transform.GetChild(0).gameObject, new Color(1, 1, 1, 1), 0f, 0.5f, this, "tween_end");
                break;

            case "sprite":
                Manager_CommonData.instance.PlsyButtonSE("se00002");
                // Pressing an object named "sprite" toggles the bottom button bar on and off.
                transform.Find("Button_bot").gameObject.SetActive(!transform.Find("Button_bot").gameObject.activeSelf);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// num화된 이미지만 나오게하고 나머지는 추방
    /// </summary>
    /// <param name="num"></param>
    private void Align(int num)
    {
        // The chosen image goes to z -1 and opaque; every other one goes to z 10 and transparent.
        Vector3 tempPos;
        Color tempColor;
        for (int i = 0; i < transform.Find("Images").childCount; i++)
        {
            if (i == num)
            {
                tempPos = new Vector3(0, 0, -1);
                tempColor = new Color(1, 1, 1, 1);
            }
            else
            {
                tempPos = new Vector3(0, 0, 10);
                tempColor = new Color(1, 1, 1, 0);
            }
            transform.Find("Images").GetChild(i).localPosition = tempPos;
            transform.Find("Images").GetChild(i).GetChild(0).gameObject.GetComponent<tk2dSprite>().color = tempColor;
        }
    }

    /// <summary>
    /// 현재 이미지를 제외하고 전부 투명하게(이미지 흔적이 남는 현상 제거)
    /// </summary>
    private void change_alpha()
    {
        for (int i = 0; i < transform.Find("Images").childCount; i++)
        {
            if (i != count)
            {
                transform.Find("Images").GetChild(i).GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            }
        }
    }

    /// <summary>
    /// 트윈이끝낫을때
    /// </summary>
    /// <param name="target"></param>
    private void tween_end(GameObject target)
    {
        changebutton(true);
        // The delegate is removed so the next UseTweenColor call does not leave two callbacks on
        // the same tween.
        target.GetComponent<TweenColor_tk2d>().RemoveOnFinished(new EventDelegate(this, "tween_end"));
        change_alpha();
    }

    /// <summary>
    /// 버튼 활성화 비활성화
    /// </summary>
    /// <param name="value"></param>
    private void changebutton(bool value)
    {
        for (int i = 0; i < transform.Find("Button_bot").transform.childCount; i++)
        {
            transform.Find("Button_bot").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = value;
        }
    }

    /// <summary>
    /// Needs a TweenColor_tk2d and a tk2dSprite on the target. The fade starts from the sprite's
    /// current colour. The named method is called on finish with the target as its first parameter,
    /// so it must take one GameObject.
    /// </summary>
    public void UseTweenColor(GameObject target, Color to, float delay, float duration, MonoBehaviour script, string method)
    {
        TweenColor_tk2d tween = target.GetComponent<TweenColor_tk2d>();
        tween.from = target.GetComponent<tk2dSprite>().color;
        tween.to = to;
        tween.delay = delay;
        tween.duration = duration;

        // Rewinds before PlayForward so a tween that already finished plays again from the start.
        tween.ResetToBeginning();
        EventDelegate eve = null;
        eve = new EventDelegate(script, method);
        eve.parameters[0] = makeParameter(tween.gameObject, typeof(GameObject));
        tween.onFinished.Add(eve);
        tween.PlayForward();
    }

    private EventDelegate.Parameter makeParameter(UnityEngine.Object _object, System.Type _type)
    {
        return new EventDelegate.Parameter() { obj = _object, expectedType = _type };
    }
}
