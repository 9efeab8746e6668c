/*
 * Holds one serialized ANM list per animation kind and returns the list that matches an
 * Enum_Anm_Kind. Manager_DataBase converts an authored key string through
 * DataBase_Class.ConvertStringToEnum, then calls Anim_Get on an element of DataBaseLanguageAnim.
 * The fields are private, so Anim_Get is the only way callers reach them, and every list starts
 * empty until serialization fills it.
 */
using UnityEngine;
using System.Collections.Generic;


public class Language_Anim
{
	/// <summary>
	/// Besides serving its own kind, this list is what Anim_Get returns for any kind without a
	/// case, so it is also the fallback content.
	/// </summary>
	[SerializeField]
	List<ANM>	Data_010_GenericCursor	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_020_NowLoading	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_030_AutoPlay_AutoSkip_AutoSave	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_040_GameOver	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_050_Keyword_ANM	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_060_CourageMeter	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_100_LiarsArt	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_110_Title	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_120_BloodSplash	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_121_BloodSplash	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_130_MusicAppreciation	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_140_ScreenTransition	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_150_LiarsArt_demo	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_160_InferenceLogic	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_170_SenseOfCrisisBG	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_180_BlackHaze	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_190_Hand_of_zombie	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_200_Sparks	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_210_SenseOfInsecurity	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_220_ChoiceEffect	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_240_VideoCamera_image	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_250_StaffRoll	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_260_RouteBranch_Effect	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_270_ReleaseNotification	= new List<ANM>();
	/// <summary>
	/// Each StaffRoll number, 250 and 280 through 350, has its own list, so each key resolves
	/// separately even though the names repeat.
	/// </summary>
	[SerializeField]
	List<ANM>	Data_280_StaffRoll	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_290_StaffRoll	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_300_StaffRoll	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_310_StaffRoll	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_320_StaffRoll	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_330_StaffRoll	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_340_StaffRoll	= new List<ANM>();
	[SerializeField]
	List<ANM>	Data_350_StaffRoll	= new List<ANM>();

	/// <summary>
	/// Returns the stored list itself, not a copy, so a caller that adds or removes entries changes
	/// this object's data for every later caller. A value with no case, such as an integer cast to
	/// Enum_Anm_Kind outside the listed members, logs "error" and falls back to the generic cursor
	/// list. Adding a kind therefore needs a field here, a case below and a key string in
	/// ConvertStringToEnum, or it resolves to that fallback.
	/// </summary>
	public List<ANM>	Anim_Get(Enum_Anm_Kind anim_kind)
	{
		switch(anim_kind)
		{
			case Enum_Anm_Kind._010_GenericCursor:	return Data_010_GenericCursor;
			case Enum_Anm_Kind._020_NowLoading:	return Data_020_NowLoading;
			case Enum_Anm_Kind._030_AutoPlay_AutoSkip_AutoSave:	return Data_030_AutoPlay_AutoSkip_AutoSave;
			case Enum_Anm_Kind._040_GameOver:	return Data_040_GameOver;
			case Enum_Anm_Kind._050_Keyword_ANM:	return Data_050_Keyword_ANM;
			case Enum_Anm_Kind._060_CourageMeter:	return Data_060_CourageMeter;
			case Enum_Anm_Kind._100_LiarsArt:	return Data_100_LiarsArt;
			case Enum_Anm_Kind._110_Title:	return Data_110_Title;
			case Enum_Anm_Kind._120_BloodSplash:	return Data_120_BloodSplash;
			case Enum_Anm_Kind._121_BloodSplash:	return Data_121_BloodSplash;
			case Enum_Anm_Kind._130_MusicAppreciation:	return Data_130_MusicAppreciation;
			case Enum_Anm_Kind._140_ScreenTransition:	return Data_140_ScreenTransition;
			case Enum_Anm_Kind._150_LiarsArt_demo:	return Data_150_LiarsArt_demo;
			case Enum_Anm_Kind._160_InferenceLogic:	return Data_160_InferenceLogic;
			case Enum_Anm_Kind._170_SenseOfCrisisBG:	return Data_170_SenseOfCrisisBG;
			case Enum_Anm_Kind._180_BlackHaze:	return Data_180_BlackHaze;
			case Enum_Anm_Kind._190_Hand_of_zombie:	return Data_190_Hand_of_zombie;
			case Enum_Anm_Kind._200_Sparks:	return Data_200_Sparks;
			case Enum_Anm_Kind._210_SenseOfInsecurity:	return Data_210_SenseOfInsecurity;
			case Enum_Anm_Kind._220_ChoiceEffect:	return Data_220_ChoiceEffect;
			case Enum_Anm_Kind._240_VideoCamera_image:	return Data_240_VideoCamera_image;
			case Enum_Anm_Kind._250_StaffRoll:	return Data_250_StaffRoll;
			case Enum_Anm_Kind._260_RouteBranch_Effect:	return Data_260_RouteBranch_Effect;
			case Enum_Anm_Kind._270_ReleaseNotification:	return Data_270_ReleaseNotification;
			case Enum_Anm_Kind._280_StaffRoll:	return Data_280_StaffRoll;
			case Enum_Anm_Kind._290_StaffRoll:	return Data_290_StaffRoll;
			case Enum_Anm_Kind._300_StaffRoll:	return Data_300_StaffRoll;
			case Enum_Anm_Kind._310_StaffRoll:	return Data_310_StaffRoll;
			case Enum_Anm_Kind._320_StaffRoll:	return Data_320_StaffRoll;
			case Enum_Anm_Kind._330_StaffRoll:	return Data_330_StaffRoll;
			case Enum_Anm_Kind._340_StaffRoll:	return Data_340_StaffRoll;
			case Enum_Anm_Kind._350_StaffRoll:	return Data_350_StaffRoll;
		}
		// Reached only when no case matched; the message carries no kind, so the failing value has
		// to be traced from the caller.
		Debug.LogError("error");
		return Data_010_GenericCursor;
	}
}
