/// <summary>
/// Error bytes of the slot table list reply (0 is success, so the errors number from 1 in first-use order).
/// </summary>
public enum eErrCode
{
    Err_NewbieflagEnoughVictory = 1,
    Err_GameStatus = 2,
    Err_NotAllowedToIpIntoGame = 3,
    Err_BackpackEmptyGold = 4,
    Err_RoleNotStartbagnum = 5,
}
