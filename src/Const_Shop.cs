/// <summary>
/// Kinds of the market rows (rMarket.Kind, OUIShopInfo.Kind). Nothing fixes them, so they are numbered in
/// first-use order, skipping 3, which OUIShopInfo's switch keeps for item rows.
/// </summary>
public static class Const_Shop
{
    public const int MARKET_SINGLE_CACHAPON = 0;
    public const int MARKET_ITEM_TICKET = 1;
    public const int MARKET_GOLD_BUY = 2;
    public const int MARKET_CREDIT_CARD = 4;
    public const int MARKET_HOUSE_GOLD_BUY = 5;
}
