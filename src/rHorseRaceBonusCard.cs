using UnityEngine;

/// <summary>
/// The horse race result card: its panel and one number per place.
/// </summary>
public class rHorseRaceBonusCard
{
	public GameObject Panel_BonusCard;
	public UISprite[] BonusNum;

	public rHorseRaceBonusCard()
	{
		BonusNum = new UISprite[Const_HorseRace.Max_HorseCount];
	}
}
