/// <summary>
/// Page that the shop opens on (rUI_Shop.ShopKind, as TUI_Shop switches on it: 1 the store, 2 the point counter, 3 the
/// store's fifth tab); Golden, the coin store, is 1.
/// </summary>
public enum eShopType
{
    Golden = 1,
}
