/*
 * Joker-symbol counterpart of the island angle record: ID, material name, symbol and Vector3
 * angle.
 */
using UnityEngine;

public struct rJokerAngle
{
	public int ID;
	public string Mat;
	public eJokerPic Kind;
	public Vector3 Angle;

	public rJokerAngle(int vID, string vMat, eJokerPic vKind, Vector3 vAngle)
	{
		ID = vID;
		Mat = vMat;
		Kind = vKind;
		Angle = vAngle;
	}
}
