/// <summary>
/// Language kinds compared with the byte GameInfo.LangKind; the values are those of eLang.
/// </summary>
public static class eLangKind
{
    public const byte TRADITIONAL_CHINESE = (byte)eLang.TW;
    public const byte ENGLISH = (byte)eLang.EN;
    public const byte en_US = (byte)eLang.EN;
}
