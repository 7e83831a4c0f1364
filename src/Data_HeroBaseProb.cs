/*
 * Turns loaded rows into per-mode prize thresholds and draws a base prize from them. Init must run
 * first: it fills an array indexed by each row's ID and rewrites each row's Prob fields as sums.
 * GetBasePrize then finds the row for a mode and compares a random number with those sums in
 * order. Clear and Free drop the array, so the next Init builds a new one.
 */
using System.Collections.Generic;

public class Data_HeroBaseProb : TLoader<rHeroBaseProb>
{
    rHeroBaseProb[] mBaseProb;

    public override void Clear()
    {
        mBaseProb = null;
        base.Clear();
    }

    public override void Free()
    {
        mBaseProb = null;
        base.Free();
    }

    /// <summary>
    /// The array is sized from DataList.Count only when it is null, so after Clear or Free the next
    /// call sizes it to the data loaded at that point.
    /// </summary>
    public void Init()
    {
        if (mBaseProb == null)
        {
            mBaseProb = new rHeroBaseProb[DataList.Count];
        }

        rHeroBaseProb rData;
        rHeroBaseProb rData2;
        foreach (KeyValuePair<string, rHeroBaseProb> tItem in DataList)
        {
            rData = tItem.Value;
            rData2 = tItem.Value;

            rData2.Prob0 = rData.Prob0;
            rData2.Prob1 = rData.Prob0 + rData.Prob1;
            rData2.Prob2 = rData.Prob0 + rData.Prob1 + rData.Prob2;
            rData2.Prob3 = rData.Prob0 + rData.Prob1 + rData.Prob2 + rData.Prob3;
            rData2.Prob4 = rData.Prob0 + rData.Prob1 + rData.Prob2 + rData.Prob3 + rData.Prob4;
            rData2.Prob5 = rData.Prob0 + rData.Prob1 + rData.Prob2 + rData.Prob3 + rData.Prob4 + rData.Prob5;
            // Rows are placed by ID, so IDs must run from 1 to DataList.Count. An ID outside that
            // range throws, and a repeated ID overwrites the earlier row.
            mBaseProb[rData.ID - 1] = rData2;
        }
    }

    /// <summary>
    /// 取得基本機率獎項
    /// </summary>
    /// <param name="vProbMode">機率模式</param>
    /// <param name="vRand"></param>
    /// <returns></returns>
    public eHeroPrize GetBasePrize(int vProbMode, int vRand)
    {
        // Only the first row whose Mode matches is used, and its Prob fields are read as rising
        // upper bounds checked with >=. With Prob0 50 and Prob1 70, a roll of 60 passes Prob0 and
        // meets Prob1, so the result is REPLAY. A roll above Prob5, or a mode with no row, gives
        // NONE.
        for (int i = 0; i < mBaseProb.Length; i++)
        {
            if (mBaseProb[i].Mode == vProbMode)
            {
                if (mBaseProb[i].Prob0 >= vRand)
                    return eHeroPrize.NONE;
                if (mBaseProb[i].Prob1 >= vRand)
                    return eHeroPrize.REPLAY;
                if (mBaseProb[i].Prob2 >= vRand)
                    return eHeroPrize.BELL;
                if (mBaseProb[i].Prob3 >= vRand)
                    return eHeroPrize.FLOWER1;
                if (mBaseProb[i].Prob4 >= vRand)
                    return eHeroPrize.FLOWER2;
                if (mBaseProb[i].Prob5 >= vRand)
                    return eHeroPrize.MELON;
                return eHeroPrize.NONE;
            }
        }
        return eHeroPrize.NONE;
    }
}
