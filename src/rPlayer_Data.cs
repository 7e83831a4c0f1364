/// <summary>
/// rChipData holds one running total, and rBetData holds six such slots plus an overall total.
/// </summary>
public class rChipData
{
    public int TotalMoney;
}

public class rBetData
{
    /// <summary> 下注區 </summary>
    public rChipData[] ChipData = new rChipData[6];

    public int TotalMoney;

    public rBetData()
    {
        // Fills only indices 1 to 5, so ChipData[0] stays null.
        for(int i = 1; i < 6; ++i)
            ChipData[i] = new rChipData();
    }
}
