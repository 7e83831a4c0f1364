/// <summary>
/// Little game status (TLittleGameMgr.Status, a byte) as the basketball table reads it; the same
/// values as eLittleGameContinue.
/// </summary>
public static class eTableGameStatus
{
	public const byte TGS_DOING = 0;
	public const byte TGS_CONTINUE_SELECT = 1;
	public const byte TGS_CONTINUE_GET = 2;
}
