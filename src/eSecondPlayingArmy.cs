/// <summary>
/// Table game kinds of the black jack family; the ones the lobby knows take the eGameKind value.
/// </summary>
public enum eSecondPlayingArmy
{
	BJ = (int)eGameKind.BlackJack,
	BACCARAT = (int)eGameKind.Baccarat,
	RED_DOG = (int)eGameKind.RedDog,
	SUPER_TRIBLE_POKER = 100,
	CHARACTER_GAME = 101,
	ANTE,
	WM_ANTE,
	DOUBLE_HOLDEM,
}
