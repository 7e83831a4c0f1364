/// <summary>
/// Stop request for one new hero reel: reel id, the picture it stops on, and the line. Value type;
/// the fields are stored as passed.
/// </summary>
public struct rNewHeroStopdown
{
	public int BarID;
	public eNewHeroPic Pic;
	public int Line;

	public rNewHeroStopdown(int vBarID, eNewHeroPic vPic, int vLine)
	{
		BarID = vBarID;
		Pic = vPic;
		Line = vLine;
	}
}
