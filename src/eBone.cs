public enum eBone
{
    /// <summary>
    /// 一般動作
    /// </summary>
    Common,
    /// <summary>
    /// Values follow on from Common = 0, so RestALL is 1 and Orginal is 2.
    /// </summary>
    RestALL,
    Orginal
}
