/// <summary>
/// Values run from None at 0 to NoCow at 15. The OX-prefixed members are aliases with the values of
/// CowOne through CowNine, so each pair of names is interchangeable.
/// </summary>
public enum eGrabBankerCowKind
{
    None,
    FiveSmallCow,
    FourOfKind,
    FiveFlower,
    FourFlower,
    CowCow,
    CowNine,
    CowEight,
    CowSeven,
    CowSix,
    CowFive,
    CowFour,
    CowThree,
    CowTwo,
    CowOne,
    NoCow,
    OXRA = CowOne,
    OXTFO = CowTwo,
    OXTHREE = CowThree,
    OXFOUR = CowFour,
    OXFIVE = CowFive,
    OXSIX = CowSix,
    OXSEVEN = CowSeven,
    OXEIGHT = CowEight,
    OXNINE = CowNine
}
