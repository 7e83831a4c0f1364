/// <summary>
/// Sub numbers of the lobby's own requests, answered on the same pair: 14/4 the slot table list, 14/19 the
/// experience table list, 14/6 the guest entry into a game, 27/5 the Myth table list, 27/1 the Myth entry,
/// 41/5 the little-game list.
/// </summary>
public enum eClientEvent
{
    REQ_ISLAND_COUNTRY_TABLE_INFO = 5,
    REQ_ISLAND_COUNTRY_TABLE_JOIN = 1,
    REQ_JOKERZIP_TABLE_INFO = 5,
    REQ_MAINHALL_TEST_COUNTRY_JOIN = 6,
    REQ_MAINHALL_COUNTRY_TABLE_INFO = 4,
    REQ_TAIWAN_COUNTRY_TABLE_INFO = 19,
}
