/// <summary>
/// Value record of where a joker symbol stops: bar ID, symbol and line.
/// </summary>
public struct rJokerStopdown
{
	public int BarID;
	public eJokerPic Pic;
	public int Line;

	public rJokerStopdown(int vBarID, eJokerPic vPic, int vLine)
	{
		BarID = vBarID;
		Pic = vPic;
		Line = vLine;
	}
}
