/// <summary>
/// Parameters of the shop screens (Shop, ShopList, Recharge, InsuranceBox, WithDrawal, Promotion).
/// A class, since some screens take it with "as".
/// </summary>
public class rUI_Shop
{
    /// <summary>
    /// Page to open: 1 the store, 2 the point counter, 3 the store's fifth tab.
    /// </summary>
    public int ShopKind;

    /// <summary>
    /// Market kind that the shop list shows.
    /// </summary>
    public int ShopNum;

    public rUI_Shop(int vShopKind, int vShopNum)
    {
        this.ShopKind = vShopKind;
        this.ShopNum = vShopNum;
    }
}
