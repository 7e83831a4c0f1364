/// <summary>
/// One horse race bet as sent: the bet number (1-based) and the amount.
/// </summary>
public class rHorseBetData
{
	public byte Kind;
	public ushort Money;
}
