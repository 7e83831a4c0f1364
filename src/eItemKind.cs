/// <summary>
/// Item kinds and item requests. All is 0 (the free-prize list shows every entry for kind 0), MobileUseItem is
/// sub 1 of EVENT_ID.PROD_COMMON (answered on 8/1); SuperBet, an item-data kind that nothing fixes, takes the next
/// free number.
/// </summary>
public enum eItemKind
{
    All = 0,
    MobileUseItem = 1,
    SuperBet = 2,
}
