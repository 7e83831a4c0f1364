/// <summary>
/// Main message numbers; passed to SendMessage without a cast, so bytes. The little games
/// (ask god, basketball) are group 41.
/// </summary>
public static class eProtocol
{
	public const byte LITTLEGAME = 41;
}
