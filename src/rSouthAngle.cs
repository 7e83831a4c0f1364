using UnityEngine;

/// <summary>
/// One position of a south reel: its number, picture material, picture and the reel angle that
/// shows it in the middle row.
/// </summary>
public struct rSouthAngle
{
	public int ID;
	public string Mat;
	public eSouthPic Kind;
	public Vector3 Angle;

	public rSouthAngle(int vID, string vMat, eSouthPic vKind, Vector3 vAngle)
	{
		ID = vID;
		Mat = vMat;
		Kind = vKind;
		Angle = vAngle;
	}
}
