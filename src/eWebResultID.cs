/// <summary>
/// Result codes of the web server's replies; 0 is success (as OUITopBar and OUIPromotion read rResult.Result).
/// </summary>
public enum eWebResultID
{
    OK = 0,
}
