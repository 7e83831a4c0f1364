using LanmeLor.Memory;

/// <summary>
/// One game table's seating, level and bet limits.
/// </summary>
public class rTableGameInfo
{	
	public byte					TableID;	//桌號
	/// <summary>
	/// Despite the name, the comment describes a full-table status value.
	/// </summary>
	public byte					MaxPeople;	//是否滿桌,滿桌 : Status= 9或1,沒滿 : Status= 0
	public byte					NumPeople;	//桌上人數
	public byte					TableKind;	//桌類型，0： 初級桌，1：中級桌，2：高級桌，3：VIP廳
	public ushort				LimitLevel;	//限制等級
	public int					LimitMinCoin;//限制最少金錢
	public int					LimitMaxBet;//限制最高下注
	public int					MinBetCoin;	//最小下注
	public int					MaxBetCoin;	//最高下注
	public ushort[]				Chip;		//籌碼
	public int[]				AreaMinBetCoin;//區域最小下注
}
