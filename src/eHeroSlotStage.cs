/// <summary>
/// Normal is an alias of None, value zero; Bet through Balance run from one to six.
/// </summary>
public enum eHeroSlotStage
{
    None,
    Bet,
    StartUp,
    StopBar1,
    StopBar2,
    StopBar3,
    Balance,
    Normal = None
}
