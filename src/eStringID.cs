/// <summary>
/// String-table ids of the table list's filter texts. SORTKIND_ALL is 45004, the text TUI_Select puts in the
/// filter when it resets it to SortAll; nothing fixes the others, numbered from 0 in first-use order.
/// </summary>
public enum eStringID
{
    SORTKIND_ALL = 45004,
    SORTKIND_1_50 = 0,
    SORTKIND_0 = 1,
    SORTKIND_100 = 2,
    SORTKIND_UPPER = 3,
    SORTKIND_100MORE = 4,
    OUITABLELIST_SORTERROR = 5,
}
