/// <summary>
/// One bet cell of the horse race board: its confirm mark, rate, amount and bet number.
/// </summary>
public class rHorseRaceBetData
{
	public UISprite Confirm;
	public UILabel Rate;
	public UILabel Lbl_BetMoney;
	public int BetMoney;
	public int ID;
}
