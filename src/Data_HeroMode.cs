/*
 * Holds the mode-change tables and picks the next mode after a prize. Init sorts rows into one
 * table per mode, indexed by prize, and keeps the single ANY7 row apart. It then turns each row's
 * NewModeProb fields into cumulative bounds. Each GetChange method checks a random number against
 * these bounds in a fixed order and returns the target mode. If no bound covers the number, it
 * keeps the current mode. The PORTENT step reads constant thresholds instead of loaded rows.
 */
using System.Collections.Generic;

public class Data_HeroMode : TLoader<rHeroMode>
{
    /// <summary>
    /// The three tables are indexed by a row's Prize, so Prize must be 0 to 9. A slot with no row
    /// keeps NowMode 0.
    /// </summary>
    rHeroMode[] mModeA = new rHeroMode[10];
    rHeroMode[] mModeB = new rHeroMode[10];
    rHeroMode[] mHeaven = new rHeroMode[10];
    /// <summary>
    /// Holds the row whose NowMode is ANY7. If there are several such rows, the last one enumerated
    /// is kept.
    /// </summary>
    rHeroMode mBonus;

    public override void Clear()
    {
        mModeA = null;
        mModeB = null;
        mHeaven = null;
        base.Clear();
    }

    public override void Free()
    {
        mModeA = null;
        mModeB = null;
        mHeaven = null;
        base.Free();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        rHeroMode rData;
        //---------- 依模式擺放
        foreach (KeyValuePair<string, rHeroMode> tItem in DataList)
        {
            // Rows whose NowMode is none of the four listed modes are left out of every table. Two
            // rows with the same mode and prize overwrite each other.
            switch (tItem.Value.NowMode)
            {
                case (int)eHeroMode.MODEA:
                    mModeA[tItem.Value.Prize] = tItem.Value;
                    break;
                case (int)eHeroMode.MODEB:
                    mModeB[tItem.Value.Prize] = tItem.Value;
                    break;
                case (int)eHeroMode.HEAVEN:
                    mHeaven[tItem.Value.Prize] = tItem.Value;
                    break;
                case (int)eHeroMode.ANY7:
                    mBonus = tItem.Value;
                    break;
            }
        }
        //---------- 設定機率
        for (int i = 0; i < mModeA.Length; i++)
        {
            // Empty slots (NowMode 0) are skipped. A field is turned into a running total only
            // when its raw value is nonzero. A zero field stays 0, and the GetChange methods skip
            // it through their > 0 test. With raw values 30, 0, 20, 0, Prob1 stays 30, Prob2 stays
            // 0, Prob3 becomes 30 + 0 + 20 = 50, and Prob4 stays 0.
            if (mModeA[i].NowMode == 0) continue;
            rData = mModeA[i];
            if (rData.NewModeProb1 != 0)
            {
                mModeA[i].NewModeProb1 = rData.NewModeProb1;
            }
            if (rData.NewModeProb2 != 0)
            {
                mModeA[i].NewModeProb2 = rData.NewModeProb1 + rData.NewModeProb2;
            }
            if (rData.NewModeProb3 != 0)
            {
                mModeA[i].NewModeProb3 = rData.NewModeProb1 + rData.NewModeProb2 + rData.NewModeProb3;
            }
            if (rData.NewModeProb4 != 0)
            {
                mModeA[i].NewModeProb4 = rData.NewModeProb1 + rData.NewModeProb2 + rData.NewModeProb3 + rData.NewModeProb4;
            }
        }
        // Same cumulative pass for the MODEB table.
        for (int i = 0; i < mModeB.Length; i++)
        {
            if (mModeB[i].NowMode == 0) continue;
            rData = mModeB[i];
            if (rData.NewModeProb1 != 0)
            {
                mModeB[i].NewModeProb1 = rData.NewModeProb1;
            }
            if (rData.NewModeProb2 != 0)
            {
                mModeB[i].NewModeProb2 = rData.NewModeProb1 + rData.NewModeProb2;
            }
            if (rData.NewModeProb3 != 0)
            {
                mModeB[i].NewModeProb3 = rData.NewModeProb1 + rData.NewModeProb2 + rData.NewModeProb3;
            }
            if (rData.NewModeProb4 != 0)
            {
                mModeB[i].NewModeProb4 = rData.NewModeProb1 + rData.NewModeProb2 + rData.NewModeProb3 + rData.NewModeProb4;
            }
        }
        // Same cumulative pass for the HEAVEN table.
        for (int i = 0; i < mHeaven.Length; i++)
        {
            if (mHeaven[i].NowMode == 0) continue;
            rData = mHeaven[i];
            if (rData.NewModeProb1 != 0)
            {
                mHeaven[i].NewModeProb1 = rData.NewModeProb1;
            }
            if (rData.NewModeProb2 != 0)
            {
                mHeaven[i].NewModeProb2 = rData.NewModeProb1 + rData.NewModeProb2;
            }
            if (rData.NewModeProb3 != 0)
            {
                mHeaven[i].NewModeProb3 = rData.NewModeProb1 + rData.NewModeProb2 + rData.NewModeProb3;
            }
            if (rData.NewModeProb4 != 0)
            {
                mHeaven[i].NewModeProb4 = rData.NewModeProb1 + rData.NewModeProb2 + rData.NewModeProb3 + rData.NewModeProb4;
            }
        }

        // Same cumulative pass for the single ANY7 row. There is no NowMode check here, so an
        // absent ANY7 row is processed as all zeros.
        rData = mBonus;
        if (mBonus.NewModeProb1 != 0)
        {
            mBonus.NewModeProb1 = rData.NewModeProb1;
        }
        if (mBonus.NewModeProb2 != 0)
        {
            mBonus.NewModeProb2 = rData.NewModeProb1 + rData.NewModeProb2;
        }
        if (mBonus.NewModeProb3 != 0)
        {
            mBonus.NewModeProb3 = rData.NewModeProb1 + rData.NewModeProb2 + rData.NewModeProb3;
        }
        if (mBonus.NewModeProb4 != 0)
        {
            mBonus.NewModeProb4 = rData.NewModeProb1 + rData.NewModeProb2 + rData.NewModeProb3 + rData.NewModeProb4;
        }
    }

    #region 取得機率下轉換模式
    /// <summary>
    /// The bounds map in order to MODEA, MODEB, HEAVEN and PORTENT. The first nonzero bound that is
    /// at least vRand wins. With the bounds 30, 0, 50, 0 from Init, a roll of 40 skips Prob1 and
    /// the zero Prob2, then meets Prob3 and returns HEAVEN. vPrize must index the table (0 to 9).
    /// </summary>
    public eHeroMode GetChangeModeA(int vPrize, int vRand)
    {
        if (mModeA[vPrize].NewModeProb1 > 0 && mModeA[vPrize].NewModeProb1 >= vRand)
            return eHeroMode.MODEA;
        if (mModeA[vPrize].NewModeProb2 > 0 && mModeA[vPrize].NewModeProb2 >= vRand)
            return eHeroMode.MODEB;
        if (mModeA[vPrize].NewModeProb3 > 0 && mModeA[vPrize].NewModeProb3 >= vRand)
            return eHeroMode.HEAVEN;
        if (mModeA[vPrize].NewModeProb4 > 0 && mModeA[vPrize].NewModeProb4 >= vRand)
            return eHeroMode.PORTENT;

        // A roll above every nonzero bound stays in MODEA.
        return eHeroMode.MODEA;
    }

    /// <summary>
    /// Same lookup on the MODEB table. An uncovered roll stays in MODEB.
    /// </summary>
    public eHeroMode GetChangeModeB(int vPrize, int vRand)
    {
        if (mModeB[vPrize].NewModeProb1 > 0 && mModeB[vPrize].NewModeProb1 >= vRand)
            return eHeroMode.MODEA;
        if (mModeB[vPrize].NewModeProb2 > 0 && mModeB[vPrize].NewModeProb2 >= vRand)
            return eHeroMode.MODEB;
        if (mModeB[vPrize].NewModeProb3 > 0 && mModeB[vPrize].NewModeProb3 >= vRand)
            return eHeroMode.HEAVEN;
        if (mModeB[vPrize].NewModeProb4 > 0 && mModeB[vPrize].NewModeProb4 >= vRand)
            return eHeroMode.PORTENT;

        return eHeroMode.MODEB;
    }

    /// <summary>
    /// Same lookup on the HEAVEN table. An uncovered roll stays in HEAVEN.
    /// </summary>
    public eHeroMode GetChangeHeaven(int vPrize, int vRand)
    {
        if (mHeaven[vPrize].NewModeProb1 > 0 && mHeaven[vPrize].NewModeProb1 >= vRand)
            return eHeroMode.MODEA;
        if (mHeaven[vPrize].NewModeProb2 > 0 && mHeaven[vPrize].NewModeProb2 >= vRand)
            return eHeroMode.MODEB;
        if (mHeaven[vPrize].NewModeProb3 > 0 && mHeaven[vPrize].NewModeProb3 >= vRand)
            return eHeroMode.HEAVEN;
        if (mHeaven[vPrize].NewModeProb4 > 0 && mHeaven[vPrize].NewModeProb4 >= vRand)
            return eHeroMode.PORTENT;

        return eHeroMode.HEAVEN;
    }

    /// <summary>
    /// Reads the first two entries of Const_Hero.HEROCHANGEPORTENTPROB as rising bounds: at or
    /// below the first gives ANY7, at or below the second gives HERO, and otherwise the mode stays
    /// PORTENT.
    /// </summary>
    public eHeroMode GetChangePortent(int vRand)
    {
        if (Const_Hero.HEROCHANGEPORTENTPROB[0] >= vRand)
            return eHeroMode.ANY7;
        if (Const_Hero.HEROCHANGEPORTENTPROB[1] >= vRand)
            return eHeroMode.HERO;

        return eHeroMode.PORTENT;
    }

    /// <summary>
    /// Uses the single ANY7 row and ignores vPrize. The mode order matches the other GetChange
    /// methods.
    /// </summary>
    public eHeroMode GetChangeBonus(int vPrize, int vRand)
    {
        if (mBonus.NewModeProb1 > 0 && mBonus.NewModeProb1 >= vRand)
            return eHeroMode.MODEA;
        if (mBonus.NewModeProb2 > 0 && mBonus.NewModeProb2 >= vRand)
            return eHeroMode.MODEB;
        if (mBonus.NewModeProb3 > 0 && mBonus.NewModeProb3 >= vRand)
            return eHeroMode.HEAVEN;
        if (mBonus.NewModeProb4 > 0 && mBonus.NewModeProb4 >= vRand)
            return eHeroMode.PORTENT;

        // An uncovered roll returns MODEA, not the bonus mode.
        return eHeroMode.MODEA;
    }

    #endregion
}
