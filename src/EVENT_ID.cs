/// <summary>
/// Main message numbers of the item requests: PROD_COMMON is group 8 (the item-use reply, Rcv_008_001), PROD_BUYBACK_COMMON
/// group 7 (the lucky-wheel replies, Rcv_007_001..003).
/// </summary>
public enum EVENT_ID
{
    PROD_BUYBACK_COMMON = 7,
    PROD_COMMON = 8,
}
