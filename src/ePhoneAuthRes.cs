/// <summary>
/// Result codes of the phone-authentication web replies; 0 is success, as for every web result.
/// </summary>
public enum ePhoneAuthRes
{
    Ok = 0,
}
