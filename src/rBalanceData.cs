using UnityEngine;

/// <summary>
/// Widgets of the horse race result board: the winning card, the win and pair payouts, the total
/// and the winning horse.
/// </summary>
public class rBalanceData
{
	/// <summary>
	/// Score, rate, bet and won amount of one payout row.
	/// </summary>
	public class rWinLabel
	{
		public UILabel Score;
		public UILabel Rate;
		public UILabel BetMoney;
		public OUINum GetMoney;
	}

	public GameObject BonusCard;
	public UISprite[] BonusNumber;
	public rWinLabel SingleWin;
	public rWinLabel DoubleWin;
	public OUINum TotalMoney;
	public UILabel HorseName;
	public UILabel HorseNumber;

	public rBalanceData()
	{
		BonusNumber = new UISprite[Const_HorseRace.Max_HorseCount];
		SingleWin = new rWinLabel();
		DoubleWin = new rWinLabel();
	}
}
