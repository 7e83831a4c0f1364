/// <summary>
/// Mahjong play types: 0 fast, 1 one round.
/// </summary>
public enum enumPlayerType
{
	Fast = 0,
	Once = 1,
}
