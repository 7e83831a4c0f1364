/// <summary>
/// One way to bet on a sport match: its kind, whether it is closed, the handicap, and for each of
/// the two teams the source value, the rate and the win.
/// </summary>
public class rBetKind
{
	public class rTeamData
	{
		public int Source;
		public double Rate;
		public double WinMoney;
	}

	public byte PlayKind;
	public bool IsNoBet;
	public double Let;
	public rTeamData[] TeamData;

	public rBetKind()
	{
		TeamData = new rTeamData[2];
		for (int i = 0; i < TeamData.Length; i++)
		{
			TeamData[i] = new rTeamData();
		}
	}
}
