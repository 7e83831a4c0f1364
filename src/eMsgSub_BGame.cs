/// <summary>
/// Sub numbers of the table-game servers, handed to SendMessage without a cast, so bytes; no reply fixes
/// MSG_GCD_B_SYSTEM, numbered from 0.
/// </summary>
public static class eMsgSub_BGame
{
    public const byte MSG_GCD_B_SYSTEM = 0;
}
