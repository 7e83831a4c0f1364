/// <summary>
/// String-table ids of default texts; nothing fixes them, numbered from 0.
/// </summary>
public enum eDefaultData
{
    NotifiTitle = 0,
}
