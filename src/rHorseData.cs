/// <summary>
/// Widgets of one horse on the bet board: its rating and name.
/// </summary>
public class rHorseData
{
	public OUINum Score;
	public UILabel HorseName;
}
