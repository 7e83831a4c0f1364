/// <summary>
/// Result is the numeric outcome, and ResultString is its status code as text.
/// </summary>
public class rPlayerPhoneAuth
{
    /// <summary>
    /// 手機號碼認證結果
    /// </summary>
    public int Result;

    /// <summary>
    /// 手機號碼認證結果狀態碼字串
    /// </summary>
    public string ResultString;
}
