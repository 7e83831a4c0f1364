/// <summary>
/// Sub numbers of the treasure slot server; passed to SendMessage without a cast, so a byte.
/// </summary>
public static class eMsgSub_CARRAY
{
    public const byte MSG_GCD_SLOT_INTO = 10;
}
