/// <summary>
/// Nine sequential values, running from None at zero to ArtWord at eight.
/// </summary>
public enum eSkySonSound
{
    None,
    Bet, StartUp, Stop, PrizeSound, Punch, BonusMusic, InBonus, ArtWord
}
