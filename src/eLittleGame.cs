/// <summary>
/// Little game requests on group 41 (the numbers the ask god table sends): leave 2, shoot 3,
/// settle 4 (Rcv_041_004), change coin 6.
/// </summary>
public static class eLittleGame
{
	public const byte EXITTABLE = 2;
	public const byte REQUESTSELECT = 3;
	public const byte REQUESTTIMEOUT = 4;
	public const byte REQUESTCOIN = 6;
}
