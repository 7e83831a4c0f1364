/// <summary>
/// There is no None member, so VIPDetail, at zero, is the default value.
/// </summary>
public enum eInfoDetail
{
    VIPDetail,
    Transfer,
    FreeGift
}
