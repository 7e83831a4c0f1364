/*
 * Plain value record tying an ID, a material name and an island symbol to a Vector3 angle.
 */
using UnityEngine;

public struct rIslandAngle
{
	public int ID;
	public string Mat;
	public eIslandPic Kind;
	public Vector3 Angle;

	public rIslandAngle(int vID, string vMat, eIslandPic vKind, Vector3 vAngle)
	{
		ID = vID;
		Mat = vMat;
		Kind = vKind;
		Angle = vAngle;
	}
}
