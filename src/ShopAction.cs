/// <summary>
/// Sub numbers of the shop group 253; BUY_ITEM is 1, the draw request that OUIShopInfo sends as 253/1.
/// </summary>
public enum ShopAction
{
    BUY_ITEM = 1,
}
