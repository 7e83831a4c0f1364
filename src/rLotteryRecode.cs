using UnityEngine;

/// <summary>
/// One row of the horse race results record: the finishing order and the digits of the pair and
/// win rates.
/// </summary>
public class rLotteryRecode
{
	public GameObject Panel_Index;
	public UISprite[] RankNumber;
	public UISprite[] DoubleRate;
	public UISprite[] SingleRate;

	public rLotteryRecode()
	{
		RankNumber = new UISprite[Const_HorseRace.Max_HorseCount];
		DoubleRate = new UISprite[3];
		SingleRate = new UISprite[3];
	}
}
