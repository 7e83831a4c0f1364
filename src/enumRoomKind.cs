/// <summary>
/// Mahjong room kinds as the room list sends them.
/// </summary>
public enum enumRoomKind
{
	NewPlayer = 0,
	HighPlayer,
	PlatinumPlayer,
	GoldPlayer,
	DiamondPlayer,
	Activty,
}
