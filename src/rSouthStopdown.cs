/// <summary>
/// Stop request for one south reel: reel id, the picture it stops on, and the line. Value type;
/// the fields are stored as passed.
/// </summary>
public struct rSouthStopdown
{
	public int BarID;
	public eSouthPic Pic;
	public int Line;

	public rSouthStopdown(int vBarID, eSouthPic vPic, int vLine)
	{
		BarID = vBarID;
		Pic = vPic;
		Line = vLine;
	}
}
