using UnityEngine;

/// <summary>
/// The live ranking of the horse race: its panel, the number and backing of each place, and the
/// horse in each place.
/// </summary>
public class rHorseRaceRankData
{
	public GameObject RankBase;
	public UISprite[] RankNumber;
	public UISprite[] RankBack;
	public int[] Rank;

	public rHorseRaceRankData()
	{
		RankNumber = new UISprite[Const_HorseRace.Max_HorseCount];
		RankBack = new UISprite[Const_HorseRace.Max_HorseCount];
		Rank = new int[Const_HorseRace.Max_HorseCount];
	}
}
