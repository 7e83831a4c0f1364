/// <summary>
/// There is no None member: Start is zero and the default value, and GetJPFail is fourteen.
/// </summary>
public enum eOC_AudPrize
{
    Start,
    Link,
    NoPrize,
    Chance,
    Bonus2,
    Bonus3,
    Bonus5,
    SeaParadice,
    PipeFail,
    Water,
    RushFail,
    RushSuccess,
    RushFinish,
    GetJP,
    GetJPFail
}
