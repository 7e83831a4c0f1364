/// <summary>
/// Language kinds as GameInfo.LangKind holds them, eLang's numbers (1 Chinese, 2 English: Data_String gives Text
/// for 1 and Text2 for 2, Langeage_Texture has entries 0..2); NONE is no language chosen yet and jp, whose
/// flag is hidden, the next number.
/// </summary>
public enum LANGUAGE
{
    NONE = 0,
    cn = 1,
    en = 2,
    jp = 3,
}
