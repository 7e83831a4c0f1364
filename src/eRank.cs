public enum eRank
{
    /// <summary>
    /// UP is 1, NOCHANGE is 2, DOWN is 3.
    /// </summary>
    NONE = 0,
    UP, //上升
    NOCHANGE,//不變
    DOWN//下降
}
