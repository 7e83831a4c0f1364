/// <summary>
/// Main message numbers of the games that send on their own group: GameKind is the mahjong group 34 (its table
/// list answers on 34/18), MowCowSlot the mow cow slot's group 42.
/// </summary>
public enum EKEngineGame
{
    GameKind = 34,
    MowCowSlot = 42,
}
