/// <summary>
/// Values handed to the two-button message's buttons; nothing fixes them, numbered from 0.
/// </summary>
public enum eHaveBtnMsg
{
    Camera_Photo = 0,
}
