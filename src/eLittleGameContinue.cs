/// <summary>
/// Little game status (TLittleGameMgr.Status, a byte) as the ask god table reads it: 0 nothing to
/// resume, 1 resume in the choosing step, 2 resume with a prize to take.
/// </summary>
public static class eLittleGameContinue
{
	public const byte None = 0;
	public const byte OneRound = 1;
	public const byte ReEnter = 2;
}
