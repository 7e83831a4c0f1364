/// <summary>
/// Value record of where an island symbol stops: bar ID, symbol and line.
/// </summary>
public struct rIslandStopdown
{
	public int BarID;
	public eIslandPic Pic;
	public int Line;

	public rIslandStopdown(int vBarID, eIslandPic vPic, int vLine)
	{
		BarID = vBarID;
		Pic = vPic;
		Line = vLine;
	}
}
