public enum eLoginType
{
    /// <summary>
    /// 普通登入
    /// </summary>
    COMMON = 0,
    /// <summary>
    /// FB登入
    /// </summary>
    FACEBOOK,
    /// <summary>
    /// 快速登入 (新帳號生成)
    /// </summary>
    QUICK,
    /// <summary>
    /// Jumps from QUICK = 2 to 27; the values 3 to 26 are unused.
    /// </summary>
    GFIRST = 27,
    WECHAT = 28,
    /// <summary>
    /// NONE is 29, not 0, so default(eLoginType) is COMMON.
    /// </summary>
    NONE = 29
};
