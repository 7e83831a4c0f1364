/// <summary>
/// Web payment channels that open the MyCard screen (rUI_MyCardList.Kind). MyCard is 102, the kind TUI_MyCard
/// titles "MyCard"; the others follow in the order of the shop's channel buttons (TUI_MyCard titles 103..106).
/// </summary>
public enum eWebShopKind
{
    MyCard = 102,
    Garena = 103,
    GASH = 104,
    Twn_mobile = 105,
    Product_Test = 106,
    ZPEY = 107,
}
