using UnityEngine;

/// <summary>
/// Red dog chip stacks: one per seat slot (slot 0 the local player, slot 20 the doubled bet) with
/// ten chips each, the seat held by each slot and the amount on it.
/// </summary>
public class rBetCoin
{
	public GameObject[] BetClip;
	public UISprite[][] Sp_Bet;
	public byte[] SeatIdx;
	public int[] BetTotalMoney;

	public rBetCoin()
	{
		BetClip = new GameObject[21];
		Sp_Bet = new UISprite[21][];
		for (int i = 0; i < Sp_Bet.Length; i++)
		{
			Sp_Bet[i] = new UISprite[10];
		}
		SeatIdx = new byte[21];
		BetTotalMoney = new int[21];
	}
}
