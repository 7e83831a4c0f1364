/// <summary>
/// What the phone-authentication screen is opened for (its int parameter: slots open it with 1, the keeper's
/// bonus change with 2); UserInfo, which nothing fixes, is numbered from 0.
/// </summary>
public enum ePhoneAuth
{
    UserInfo = 0,
}
