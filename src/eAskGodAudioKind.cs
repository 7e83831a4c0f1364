/// <summary>
/// Eight sequential values, running from None at zero to GetMoney at seven.
/// </summary>
public enum eAskGodAudioKind
{
    None,
    Start,
    Switch,
    Bua1,
    Bua2,
    Win,
    Lose,
    GetMoney
}
