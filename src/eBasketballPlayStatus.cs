/// <summary>
/// Little game status as the basketball prize list reads it; the same values as eTableGameStatus.
/// </summary>
public enum eBasketballPlayStatus
{
	None = 0,
	Play = 1,
	Shooting = 2,
}
