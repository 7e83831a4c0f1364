using UnityEngine;

/// <summary>
/// Slot System 
/// 使用到的 struck
/// </summary>
public class Const_JumboWinSlot
{
    /// <summary>
    /// Cached only between calls. Both methods fetch the UI again each time, so a replaced Common
    /// UI is picked up.
    /// </summary>
    private static TUI_Common mCommonUI = null;

    /// <summary>
    /// 設置上層頁面的 金錢
    /// </summary>
    /// <param name="iMoney"></param>
    public static void SetTopBarMoney(int iMoney)
    {
        // When the Common UI is absent, the call does nothing and the money value is dropped.
        mCommonUI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (mCommonUI != null)
        {
            mCommonUI.Money = iMoney;
        }
    }

    /// <summary>
    /// 取得 上層頁面正確的 金錢
    /// </summary>
    public static int GetTopBarMoney()
    {
        // Returns 0 when the Common UI is absent, which a caller cannot tell apart from a real
        // balance of 0.
        int i = 0;
        mCommonUI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (mCommonUI != null)
        {
            i = mCommonUI.Money;
        }
        return i;
    }

    /// <summary>
    /// This is not readonly. Arrays sized from the reel count, such as BarStopIndex and SaveIndex,
    /// are fixed at 5, so raising this value would overflow them.
    /// </summary>
    public static int MAX_BAR = 5;              // Bar 的總數量
    public static readonly int MAX_PRIZEICON = 3;   // 不會有配獎
    public static readonly int MAX_SCROLLNUM = 7;   // 三號船長 用來有修正數值
    public static readonly float BASE_SHOWBIGPRIZETIME = 7.0f;  // 顯示大獎數字秒數  
    /// <summary>
    /// Byte value that marks a wild symbol during checks. It must not collide with a real symbol
    /// code.
    /// </summary>
    public static readonly byte WILDCHECK = 254;    // wild check   
    public static readonly float WHEELSPEED = 70;   // 快轉的速度  
    public static readonly int MAX_CHECKPRIZECOUNT = 15;  // 配獎的串聯數

    /// <summary>
    /// Prize amount bands, in ascending order. BigPrizeMoneyTime has one more entry than this
    /// array, so a band index of 0 to 4 can select a display time. Its first entry is 0 seconds.
    /// </summary>
    public static int[] BIGPRIZESPLITE = new int[] { 50, 100, 200, 300 };		// 中獎 金額區間  

    // 開獎中獎數字秒數
    public static float[] BigPrizeMoneyTime = new float[] { 0.0f, 2.0f, 3.0f, 4.0f, 5.0f };

    /// <summary>
    /// Indexed by game mode. Entry 0 is a 0.0 bonus, and mode 2 multiplies by 4.
    /// </summary>
    public static float[] GameModeBonus = new float[] { 0.0f, 1.0f, 4.0f }; // 遊戲模式的BonusMode
}
