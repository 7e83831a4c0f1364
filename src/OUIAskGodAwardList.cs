/*
 * Builds and scrolls the AskGod streak award table. Awake sets up a soft-clipped vertical wrap
 * grid and fills the help text. Start then reads paired name and money strings, wraps them as
 * rLittleGameAward records and feeds them through Add, which either instantiates a row or only
 * widens the wrap range. Recycled rows are refilled from the stored records in OnUpdateItem, and
 * the shine methods walk the instantiated rows, springing the panel so the lit row comes into
 * view.
 */
using UnityEngine;
using System.Collections.Generic;
public class OUIAskGodAwardList : OUIBaseList
{
    //設定物件參數
    private TUI_AskGod mUI;
    private GameObject mPanel_AwardContainer;
    public GameObject Panel_AwardContainer
    {
        get { return mPanel_AwardContainer; }
    }

    //----------------------------------------
    // 指令
    //----------------------------------------
    /// <summary>
    /// 設定
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);

        //-----------------------
        // grid
        //-----------------------
        Panel.clipping = UIDrawCall.Clipping.SoftClip;
        Bounds = new Vector4(-20f, 0f, 195f, 310f);
        Direction = eDirection.Vertical;
        ItemCount = 23;
        ItemHeight = 30.0f;
        FixY      = 150.0f;

        mUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
        WrapContent.transform.localPosition = new Vector3(0f, -10, 0f);

        //設定Help
        mUI.FindChild("Panel_AskGod/PlayContent/Text").GetComponent<UILabel>().text = Const_Common.GetDataString(mUI.AskGodString_Num);
        mPanel_AwardContainer = gameObject.transform.Find("Container").gameObject;
        
    }
    protected void Start()
    {
        LoadAndSetData();
    }
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rLittleGameAward vInfo = GetInfo<rLittleGameAward>(realIndex);

        OUIAskGodAwardInfo info = go.GetComponent<OUIAskGodAwardInfo>();
        if (info != null)
        {
            info.Index = realIndex;
            info.AwardName = vInfo.AwardName;
            info.AwardMoney = vInfo.AwardMoney;
            // A row lights when its ID equals the current streak; a streak of 0 lights nothing
            // here.
            if (vInfo.ID == mUI.AskGod.ContinueCount && mUI.AskGod.ContinueCount > 0)
            { info.Shine = true; }
            else
            { info.Shine = false; }

            // Applied after the streak check, so once a bonus prize was received the bonus row
            // stays lit even if the streak test just cleared it.
            if (mUI.AskGod.Rcv_Prize == ePrizeKind.Bonus && vInfo.ID == Const_AskGod.BonusIndex)
            {
                info.Shine = true;
            }

            info.ID = vInfo.ID;
        }
    }

    public void Add(rLittleGameAward vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new List<object>();

        mInfo.Add(vInfo);

        //-----------------------
        // check need add item
        //-----------------------
        if (CheckNeedAddItem() == false)
        {
            // When no new row object is needed, the record is still stored, and a non-repeating
            // wrap grid has its index range stretched to cover every record, e.g. 23 records give
            // 0..22.
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // 加入物件的函式
        OUIAskGodAwardInfo info = Instantiate(Item).AddComponent<OUIAskGodAwardInfo>();
        info.List = this;
       
        info.AwardName = vInfo.AwardName;
        info.AwardMoney = vInfo.AwardMoney;
        info.Shine = vInfo.Shine;
        info.ID = vInfo.ID;

        if (info.ID == mUI.AskGod.ContinueCount && mUI.AskGod.ContinueCount > 0)
        {
            info.Shine = true;
        }
        
        Add(info, vIsSort);
    }


    private void LoadAndSetData()
    {
        string vAwardName = string.Empty;
        string vAwardMoney = string.Empty;
        int vIndex = 1;
        #region 依照現行客戶端連擊獎單順序排列
        // Reads PrizeCount + 2 entries: entry i takes its name from string ID AskGodString_Num +
        // (i+1) and its money from AskGodString_Num + (i+29).
        for (int i = 0; i < Const_AskGod.PrizeCount + 2; i++)
        {
            vAwardName = Const_Common.GetDataString(mUI.AskGodString_Num + (i + 1));
            vAwardMoney = Const_Common.GetDataString(mUI.AskGodString_Num + (i + 29));
            rLittleGameAward vInfo;
            
            // Entries whose money lookup returns the fixed no-data marker become ID 0 rows with
            // money "0", which shows blank.
            if (vAwardMoney != "[:String No Data]")
            {
                // The second entry is always the bonus row, and vIndex advances only for other
                // entries with data, so entries 0, 1 and 2 get IDs 1, BonusIndex and 2.
                if (i == 1)
                {
                    vInfo = new rLittleGameAward(vAwardName, vAwardMoney, false, Const_AskGod.BonusIndex);
                }
                else
                {
                    vInfo = new rLittleGameAward(vAwardName, vAwardMoney, false, vIndex);
                    vIndex++;
                }
            }
            else
            {
                vInfo = new rLittleGameAward(vAwardName, "0", false, 0);
            }

            Add(vInfo, false);
        }
        #endregion
        Reset();
        base.transform.localPosition = new Vector3(-5f, -130f, 0f);
        // When a game is continuing or in progress, the streak count held by the manager is lit
        // and scrolled to at once.
        if (GameInfo.LittleGameMgr.Status == (ushort)eLittleGameStatus.Continue ||
            GameInfo.LittleGameMgr.Status == (ushort)eLittleGameStatus.Now)
        {
            mUI.AskGod.SetContinueGame();
            SetShine(GameInfo.LittleGameMgr.GetCount);
        }
    }

    public void SetShine(int vContinueCount)
    {

        // Only instantiated rows are touched; recycled rows pick up their highlight later in
        // OnUpdateItem, which reads the streak from mUI.AskGod instead of this argument.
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

    private OUIAskGodAwardInfo GetContainerInfo(int vIndex)
    {
        if (Container == null) return null;
        if (vIndex < 0) return null;
        if (vIndex > Container.Count - 1) return null;

        return Container[vIndex].gameObject.GetComponent<OUIAskGodAwardInfo>();
    }

    /// <summary>
    /// 清除Shine
    /// </summary>
    public void ClearShine()
    {
        for (int i = 0; i < Container.Count; i++)
        {
            GetContainerInfo(i).Shine = false;
        }
    }
    private void MoveToPos(int vContinueCount)
    {
        float vPos = 0f;
        // Each streak step is one 30-unit row, and streak 4 sits at the base position -130. Streak
        // 6 gives (4-6)*-30-130 = -70, streak 2 gives -190, which is clamped to -140, and streaks
        // of 22 or more pass 394 and are clamped to it. Adding 10 below turns these into -60, -130
        // and 404.
        vPos = (4 - vContinueCount) * -30 - 130;
        if (vPos < -130f) 
        {
            vPos = -140f;
        }
        if (vPos > 394f)  
        { 
            vPos = 394f; 
        }
        SpringPanel.Begin(this.gameObject, new Vector3(-5f, (vPos+10f), 0f), 2f); 
    }

    public void ResetPos()
    {
        SpringPanel.Begin(this.gameObject, new Vector3(-5f, (-130f), 0f), 2f);
    }

    /// <summary>
    /// 點亮Bonus Shine
    /// </summary>
    public void SetBonusShine()
    {

        // Lights only the first bonus row found and springs back to the top; other rows keep their
        // current highlight.
        for (int i = 0; i < Container.Count; i++)
        {
            if (GetContainerInfo(i).ID == Const_AskGod.BonusIndex)
            {
                GetContainerInfo(i).Shine = true;
                ResetPos();
                break;
            }
        }
        
    }
}
