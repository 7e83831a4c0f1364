/// <summary>
/// Kind of table hall sent with a table-game join; nothing fixes the value, numbered from 0.
/// </summary>
public enum eBJTableType
{
    MainHall = 0,
}
