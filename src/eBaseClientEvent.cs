/// <summary>
/// Sub numbers of the table-game requests; the replies come back on the same pair: the table list is sub 18
/// of each table-game group (18/18, 20/18, 30/18, 34/18 …) and the direct join is sub 19 (18/19, 20/19, 31/19),
/// except NiuNiu, whose join answers on 22/22.
/// </summary>
public enum eBaseClientEvent
{
    REQ_BJ_TABLE_INFO = 18,
    REQ_BJ_JOIN = 19,
    REQ_BJ_JOIN_GLADXQ = 22,
    REQ_BINGO_TABLE_INFO = 18,
}
