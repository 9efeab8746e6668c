/*
 * Answers lookups against one DataBase_Class asset, which must be assigned through the inspector
 * or the _database setter before any getter runs. Each getter scans its table linearly and returns
 * the first record whose id matches exactly. On a miss it reports through ShowLog and returns
 * null, except get_Save_Text, which returns an empty string without logging. Text getters return
 * only the _text_eng field of the matched record, and Awake keeps the whole game object across
 * scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class Manager_DataBase : MonoSingleton<Manager_DataBase> {

	[SerializeField]
	DataBase_Class database;

	private string TAG = "Manager_DataBase";

	public DataBase_Class _database{
		set{database = value;}
	}

	void Awake(){
		DontDestroyOnLoad(this.gameObject);
	} // Awake

	/// <summary>
	/// If ids are duplicated, the earliest record in the list wins.
	/// </summary>
	public string get_Name(string id)
	{
		List<Name>	nameList = database.DataBaseName;

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._id_name == id)
			{
				return nameList[i]._name_text._text_eng;
			}
		}
		ShowLog(EnumLogKind.ERROR,"name not contain");
		return null;
	}

	/// <summary>
	/// Ids are 1-based positions, so id 1 reads element 0; an id of 0 or one above the count throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public FOAF GetFOAF(int id)
	{
		return database.DataBaseFOAF[id-1];
	}

	public string get_Save_Text(string id)
	{
		List<Save_Text_List>	list = database.DataBaseSaveTextList;

		for(int i = 0; i < list.Count; i++)
		{
			if(list[i]._id == id)
			{
				return list[i]._text._text_eng;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Logs the same "name not contain" text as get_Name, so the message alone does not tell the
	/// two lookups apart.
	/// </summary>
	public string get_End_List(string id)
	{
		List<EndingList>	nameList = database.DataBaseEndingList;

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._id == id)
			{
				return nameList[i]._name_text._text_eng;
			}
		}
		ShowLog(EnumLogKind.ERROR,"name not contain");
		return null;
	}

	public string get_FOAF_Name(string getFlag)
	{
		List<FOAF>	nameList = database.DataBaseFOAF;

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._check_get_flag == getFlag)
			{
				return nameList[i]._data_text._text_eng;
			}
		}
		ShowLog(EnumLogKind.ERROR,"flag not contain");
		return null;
	}

	public string get_Keyword(string id)
	{
		List<Keyword>	nameList = database.DataBaseKeyword;

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._id_keyword == id)
			{
				return nameList[i]._keyword_text._text_eng;
			}
		}
		ShowLog(EnumLogKind.ERROR,"keyword not contain");
		return null;
	}


	public List<text_info> get_logic_char_text(string id)
	{
		List<Logic_Char_Text>	nameList = database.DataBaseLogicCharText;

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._id_logic == id)
			{
				return nameList[i]._text_info;
			}
		}
		ShowLog(EnumLogKind.ERROR,"get_logic_char_text not contain");
		return null;
	}


	/// <summary>
	/// Two-level lookup: the group comes from get_logic_char_text and is scanned directly, so id
	/// must name an existing group; index is then matched against _id_text.
	/// </summary>
	public text_info get_logic_char_textinfo(string id,string index)
	{
		List<text_info>	nameList = get_logic_char_text(id);

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._id_text == index)
			{
				return nameList[i];
			}
		}
		ShowLog(EnumLogKind.ERROR,"get_logic_char_textinfo not contain");
		return null;
	}



	public List<Slot_id> get_slot_list(string id)
	{
		List<Slot>	nameList = database.DataBaseLogicSlotData;

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._logic_id == id)
			{
				return nameList[i]._slot_id;
			}
		}
		ShowLog(EnumLogKind.ERROR,"Liarsart_Data not contain");
		return null;
	}

	/// <summary>
	/// Same two-step pattern: find the Slot by logic id, then the Slot_id whose _slot_id equals
	/// slotNum as a string, so id must exist in DataBaseLogicSlotData.
	/// </summary>
	public Slot_id get_slot_id(string id,string slotNum)
	{
		List<Slot_id>	nameList = get_slot_list(id);

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._slot_id == slotNum)
			{
				return nameList[i];
			}
		}
		ShowLog(EnumLogKind.ERROR,"Liarsart_Data not contain");
		return null;
	}

	public List<Liarsart_Data> get_Liarsart_list(string id)
	{
		List<Liarsart>	nameList = database.DataBaseLiarsart;

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._id_liarsart == id)
			{
				return nameList[i]._liarsart_data;
			}
		}
		ShowLog(EnumLogKind.ERROR,"Liarsart_Data not contain");
		return null;
	}

	public List<Selectinfo_Data> get_Selectinfo_Data_list(string id)
	{
		List<Selectinfo>	nameList = database.DataBaseSelectinfo;

		for(int i = 0; i < nameList.Count; i++)
		{
			if(nameList[i]._id_Selectinfo == id)
			{
				return nameList[i]._Selectinfo_data;
			}
		}
		ShowLog(EnumLogKind.ERROR,"Selectinfo_Data not contain");
		return null;
	}

	public List<string> get_Logic_char_Info(string id)
	{
		List<Logic_Char_Info>	char_info_Data = database.DataBaseLogicCharInfo;
		// Manager_Game's _story_kind is parsed as an integer and used as a zero-based index, so
		// "0" selects the first Logic_Char_Info; a non-numeric value throws FormatException.
		List<Logic_Char_Flag>	logic_Data = char_info_Data[int.Parse(MonoSingleton<Manager_Game>.instance._story_kind)]._flag;

		for(int i = 0; i < logic_Data.Count; i++)
		{
			if(logic_Data[i]._id == id)
			{
				return logic_Data[i]._check_flag;
			}
		}
		ShowLog(EnumLogKind.ERROR,"get_Logic_char_Info not contain");
		return null;
	}

	/// <summary>
	/// Searches every Selectinfo group's data in order, so _id_unique should be unique across
	/// groups; the first hit wins.
	/// </summary>
	public Selectinfo_Data get_Selectinfo_Data(string unique_ID)
	{
		List<Selectinfo>	nameList = database.DataBaseSelectinfo;

		for(int i = 0; i < nameList.Count; i++)
		{
			List<Selectinfo_Data>	selectinfoList = nameList[i]._Selectinfo_data;
			for(int j = 0; j < selectinfoList.Count; j++)
			{
				if(selectinfoList[j]._id_unique == unique_ID)
				{
					return selectinfoList[j];
				}
			}
		}
		ShowLog(EnumLogKind.ERROR,"Selectinfo_Data not contain");
		return null;
	}

	public Logic_Slot	get_logic_slot(string logic_id)
	{
		List<Logic_Slot>	logicSloteDataBase = database.DataBaseLogicSlot;
		for(int i = 0;i<logicSloteDataBase.Count;i++)
		{
			if(logicSloteDataBase[i]._id_logic == logic_id)
			{
				return logicSloteDataBase[i];
			}
		}

		ShowLog(EnumLogKind.ERROR,"Logic_Slot not contain");
		return null;
	}

	public Logic_Sprite	get_logic_sprite(string logic_id)
	{
		List<Logic_Sprite>	logicSpriteDataBase = database.DataBaseLogicSprite;
		for(int i = 0;i<logicSpriteDataBase.Count;i++)
		{
			if(logicSpriteDataBase[i]._id_logic == logic_id)
			{
				return logicSpriteDataBase[i];
			}
		}

		ShowLog(EnumLogKind.ERROR,"Logic_Sprite not contain");
		return null;
	}

	public List<ANM>	get_anm(string anm_name,EnumLanguage language)
	{
		Language_Anim	lang = new Language_Anim();
		
		// Always takes element 2 of DataBaseLanguageAnim. The key is then mapped to an enum, and
		// an unknown key resolves to the generic cursor list.
		lang	= database.DataBaseLanguageAnim[2];
				
		Enum_Anm_Kind	E_anm = database.ConvertStringToEnum(anm_name);
		return lang.Anim_Get(E_anm);
	}

	/// <summary>
	/// Every failed lookup above passes its message here with EnumLogKind.ERROR.
	/// </summary>
	public void ShowLog(EnumLogKind kind,string text)
	{
		
	}
}
