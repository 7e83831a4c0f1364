/// <summary>
/// Keys of the exchange table rows that the exchange request reads its version from; nothing fixes the value, numbered from 0.
/// </summary>
public enum eConvertFormatKind
{
    Send = 0,
}
