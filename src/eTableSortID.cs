/// <summary>
/// Filters of the slot table list; a table is kept when the filter equals its status (eSlotStatus: 0 free,
/// 1 used, 2 saved), SortAll (3, eSlotStatus.ALL) keeps every table, and the filter button cycles 0..3.
/// </summary>
public enum eTableSortID
{
    SortTotalUnder50 = 0,
    SortTotalUnder100 = 1,
    SortTotal = 2,
    SortAll = 3,
}
