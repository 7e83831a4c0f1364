/// <summary>
/// Market kind that the shop list shows first (rUI_Shop.ShopNum); nothing fixes None, numbered from 0.
/// </summary>
public enum eShopProdType
{
    None = 0,
}
