/// <summary>
/// Data kept between screens for the session. mSlotExRate holds the exchange-rate rooms of the
/// last slot room reply (TProtocolMgr Rcv_027 fills slots 0 to 2, TUI_Select reads them back).
/// </summary>
public class OTemporaryData
{
    // Room slots the reply loop allows for (i < 6).
    private const int MAX_SLOTEXRATE = 6;

    public rExchengRateData[] mSlotExRate;

    public OTemporaryData()
    {
        mSlotExRate = new rExchengRateData[MAX_SLOTEXRATE];
    }

    public void Free()
    {
        mSlotExRate = null;
    }
}
