using UnityEngine;

/// <summary>
/// The winning horse of the result scene: the six number plates, the rider and horse materials,
/// the turning animation and the six horse textures.
/// </summary>
public class rHorseRaceBalanceData
{
	public GameObject[] HorseNumber;
	public Material BoyMat;
	public Material HorseMat;
	public Animation HorseRotAni;
	public Texture[] HorseTex;

	public rHorseRaceBalanceData()
	{
		HorseNumber = new GameObject[Const_HorseRace.Max_HorseCount];
		HorseTex = new Texture[Const_HorseRace.Max_HorseCount];
	}
}
