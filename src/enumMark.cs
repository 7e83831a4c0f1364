/// <summary>
/// State of one bit read by Tools.Get_ArrayMark: 0 when the bit is clear.
/// </summary>
public enum enumMark
{
    Clear = 0,
}
