/// <summary>
/// Labels of one red dog rank row.
/// </summary>
public class rRedDogRank
{
	public UILabel Name;
	public UILabel Money;
}
