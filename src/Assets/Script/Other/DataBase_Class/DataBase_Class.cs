/*
 * A ScriptableObject asset that stores the game's lookup tables as serialized lists, one list per
 * record type. Manager_DataBase scans these lists linearly by id and answers with the first match.
 * The asset also turns animation key strings into Enum_Anm_Kind values, which Manager_DataBase
 * hands to a Language_Anim entry to pick an animation list. The lists start empty and are filled
 * through the serialized asset, so their order is whatever the asset holds.
 */
using UnityEngine;
using System.Collections.Generic;



public class DataBase_Class : ScriptableObject
{
	[SerializeField]
	public List<Name>	DataBaseName	= new List<Name>();
	[SerializeField]
	public List<Keyword>	DataBaseKeyword	= new List<Keyword>();
	[SerializeField]
	public List<Liarsart>	DataBaseLiarsart	= new List<Liarsart>();
	[SerializeField]
	public List<Selectinfo>	DataBaseSelectinfo	= new List<Selectinfo>();
	[SerializeField]
	public List<Logic_Slot>	DataBaseLogicSlot	= new List<Logic_Slot>();
	[SerializeField]
	public List<Logic_Sprite>	DataBaseLogicSprite	= new List<Logic_Sprite>();
	[SerializeField]
	public List<Logic_Keyword>	DataBaseLogicKeyword	= new List<Logic_Keyword>();
	[SerializeField]
	public List<Logic_Char_Info>	DataBaseLogicCharInfo	= new List<Logic_Char_Info>();
	[SerializeField]
	public List<Logic_Char_Text>	DataBaseLogicCharText	= new List<Logic_Char_Text>();
	[SerializeField]
	public List<Slot>	DataBaseLogicSlotData	= new List<Slot>();
	[SerializeField]
	public List<FOAF>	DataBaseFOAF	= new List<FOAF>();
	[SerializeField]
	public List<Language_Anim>	DataBaseLanguageAnim	= new List<Language_Anim>();
	[SerializeField]
	public List<EndingList>	DataBaseEndingList	= new List<EndingList>();
	[SerializeField]
	public List<Save_Text_List>	DataBaseSaveTextList	= new List<Save_Text_List>();

	/// <summary>
	/// Maps an authored key to its enum member by exact, case-sensitive match; the keys keep the
	/// apostrophe of "Liar'sArt" while the members drop it. Any string without a case, null
	/// included, falls through to _010_GenericCursor with no log, so a misspelt key shows the
	/// generic cursor animation. Each case must stay paired with a case in Language_Anim.Anim_Get.
	/// </summary>
	public Enum_Anm_Kind ConvertStringToEnum(string str)
	{
		switch(str)
		{
			case "010_GenericCursor":	return Enum_Anm_Kind._010_GenericCursor;
			case "020_NowLoading":	return Enum_Anm_Kind._020_NowLoading;
			case "030_AutoPlay_AutoSkip_AutoSave":	return Enum_Anm_Kind._030_AutoPlay_AutoSkip_AutoSave;
			case "040_GameOver":	return Enum_Anm_Kind._040_GameOver;
			case "050_Keyword_ANM":	return Enum_Anm_Kind._050_Keyword_ANM;
			case "060_CourageMeter":	return Enum_Anm_Kind._060_CourageMeter;
			case "100_Liar'sArt":	return Enum_Anm_Kind._100_LiarsArt;
			case "110_Title":	return Enum_Anm_Kind._110_Title;
			case "120_BloodSplash":	return Enum_Anm_Kind._120_BloodSplash;
			case "121_BloodSplash":	return Enum_Anm_Kind._121_BloodSplash;
			case "130_MusicAppreciation":	return Enum_Anm_Kind._130_MusicAppreciation;
			case "140_ScreenTransition":	return Enum_Anm_Kind._140_ScreenTransition;
			case "150_Liar'sArt_demo":	return Enum_Anm_Kind._150_LiarsArt_demo;
			case "160_InferenceLogic":	return Enum_Anm_Kind._160_InferenceLogic;
			case "170_SenseOfCrisisBG":	return Enum_Anm_Kind._170_SenseOfCrisisBG;
			case "180_BlackHaze":	return Enum_Anm_Kind._180_BlackHaze;
			case "190_Hand_of_zombie":	return Enum_Anm_Kind._190_Hand_of_zombie;
			case "200_Sparks":	return Enum_Anm_Kind._200_Sparks;
			case "210_SenseOfInsecurity":	return Enum_Anm_Kind._210_SenseOfInsecurity;
			case "220_ChoiceEffect":	return Enum_Anm_Kind._220_ChoiceEffect;
			case "240_VideoCamera_image":	return Enum_Anm_Kind._240_VideoCamera_image;
			case "250_StaffRoll":	return Enum_Anm_Kind._250_StaffRoll;
			case "260_RouteBranch_Effect":	return Enum_Anm_Kind._260_RouteBranch_Effect;
			case "270_ReleaseNotification":	return Enum_Anm_Kind._270_ReleaseNotification;
			case "280_StaffRoll":	return Enum_Anm_Kind._280_StaffRoll;
			case "290_StaffRoll":	return Enum_Anm_Kind._290_StaffRoll;
			case "300_StaffRoll":	return Enum_Anm_Kind._300_StaffRoll;
			case "310_StaffRoll":	return Enum_Anm_Kind._310_StaffRoll;
			case "320_StaffRoll":	return Enum_Anm_Kind._320_StaffRoll;
			case "330_StaffRoll":	return Enum_Anm_Kind._330_StaffRoll;
			case "340_StaffRoll":	return Enum_Anm_Kind._340_StaffRoll;
			case "350_StaffRoll":	return Enum_Anm_Kind._350_StaffRoll;
		}

		return Enum_Anm_Kind._010_GenericCursor;
	}

	void Awake(){
		DontDestroyOnLoad(this);
	} // Awake
}// class
