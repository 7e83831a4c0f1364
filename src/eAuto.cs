/// <summary>
/// Mahjong auto play as sent and replied: 0 off, 1 on.
/// </summary>
public enum eAuto
{
	OFF = 0,
	ON = 1,
}
