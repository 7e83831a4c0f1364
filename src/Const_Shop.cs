/// <summary>
/// Kinds of the market rows (rMarket.Kind, OUIShopInfo.Kind): GOLD_BUY and CREDIT_CARD are Const_Market's
/// MARKET_GMONEY and MARKET_CREDITCARD, ITEM_TICKET the shop list's product tab kind 2; HOUSE_GOLD_BUY takes the
/// free 1 (3 is kept for item rows).
/// </summary>
public static class Const_Shop
{
    public const int MARKET_SINGLE_CACHAPON = 0;
    public const int MARKET_ITEM_TICKET = 2;
    public const int MARKET_GOLD_BUY = 5;
    public const int MARKET_CREDIT_CARD = 8;
    public const int MARKET_HOUSE_GOLD_BUY = 1;
}
