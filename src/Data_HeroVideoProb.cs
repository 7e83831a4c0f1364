/*
 * Chooses which story clip to play for a hero-slot mode by a weighted random draw over the loaded
 * rows. Analyze must run after loading; it sorts rows into per-mode lists and a Scene 4 list that
 * the draw methods read. GetStoryID dispatches to the common, portent or bonus picker, and the
 * portent picker falls back to the common one. The pickers share mList as scratch space, and
 * mLastStoryID keeps a common draw from repeating the previous one.
 */
using UnityEngine;
using System.Collections.Generic;

public class Data_HeroVideoProb : TLoader<rHeroVideoProb>
{
    List<rHeroVideoProb> mModeA = new List<rHeroVideoProb>();
    List<rHeroVideoProb> mModeB = new List<rHeroVideoProb>();
    List<rHeroVideoProb> mModeH = new List<rHeroVideoProb>();
    List<rHeroVideoProb> mModeP = new List<rHeroVideoProb>();
    List<rHeroVideoProb> mList = new List<rHeroVideoProb>();
    /// <summary>
    /// Story returned by the last GetCommonStoryID draw; the next common draw leaves it out.
    /// </summary>
    byte mLastStoryID;

    /// <summary>
    /// Clears and nulls every list before the base release. Analyze recreates the mode lists, and
    /// the draw methods recreate mList.
    /// </summary>
    public override void Free()
    {
        mModeA.Clear();
        mModeA = null;
        mModeB.Clear();
        mModeB = null;
        mModeH.Clear();
        mModeH = null;
        mModeP.Clear();
        mModeP = null;
        mList.Clear();
        mList = null;

        base.Free();
    }

    /// <summary>
    /// The tests are independent, so a row with Mode 1 and Scene 4 lands in both mModeA and mModeP.
    /// Lists are not cleared first, so a second call without Free adds each row again.
    /// </summary>
    public void Analyze()
    {
        if (mModeA == null) mModeA = new List<rHeroVideoProb>();
        if (mModeB == null) mModeB = new List<rHeroVideoProb>();
        if (mModeH == null) mModeH = new List<rHeroVideoProb>();
        if (mModeP == null) mModeP = new List<rHeroVideoProb>();

        foreach (var element in DataList)
        {
            if (element.Value.Mode == 1)
                mModeA.Add(element.Value);

            if (element.Value.Mode == 2)
                mModeB.Add(element.Value);

            if (element.Value.Mode == 3)
                mModeH.Add(element.Value);

            if (element.Value.Scene == 4)
                mModeP.Add(element.Value);
        }
    }

    /// <summary>
    /// vScene이 99일 때는 특별 LJTF때 보는 그림 
    /// </summary>
    public byte GetCommonStoryID(byte vMode, byte vScene, byte vCycle = 0)
    {
        if (mList == null)
            mList = new List<rHeroVideoProb>();
        else
            mList.Clear();

        // Only vMode 1, 2 or 3 selects a list. Any other value leaves mModeNow null for the loop
        // below, so callers must pass one of these.
        List<rHeroVideoProb> mModeNow = null;

        switch (vMode)
        {
            case 1: mModeNow = mModeA; break;
            case 2: mModeNow = mModeB; break;
            case 3: mModeNow = mModeH; break;
        }

        int nTotal = 0;

        for (int i = 0; i < mModeNow.Count; i++)
        {
            if (mModeNow[i].Scene != 4)
            {
                // Scene 99 rows are candidates only when vScene is 99, and all other scenes except
                // 4 only when it is not. Beyond that, the row's Scene is not compared to vScene,
                // and vCycle 0 accepts any cycle.
                if ((vScene == 99 && mModeNow[i].Scene == 99) || (vScene != 99 && mModeNow[i].Scene != 99))
                {
                    if (mModeNow[i].Mode == vMode)
                    {
                        if (vCycle == 0 || mModeNow[i].Cycle == vCycle)
                        {
                            if (mModeNow[i].Story != mLastStoryID)
                            {
                                nTotal += mModeNow[i].Prob;
                                mList.Add(mModeNow[i]);
                            }
                        }
                    }
                }
            }
        }

        // If every row was filtered out, including when the only one is the last story drawn, the
        // result is 0 and mLastStoryID is unchanged.
        if (mList.Count == 0)
            return 0;

        // Random.Range with ints excludes the upper bound, hence the +1 so the roll is 1..nTotal;
        // with weights 3 and 2 (total 5) the last row wins on a roll of 4 or 5. With nTotal 1 the roll
        // is always 1.
        int nRand = Random.Range(1, nTotal + 1);
        int sumProb = 0;

        for (int i = 0; i < mList.Count; i++)
        {
            sumProb += mList[i].Prob;
            if (sumProb >= nRand)
            {
                mLastStoryID = mList[i].Story;
                return mList[i].Story;
            }
        }

        // This is reached when all candidate weights are 0: nTotal 0 makes the roll 1, which a
        // running sum of 0 never meets, so the first candidate is used.
        mLastStoryID = mList[0].Story;
        return mList[0].Story;
    }

    public byte GetBonusStoryID(eNewHeroMode vNextMode, eHeroEnding vEnding)
    {
        //슈퍼,빅보너스에서 니들목숨의 제물이되어봐라를 한다면 배드앤딩이 강제로 나옴
        if (vEnding == eHeroEnding.CRAZYHERODEAD || vEnding == eHeroEnding.CRAZYWUDEDEAD)
        {
            if (vNextMode == eNewHeroMode.BIGBONUS || vNextMode == eNewHeroMode.SUPERBONUS)
            {
                return (byte)BonusStory.BonusBadJ;
            }
        }

        switch (vEnding)
        {
            case eHeroEnding.HERODEAD: return (byte)BonusStory.BonusGood;
            case eHeroEnding.WUDEDEAD: return (byte)BonusStory.BonusBadJ;
            case eHeroEnding.CRAZYHERODEAD: return (byte)BonusStory.BonusBadY;
            case eHeroEnding.CRAZYWUDEDEAD: return (byte)BonusStory.BonusBadX;
        }
        
        // Any other ending draws uniformly from SuperGood to SuperBad inclusive; the +1 covers the
        // exclusive upper bound of the int Range.
        return (byte)Random.Range((byte)BonusStory.SuperGood, (byte)BonusStory.SuperBad + 1);
    }

    public byte GetPortentStoryID(byte vMode, byte vScene, byte vStatus1, byte vStatus2)
    {
        if (mList == null)   mList = new List<rHeroVideoProb>();
        else                 mList.Clear();

        TUI_NewHeroSlot hero = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);

        // With vStatus1 5 and vStatus2 3 this is 5 - (3 - 1) = 3.
        int nCycle = (vStatus1 - (vStatus2 - 1)); //몇번째 포텐트(게임수 아님)
        int nTotal = 0;

        for (int i = 0; i < mModeP.Count; i++)
        {
            // Candidates are filtered by the hero slot's BeforeMode, not by vMode. They include
            // every cycle up to nCycle, so all those weights count toward the roll.
            if (mModeP[i].Scene == 4 && mModeP[i].Cycle <= nCycle && mModeP[i].Mode == (byte)hero.HeroSlot.BeforeMode)
            {
                nTotal += mModeP[i].Prob;
                mList.Add(mModeP[i]);
            }
        }

        if (mList.Count == 0)
            return GetCommonStoryID(1, vScene, 1);

        int nRand = Random.Range(1, nTotal + 1);
        int sumProb = 0;

        for (int i = 0; i < mList.Count; i++)
        {
            sumProb += mList[i].Prob;
            // Only a row whose Cycle equals nCycle can be returned. With Cycle 1 and Cycle 2 rows
            // of weight 5 each and nCycle 2, a roll of 3 passes the first row and returns the
            // second. This picker leaves mLastStoryID unchanged.
            if (sumProb >= nRand && nCycle == mList[i].Cycle)
            {
                return mList[i].Story;
            }
        }

        return GetCommonStoryID(1, vScene ,1); //기본(p4) -> p1:허니 불행끝
    }

    public byte GetStoryID(byte vMode, byte vScene, byte vStatus1, byte vStatus2, byte vEnding, byte vNextMode)
    {
        // The raw vMode byte goes to GetCommonStoryID, whose 1/2/3 switch then picks the list. The
        // status values are read only by the portent picker and the ending values only by the
        // bonus picker; unknown modes give 0.
        switch ((eHeroMode)vMode)
        {
            case eHeroMode.MODEA:
            case eHeroMode.MODEB:
            case eHeroMode.HEAVEN: return GetCommonStoryID(vMode, vScene, 0);

            case eHeroMode.PORTENT: return GetPortentStoryID(vMode, vScene, vStatus1, vStatus2);

            case eHeroMode.ANY7: return 1; //엔젤 세븐, 허니의 승리 영상
            case eHeroMode.HERO: return 2; //영웅탄생 325 버전

            case eHeroMode.CRAZYBONUS:
            case eHeroMode.BIGBONUS:
            case eHeroMode.SUPERBONUS: return GetBonusStoryID((eNewHeroMode)vNextMode, (eHeroEnding)vEnding);

            default: return 0;
        }
    }

    /// <summary>
    /// Returns the Cycle of the first row, in DataList order, matching mode, scene and story, or 0
    /// when none does.
    /// </summary>
    public byte GetCycle(byte vMode, byte vScene, byte vStoryID)
    {
        foreach (var element in DataList)
        {
            if (element.Value.Mode == vMode && element.Value.Scene == vScene && element.Value.Story == vStoryID)
            {
                return element.Value.Cycle;
            }
        }

        return 0;
    }
}
