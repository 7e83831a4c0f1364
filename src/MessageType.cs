/// <summary>
/// Main message numbers of the shop requests; SHOP is group 253 (OUIShopInfo sends the same draw request as 253/1).
/// </summary>
public enum MessageType
{
    SHOP = 253,
}
