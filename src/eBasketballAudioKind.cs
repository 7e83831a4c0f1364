/// <summary>
/// Eight values from None at 0 to GetMoney at 7; Hit1 and Hit2 take 3 and 4.
/// </summary>
public enum eBasketballAudioKind
{
    None,
    Start,
    Switch,
    Hit1,
    Hit2,
    Win,
    Lose,
    GetMoney
}
