/*
 * Fills a scrolling, recycled list of basketball award rows from string table entries and
 * highlights the row for the current streak. Start calls LoadAndSetData, which builds
 * rLittleGameAward records and feeds each through Add. Add keeps every record in mInfo but only
 * instantiates OUIBasketballAwardInfo rows until the row pool is full; after that, OnUpdateItem
 * refills recycled rows from mInfo. SetShine, SetBonusShine and ClearShine toggle row highlights,
 * and MoveToPos or ResetPos spring the panel so the wanted row comes into view.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIBasketballAwardList : OUIBaseList
{
    #region member

    TUI_Basketball mUI;
    
    GameObject mPanel_AwardContainer;
    public GameObject Panel_AwardContainer
    {
        get { return mPanel_AwardContainer; }
    }
    #endregion

    #region system

    protected override void Awake()
    {
        base.Awake();
        // The basketball UI must already be registered; its Basketball state decides which rows
        // shine.
        mUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);

        // Twenty-three row objects, 30 units apart, inside a soft-clipped vertical window.
        Panel.clipping = UIDrawCall.Clipping.SoftClip;
        Bounds = new Vector4(-20, 0f, 195f, 310f);
        Direction = eDirection.Vertical;
        ItemCount = 23;
        ItemHeight = 30f;
        FixY = 150f;
        WrapContent.transform.localPosition = new Vector3(0f, -10f, 0f);

        // The heading text is the string table entry at the base number itself; the award entries
        // follow from base+1.
        mUI.FindChild("Panel_Basketball/PlayContent/Text").GetComponent<UILabel>().text = Const_Common.GetDataString(mUI.BasketballString_Num);
        mPanel_AwardContainer = gameObject.transform.Find("Container").gameObject;
    }

    protected void Start()
    {
        LoadAndSetData();
    }
    #endregion

    #region override

    /// <summary>
    /// Recycled rows are refilled from mInfo at realIndex, so shine is recomputed here from the
    /// streak state rather than taken from the record.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        var info = GetInfo<rLittleGameAward>(realIndex);
        var Item = go.GetComponent<OUIBasketballAwardInfo>();

        if (Item != null)
        {
            Item.Index = realIndex;
            Item.AwardName = info.AwardName;
            Item.AwardMoney = info.AwardMoney;
            // A continue count of 0 means no streak; the > 0 guard also keeps rows with ID 0, the
            // missing entries, from shining.
            if (info.ID == mUI.Basketball.ContinueCount && mUI.Basketball.ContinueCount > 0)
            {
                Item.Shine = true;
            }
            else
            {
                Item.Shine = false;
            }
            // A received bonus prize also lights the bonus row, overriding the result above for
            // that row.
            if (mUI.Basketball.Rcv_Prize == eBasketballPrizeKind.Bonus && info.ID == Const_Basketball.BonusIndex)
            {
                Item.Shine = true;
            }
            Item.ID = info.ID;
        }
    }
    #endregion

    #region public

    public void Add(rLittleGameAward vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new List<object>();
        mInfo.Add(vInfo);

        // When the row pool is already full, only the record is kept; for a non-repeating wrap the
        // index range is widened to cover all records so scrolling can reach them.
        if (CheckNeedAddItem() == false)
        {
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }
        var Item = ((GameObject)Instantiate(this.Item)).AddComponent<OUIBasketballAwardInfo>();

        Item.List = this;
        Item.AwardName = vInfo.AwardName;
        Item.AwardMoney = vInfo.AwardMoney;
        Item.Shine = vInfo.Shine;
        Item.ID = vInfo.ID;

        // The record's own Shine value is overridden to on when its ID matches the current streak.
        if (Item.ID == mUI.Basketball.ContinueCount && mUI.Basketball.ContinueCount > 0)
        {
            Item.Shine = true;
        }

        Add(Item, vIsSort);
    }
    #endregion

    #region private Load and Set data

    void LoadAndSetData()
    {
        string LABEL_NAME = string.Empty;
        string LABEL_MONEY = string.Empty;
        int No_Record_Count = 1;

        // Reads PrizeCount+2 entries, with name strings at base+i+1 and money strings at
        // base+i+29. Entry i=1 is the bonus row and gets BonusIndex; other present entries get IDs
        // 1, 2, 3 in order, e.g. i=0 gives 1, i=2 gives 2, i=3 gives 3. An entry whose money
        // string is missing gets ID 0 and money "0", which the row shows blank, and does not use
        // up an ID.
        for (int i = 0; i < Const_Basketball.PrizeCount + 2; i++)
        {
            LABEL_NAME = Const_Common.GetDataString(mUI.BasketballString_Num + (i + 1));
            LABEL_MONEY = Const_Common.GetDataString(mUI.BasketballString_Num + (i + 29));
            rLittleGameAward vLitteGameInfo;

            if (LABEL_MONEY != "[:String No Data]")
            {
                if (i == 1)//Bonus
                {
                    vLitteGameInfo = new rLittleGameAward(LABEL_NAME, LABEL_MONEY, false, Const_Basketball.BonusIndex);
                }
                else
                {
                    vLitteGameInfo = new rLittleGameAward(LABEL_NAME, LABEL_MONEY, false, No_Record_Count);
                    No_Record_Count++;
                }
            }
            else
            {
                vLitteGameInfo = new rLittleGameAward(LABEL_NAME, "0", false, 0);
            }
            Add(vLitteGameInfo, false);
        }
        // Records are added unsorted, then Reset lays out the list and the panel is placed at its
        // home offset.
        Reset();
        transform.localPosition = new Vector3(-5, -130f, 0f);

        // Resuming a game in play or shooting restores the streak state and highlights its row.
        if (GameInfo.LittleGameMgr.Status == (int)eBasketballPlayStatus.Play || GameInfo.LittleGameMgr.Status == (int)eBasketballPlayStatus.Shooting)
        {
            mUI.Basketball.SetContinueGame();
            SetShine(GameInfo.LittleGameMgr.GetCount);
        }
    }
    #endregion

    #region public set

    /// <summary>
    /// Only rows instantiated in Container are updated here; rows recycled later get their shine
    /// from OnUpdateItem.
    /// </summary>
    public void SetShine(int vContinueCount)
    {
        for (int i = 0; i < Container.Count; i++)
        {
            if (GetContainerInfo(i).ID == vContinueCount)
            {
                GetContainerInfo(i).Shine = true;
            }
            else
            {
                GetContainerInfo(i).Shine = false;
            }
        }
        MoveToPos(vContinueCount);
    }

    /// <summary>
    /// Returns null when there is no container or the index is out of range.
    /// </summary>
    OUIBasketballAwardInfo GetContainerInfo(int vIndex)
    {
        if (Container == null)
        {
            return null;
        }
        if (vIndex < 0)
        {
            return null;
        }
        if (vIndex >= Container.Count)
        {
            return null;
        }
        return Container[vIndex].gameObject.GetComponent<OUIBasketballAwardInfo>();
    }

    public void ClearShine()
    {
        for (int i = 0; i < Container.Count; i++)
        {
            GetContainerInfo(i).Shine = false;
        }
    }

    /// <summary>
    /// Scrolls toward the row for the count: Y = (4 - count) * -30 - 130, set to -140 when below
    /// -130 and capped at 394, then raised by 10. E.g. count 6 gives -70 and springs to -60; count
    /// 2 gives -190, becomes -140 and springs to -130; count 4 gives -130 and springs to -120.
    /// </summary>
    void MoveToPos(int vContinueCount)
    {
        float YPos = 0.0f;
        YPos = (4 - vContinueCount) * -30 - 130;
        if (YPos < -130f)
        {
            YPos = -140f;
        }
        if (YPos > 394)
        {
            YPos = 394;
        }
        SpringPanel.Begin(gameObject, new Vector3(-5f, YPos + 10f, 0f), 2f);
    }

    public void ResetPos()
    {
        // Home position, the same offset LoadAndSetData sets.
        SpringPanel.Begin(gameObject, new Vector3(-5f, -130f, 0f), 2f);
    }

    /// <summary>
    /// Lights the first row with the bonus ID and scrolls home; other rows keep their shine state.
    /// </summary>
    public void SetBonusShine()
    {
        for (int i = 0; i < Container.Count; i++)
        {
            if (GetContainerInfo(i).ID == Const_Basketball.BonusIndex)
            {
                GetContainerInfo(i).Shine = true;
                ResetPos();
                return;
            }
        }
    }
    #endregion
}
