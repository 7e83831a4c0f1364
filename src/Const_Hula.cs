/// <summary>
/// Constants and stage enums of the hula slot, laid out like Const_Myth. OHulaWheel reads the
/// nested enums through a static using.
/// </summary>
public static class Const_Hula
{
    public enum SlotMode
    {
        Kind_None = 0,
        Kind_Normal = 1,
        Kind_Bonus = 2
    }

    public enum SlotStage
    {
        ESLOT_IDLE = 0,             // out game
        ESLOT_START = 1,            // send
        ESLOT_RUNNING = 2,          // recv, rolling
        ESLOT_GOAL = 3,             // idle
        ESLOT_TOTAL = 4,            // show the prize
        ESLOT_END = 5,              // wait clear
        ESLOT_CHANGE = 6,           // door between normal and bonus
    }

    public enum SectionState
    {
        ESS_None = 0,
        ESS_StartSend = 1,
        ESS_StartRecv = 2,
        ESS_StopSend = 3,
        ESS_StopRecv = 4,
    }

    /// <summary>
    /// Forced stop of a spin (OHulaSlot.bForcedStop): 0 none, then asked, then done.
    /// </summary>
    public enum SlotStop
    {
        ESS_None = 0,
        ESS_Stop = 1,
        ESS_Best = 2,
    }

    /// <summary>
    /// Stages OHulaNormal.SetWheelStage hands to the fifteen wheels (1 start, 3 stop).
    /// </summary>
    public enum SlotWheelStage
    {
        ESWS_NONE = 0,
        ESWS_START = 1,
        ESWS_RUN = 2,
        ESWS_STOP = 3,
    }

    /// <summary>
    /// ShowStep of the normal and bonus boards: it returns to 0 once the prize show has ended.
    /// </summary>
    public enum SlotWheelShowStep
    {
        EWSS_PRIZE = 0,
        EWSS_TOTAL = 255,
    }

    /// <summary>
    /// Door show between the normal and the bonus board (OHulaSlot.mChangeStep starts at 0).
    /// </summary>
    public enum BonusChange
    {
        EBC_BEGIN = 0,
        EBC_OPEN = 1,
        EBC_CLOSE = 2,
        EBC_END = 3,
    }

    /// <summary>
    /// Special pictures of rHulaLottery.Lottery (1 to 10): 1 stands in for any picture of its
    /// line (it is the top tier of OHulaNormal.SlotRate), 10 is the jackpot picture.
    /// </summary>
    public enum PrizeTag
    {
        EPTag_Brrow = 1,
        EPTag_Jack = 10,
    }

    /// <summary>
    /// rHulaLottery.PrizeKind: a normal board, all fifteen the same, or one of the two jackpot
    /// boards.
    /// </summary>
    public enum SlotSchemaType
    {
        ESST_Normal = 0,
        ESST_AllZero = 1,
        ESST_SCMask = 2,
        ESST_SCJJ = 3,
    }

    /// <summary>
    /// States of one OHulaWheel. Stop (0) is idle; OHulaNormal sets 1 to start and 3 to stop a
    /// wheel that is still in 1 to 5.
    /// </summary>
    public enum eHulaWheelState
    {
        Stop = 0,
        Start = 1,
        Loop = 2,
        Over = 3,
        Ajust = 4,
        Encore = 5,
        Other = 6,
        LastRotate = 7,
        ReLastRotate = 8,
    }

    /// <summary>
    /// Lottery holds one byte per cell of the 5 x 3 board.
    /// </summary>
    public const int MAX_WHEEL = 15;

    /// <summary>
    /// Names of the ten wheel pictures in the Mat_Wheel bundle, one per Lottery value 1 to 10.
    /// </summary>
    public static string[] WheelMatName =
        { "Hula_W_01","Hula_W_02","Hula_W_03","Hula_W_04","Hula_W_05",
          "Hula_W_06","Hula_W_07","Hula_W_08","Hula_W_09","Hula_W_10"};

    /// <summary>
    /// Shown when a stop reply holds a cell outside 1 to 10.
    /// </summary>
    public static string Stop_ErrorSP = "轉輪結果異常，請重新進入機台";

    /// <summary>
    /// String ids of the record: entry 0 is the suffix, 1 to 9 the prize names of record kinds 1
    /// to 9.
    /// </summary>
    public static string[] PrizePICName = { "50552","50553","50554","50555","50556",
                                            "50557","50558","50559","50560","50561"};

    /// <summary>
    /// Entry 0 the jackpot name (record kind 11), entry 1 the free game name (record kind 10).
    /// </summary>
    public static string[] PrizePICName2 = { "50562", "50518" };
}
