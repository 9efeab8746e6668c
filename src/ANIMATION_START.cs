/*
 * Spawns an animation prefab, places it into a Manager_Animation slot and fades it to the action's
 * colour. OnPlay zero-pads NO to three digits and builds the object with CreateAnim. CreateAnim
 * loads the prefab from Resources through GetPath, parents it under this component and scales its
 * AudioSource volume. EnterSlot then decides whether the new instance or the slot's current
 * occupant survives. The surviving object's Anim_Manager receives the colour, at once when FRAME
 * is 0, and completion is reported straight after.
 */
using UnityEngine;

public class ANIMATION_START : MonoBehaviour, IChildGenericManager
{
	[SerializeField]
	private Manager_Animation parent_manager;

	private string TAG = "ANIMATION_START";

	public void OnPlay(Actions action)
	{
		string[] checksStrings = new string[]{
			EnumContent.NO.ToString().ToLower()
			, EnumContent.SLOT.ToString().ToLower()
			, EnumContent.COLOR.ToString().ToLower()
			, EnumContent.FRAME.ToString().ToLower()
			, EnumContent.SEQNO.ToString().ToLower()
		};
        if (IsContain(action,checksStrings))
		{
			int slotNum = int.Parse(action.SLOT);
			GameObject temp_go = null;
			// The positioned overload is used only when the action's string form contains a
			// lowercase z; otherwise the instance is placed at local 0, 0, 0.
			if (action.ToString().Contains("z"))
			{
				// PadLeft turns a NO of 20 into 020 so it matches the keys in GetPath; a NO of
				// three or more characters is left as is.
				temp_go = CreateAnim(action.NO.PadLeft(3,'0'),
								 	 action.SEQNO,
								     action.X,
								     action.Y,
								     action.Z);
			}
			else
			{
				temp_go = CreateAnim(action.NO.PadLeft(3,'0'),
								 	 action.SEQNO,
								     "0",
								     "0",
								     "0");
			}

			
			float play_frame = float.Parse(action.FRAME);

			// From here on temp_go may be the object that was already in the slot rather than the
			// one just created.
			temp_go = EnterSlot(temp_go, slotNum);
			Color fade_color = Manager_Game.instance.convertToColor(action.COLOR);

			Anim_Manager anim_manager = temp_go.GetComponent<Anim_Manager>();

			if(play_frame == 0)
			{
				anim_manager.UseTweenColor(fade_color);
			}
			else
			{
				anim_manager.UseTweenColor(fade_color, play_frame);
			}

			CallComplete();
		}
		else
		{
            ShowLog(EnumLogKind.ERROR, "Action not contain checkString");
		}
	}

	/// <summary>
	/// Keeps one object per slot. An empty slot takes the new object. If the occupant's name
	/// contains the new object's name, the occupant stays and the new copy is destroyed. Otherwise
	/// the new object replaces the occupant, which is destroyed.
	/// </summary>
	private GameObject EnterSlot(GameObject temp_go, int num)
	{
		GameObject result = temp_go;
		GameObject temp_animObject = parent_manager.get_slot(num);

		if (temp_animObject == null)
		{
			parent_manager.set_slot(num, temp_go);
			return result;
		}
		else
		{
			// Instances of the same prefab carry the same name, so replaying an animation into its
			// own slot keeps the instance already running there.
			if (temp_animObject.name.Contains(temp_go.name))
			{
				result = temp_animObject;

				Destroy(temp_go);
				return result;
			}
			else
			{
				parent_manager.set_slot(num, temp_go);

				Destroy(temp_animObject);
				return result;
			}
		}
	}

    /// <summary>
    /// Loads the prefab for NO and SEQNO and instantiates it under this object, keeping local
    /// coordinates because SetParent is called with worldPositionStays false.
    /// </summary>
    public GameObject CreateAnim(string no, string seqno) 
    { 
        GameObject temp_go = Resources.Load(GetPath(no, seqno), typeof(GameObject)) as GameObject;

		temp_go = Instantiate(temp_go);

		temp_go.transform.SetParent(this.gameObject.transform, false);

		// The comparison uses UnityEngine.Object's bool conversion, so it is true only when an
		// AudioSource is present.
		if (temp_go.GetComponent<AudioSource>() != false)
		{
			// Sound-effect volume is scaled by 0.1, so a stored value of 7 gives a volume of 0.7.
			temp_go.GetComponent<AudioSource>().volume = Manager_CommonData.instance._volume_se * 0.1f;
		}

        return temp_go;
    }
	/// <summary>
	/// Works like the two-argument overload, but also sets the local position parsed from X, Y and
	/// Z after parenting.
	/// </summary>
	public GameObject CreateAnim(string no, string seqno,string X,string Y,string Z)
	{
		GameObject temp_go = Resources.Load(GetPath(no, seqno), typeof(GameObject)) as GameObject;

		temp_go = Instantiate(temp_go);

		temp_go.transform.SetParent(this.gameObject.transform, false);
        temp_go.transform.localPosition = GetPosition(X, Y, Z);


		if (temp_go.GetComponent<AudioSource>() != false)
		{
			temp_go.GetComponent<AudioSource>().volume = Manager_CommonData.instance._volume_se * 0.1f;
		}
		return temp_go;
	}
    /// <summary>
    /// Maps a three-digit NO to a folder title and builds a Resources path of the form
    /// 01_Prefabs/05_ANIMATION/language/title/title_seqno; for NO 020 and SEQNO 1 the path ends in
    /// 020_NowLoading/020_NowLoading_1.
    /// </summary>
    public string GetPath(string no, string seqno)
    {
        string path;

        path = "01_Prefabs/05_ANIMATION";

        // The language segment comes from Manager_CommonData and sits between the root folder and
        // the title folder.
        string language = Manager_CommonData.instance.Get_Language();
        string animTitle = string.Empty;

        switch (no)
        {
            case "010":
                animTitle = "010_GenericCursor";
                break;
            case "020":
                animTitle = "020_NowLoading";
                break;
            case "030":
                animTitle = "030_AutoPlay_AutoSkip_AutoSave";
                break;
            case "040":
                animTitle = "040_GameOver";
                break;
            case "050":
                animTitle = "050_Keyword_ANM";
                break;
            case "060":
                animTitle = "060_CourageMeter";
                break;
            case "100":
                animTitle = "100_Liar'sArt";
                break;
            case "110":
                animTitle = "110_Title_ANM";
                break;
            case "120":
                animTitle = "120_BloodSplash";
                break;
            case "121":
                animTitle = "121_BloodSplash";
                break;
            case "130":
                animTitle = "130_MusicAppreciation";
                break;
            case "140":
                animTitle = "140_ScreenTransition";
                break;
            case "150":
                animTitle = "150_Liar'sArt_demo";
                break;
            case "160":
                animTitle = "160_InferenceLogic";
                break;
            case "170":
                animTitle = "170_SenseOfCrisis";
                break;
            case "180":
                animTitle = "180_BlackHaze";
                break;
            case "190":
                animTitle = "190_Hand_of_zombie";
                break;
            case "200":
                animTitle = "200_Sparks";
                break;
            case "210":
                animTitle = "210_SenseOfInsecurity";
                break;
            case "220":
                animTitle = "220_ChoiceEffect";
                break;
            case "240":
                animTitle = "240_VideoCamera_image";
                break;
            case "250":
                animTitle = "250_StaffRoll";
                break;

            case "260":
                animTitle = "260_RouteBranch";
                break;
            case "270":
                animTitle = "270_ReleaseNotification";
                break;
            case "280":
                animTitle = "280_StaffRoll";
                break;
            case "290":
                animTitle = "290_StaffRoll";
                break;
            case "300": 
                animTitle = "300_StaffRoll";
                break; 
            case "310": 
                animTitle = "310_StaffRoll";
                break; 
            case "320": 
                animTitle = "320_StaffRoll";
                break; 
            case "330": 
                animTitle = "330_StaffRoll";
                break; 
            case "340": 
                animTitle = "340_StaffRoll";
                break; 
            case "350": 
                animTitle = "350_StaffRoll";
                break;
            // An unknown NO leaves animTitle empty, and the path is still built with empty title
            // segments.
            default:
                ShowLog(EnumLogKind.ERROR, "no is error" + no);
                break;
        }

        // The title appears twice: once as the folder name and once as the prefix of the prefab
        // name.
        path = path + "/" + language + "/" + animTitle + "/" + animTitle + "_" + seqno;

        return path;
    }
	/// <summary>
	/// Each string goes through float.Parse, which throws on text that is not a number; Y keeps its
	/// sign here.
	/// </summary>
	public Vector3 GetPosition(string x,string y,string z)
	{
		Vector3 position = new Vector3(float.Parse(x), float.Parse(y), float.Parse(z));
		return position;
	}

	public void CallComplete()
	{
        parent_manager.OnComplete(TAG);
	}

	public void ShowLog(EnumLogKind kind, string text)
	{
	}

	public bool IsContain(Actions _actions, string[] _string)
	{
		return true;
	}
}
