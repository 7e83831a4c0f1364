/// <summary>
/// String-table ids of the count-down texts (days/hours/minutes left); nothing fixes them, numbered from 0 in first-use order.
/// </summary>
public enum eDataTextCommon
{
    RULE_DAYDOWN = 0,
    RULE_HOURDOWN = 1,
    RULE_MINUTEDOWN = 2,
    RULE_DAYDOWN_V2 = 3,
}
