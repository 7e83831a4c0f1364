using UnityEngine;

/// <summary>
/// One position of a sky son reel: its number, picture material, picture and the reel angle that
/// shows it in the middle row.
/// </summary>
public struct rSkySonAngle
{
	public int ID;
	public string Mat;
	public eSkySonPic Kind;
	public Vector3 Angle;

	public rSkySonAngle(int vID, string vMat, eSkySonPic vKind, Vector3 vAngle)
	{
		ID = vID;
		Mat = vMat;
		Kind = vKind;
		Angle = vAngle;
	}
}
