using System;

/// <summary>
/// One sport match as the game data sends it: its id, bet unit, status, league, start time, the
/// two teams and the ways to bet.
/// </summary>
public class rSendRoundDataToGS
{
	public int ActID;
	public int BetUnit;
	public byte StatusKind;
	public byte BallKind;
	public DateTime StartTime;
	public byte HTeam;
	public byte VTeam;
	public rBetKindAry BetKind;
}
