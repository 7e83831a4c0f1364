/// <summary>
/// Red dog auto-play: the base stop limits plus auto open, auto double (at a gap of mAutoDouble or
/// more), and the rounds played so far.
/// </summary>
public class TRedDogAutoStop : TBaseSlotAutoStop
{
	public bool bAutoOpen;
	public bool bAutoDouble;
	public bool bCanDouble;
	public bool bFirstBet;
	public int mAutoDouble;
	public int mAutoCount;

	public TRedDogAutoStop()
	{
		bAutoOpen = false;
		bAutoDouble = false;
		bCanDouble = false;
		bFirstBet = false;
		mAutoDouble = 7;
		mAutoCount = 0;
	}
}
