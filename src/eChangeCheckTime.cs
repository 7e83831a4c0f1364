/// <summary>
/// Delivery time written into an exchange record; nothing fixes the values, numbered from 0.
/// </summary>
public enum eChangeCheckTime
{
    Day = 0,
    Night = 1,
}
