using UnityEngine;

/// <summary>
/// One position of a new hero reel: its number, picture material, picture and the reel angle that
/// shows it in the middle row.
/// </summary>
public struct rNewHeroAngle
{
	public int ID;
	public string Mat;
	public eNewHeroPic Kind;
	public Vector3 Angle;

	public rNewHeroAngle(int vID, string vMat, eNewHeroPic vKind, Vector3 vAngle)
	{
		ID = vID;
		Mat = vMat;
		Kind = vKind;
		Angle = vAngle;
	}
}
