/// <summary>
/// Nine sequential stages, running from None at zero to Banlance at eight.
/// </summary>
public enum eGradBankerCowStatus
{
     None,
     Wait,
     NewGame,
     GrabBanker,
     PlayerGB,
     BetRate,
     SendCard,
     SelectCard,
     Banlance
}
