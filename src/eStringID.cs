/// <summary>
/// String-table ids of the table list's filter texts. SORTKIND_ALL is 45004, the text TUI_Select puts in the
/// filter when it resets it to SortAll; nothing fixes the others, which sit beside it in ids nothing else uses.
/// </summary>
public enum eStringID
{
    SORTKIND_ALL = 45004,
    SORTKIND_1_50 = 45005,
    SORTKIND_0 = 45006,
    SORTKIND_100 = 45007,
    SORTKIND_UPPER = 45009,
    SORTKIND_100MORE = 45010,
    OUITABLELIST_SORTERROR = 45012,
}
