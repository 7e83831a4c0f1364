/*
 * Looks up the payout rate byte for a prize by scanning the loaded rows.
 */
using System.Collections.Generic;

public class Data_HeroBaseRate : TLoader<rHeroBaseRate>
{
    /// <summary>
    /// 取得機率
    /// </summary>
    public byte GetRate(int vPrize)
    {
        // Returns the Rate of the first row, in DataList order, whose Prize matches. It returns 0
        // when no row matches.
        foreach (KeyValuePair<string, rHeroBaseRate> tItem in DataList)
        {
            if (tItem.Value.Prize == vPrize)
            {
                return tItem.Value.Rate;
            }
        }
        return 0;
    }
}
