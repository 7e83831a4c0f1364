/// <summary>
/// Stages and record names of the TS girls slot, laid out like Const_Ocean.
/// </summary>
public static class Const_TSGs
{
    /// <summary>
    /// Members take values from 0 in declaration order.
    /// </summary>
    public enum SlotStage
    {
        None,
        IDLE,
        START,
        WaitStart,          //等待開始回應
        WaitStop,           //等待停止回應
        GOAL,
        END,
        BS1_Start,          //第一關Bonus
        BS1_Hit,
        BS2_Start,          //第二關Bonus
        BS2_Result,
        DelayByAnim,        //等待動畫收尾
        DelayByTime,        //等待時間
        Keep,
        Stop
    }

    /// <summary>
    /// String ids of the record, indexed by record kind below eTSGsPrize.TSGS_AO; they are the
    /// ids OTSGrilsSlot shows for prizes 1 to 8, kind 0 and 9 have no name.
    /// </summary>
    public static string[] GetPrizeName = { "", "50458", "50459", "50460", "50461", "50462",
                                            "50463", "50464", "50465", "" };
}
