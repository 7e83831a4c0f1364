/// <summary>
/// Steps of a basketball shot, kept in a byte (the ask god table numbers its steps the same way).
/// </summary>
public static class eSatusKind
{
	public const byte None = 0;
	public const byte DoStart = 1;
	public const byte PlayBasketballAni = 2;
	public const byte PlayResultAni = 3;
	public const byte ContinueAvtive = 4;
	public const byte RefreshMoney = 5;
	public const byte RefreshPlayerMoney = 6;
}
