/// <summary>
/// Values start with Eat at zero and end with None at twenty-four, so a field left at its default
/// reads as Eat rather than None.
/// </summary>
public enum eMahjongEffectKind
{
    Eat,
    Bump,
    Bar,
    Listen,
    Hu,
    ChangeFlower,
    Lose,
    SelfTouch,
    OneColor,
    SkyHu,      //天胡
    GroundHu,   //地胡
    PeopleHu,   //人胡
    NoWinNoLose,//平
    GetTile,
    CharOneColor,
    OtherOneColor,
    BigFour,
    SmallFour,
    BigThree,
    SmallThree,
    BumpBump,
    Miji,
    NightGod,
    MoveSeat,
    None
}
