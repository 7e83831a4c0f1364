/// <summary>
/// Which market rows the shop list shows: GooglePay the coin offers bought through the store, CreditCard the card
/// offers (OUIShopInfo buys those through the card path), so each is the market kind of its rows.
/// </summary>
public enum eShopKind
{
    GooglePay = Const_Shop.MARKET_GOLD_BUY,
    CreditCard = Const_Shop.MARKET_CREDIT_CARD,
}
