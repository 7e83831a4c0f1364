public enum eDownData
{
    /// <summary>
    /// None = 0 is the default. Compare is 2.
    /// </summary>
    None,
    Cover,
    Compare  //不用DownLoad Server 的資料比對
}
