/// <summary>
/// Language kinds compared with GameInfo.LangKind; THAI has no number in the code, so it takes the one after
/// LANGUAGE's kinds.
/// </summary>
public enum eLanguageIndex
{
    THAI = 4,
}
