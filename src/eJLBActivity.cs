/// <summary>
/// Keys of activity rows; nothing fixes them, numbered from 0.
/// </summary>
public enum eJLBActivity
{
    NormalActivity = 0,
}
