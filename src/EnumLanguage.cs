// The language of the text (only a field type: the language folder is fixed by Manager_CommonData.Get_Language).
public enum EnumLanguage
{
}
