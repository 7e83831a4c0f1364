/// <summary>
/// Little game status as the ask god prize list reads it; the same values as eLittleGameContinue.
/// </summary>
public enum eLittleGameStatus
{
	None = 0,
	Continue = 1,
	Now = 2,
}
