/// <summary>
/// Stop request for one sky son reel: reel id, the picture it stops on, and the line. Value type;
/// the fields are stored as passed.
/// </summary>
public struct rSkySonStopdown
{
	public int BarID;
	public eSkySonPic Pic;
	public int Line;

	public rSkySonStopdown(int vBarID, eSkySonPic vPic, int vLine)
	{
		BarID = vBarID;
		Pic = vPic;
		Line = vLine;
	}
}
