/*
 * Drives one match row in a sports-betting list. `init` looks up the row's child widgets, creates
 * `Const_SportGame.ItemCount` bet slots and registers click handlers through the shared
 * `TUI_SportGame` screen. `SetItem` fills the slots from round data, and `UpdateData` later
 * refreshes their odds by play kind. Clicking the row shows or hides the first `mItemCount` slots.
 * Clicking one of a slot's two switches clears any selection held by another row through
 * `SportGame`, marks this side, and copies the match and odds into `SportGame.BuyInfo`. `init` has
 * to run before `SetItem`, `UpdateData`, selection or `HideItem`, since those touch slots without
 * null checks.
 */
using UnityEngine;
using System;

public class OSportGameItemInfo : MonoBehaviour
{
    private int mActID;  //賽程編號

    private byte mBallKind;  //球類種類
    public byte BallKind
    {
        get { return mBallKind; }
        set { mBallKind = value; }
    }
    private byte mStatusKind;  //狀態種類
    public byte StatusKind 
    { 
        get { return mStatusKind; }
        set { mStatusKind = value; }
    }

    /// <summary>
    /// True while the slots are shown; `ShowSelectItem` flips it on each row click.
    /// </summary>
    private bool mCloseItem;  //是否開啟其他選項(讓分,大小)
    /// <summary>
    /// Becomes true only at the end of `init`, once every slot and handler is set up.
    /// </summary>
    private bool mIsFinsh;

    /// <summary>
    /// Set by `SetDayTime` when the start time is already before server time; nothing here clears
    /// it.
    /// </summary>
    private bool mClose;  //賽事是否關閉

    private int mID;  //編號
    /// <summary>
    /// Key this row uses in `SportGame.LastSelect` and `SportGame.SelectIndex` to tell rows apart.
    /// </summary>
    public int ID { set { mID = value; } }
    /// <summary>
    /// Number of slots that `ShowSelectItem` and `UpdateData` loop over; it can be smaller than the
    /// slot array, whose size is fixed by the constant.
    /// </summary>
    private int mItemCount;  //選項數量
    public int ItemCount { get { return mItemCount; } }

    private UITable mTable;

    private UISprite mGameIcon;  //盤頭icon
    private UILabel mTeam0;  //隊伍1
    private UILabel mTeam1;  //隊伍2
    private UILabel mDayTime;  //時間
    private rSprotGameItem [] mItem;  //盤口項目

    private TUI_SportGame mUI;  //ui

    /// <summary>
    /// -1 means no switch is selected; it is always cleared together with `mSelectSheet`.
    /// </summary>
    private int mSelectKind = -1;  //選擇盤口
    private int mSelectSheet = -1;  //選擇隊伍(0:隊伍1,1:隊伍2)

    public int ActID { get { return mActID; } set { mActID = value; } }
    public bool IsFinsh { get { return mIsFinsh; } }
    public bool Close { get { return mClose; } }

    public string Team0
    {
        get { return mTeam0.text; }
        set { SetTeam0(value); }
    }
    public string Team1
    {
        get { return mTeam1.text; }
        set { SetTeam1(value); }
    }

    public DateTime DayTime 
    { 
        set { SetDayTime(value); } 
    }

    public UITable Table 
    { 
        set { mTable = value; } 
    }

    public rSprotGameItem[] Item { get { return mItem; } }

    void Awake()
    {
        // `init` repeats this lookup if it is still null, so the order of `Awake` and `init` does
        // not matter.
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
    }

    public void init( int vCount )
    {
        mGameIcon = transform.Find("GameIcon").GetComponent<UISprite>();
        mTeam0 = transform.Find("Team0").GetComponent<UILabel>();
        mTeam1 = transform.Find("Team1").GetComponent<UILabel>();
        mDayTime = transform.Find("DayTime").GetComponent<UILabel>();
        mItem = new rSprotGameItem[Const_SportGame.ItemCount];

        mItemCount = vCount;

        if( mUI == null )
        {
            mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
        }

        for( int _i = 0; _i < mItem.Length; _i ++ )
        {
            mItem[_i] = new rSprotGameItem();
            // Each slot expects a child named "Select" plus its index, such as Select0 and
            // Select1, holding the Odds, Select, Type and TypeScore children.
            mItem[_i].Item = transform.Find("Select" + _i).gameObject;
            mItem[_i].Odds0 = mItem[_i].Item.transform.Find("Odds0").GetComponent<UILabel>();
            mItem[_i].Odds1 = mItem[_i].Item.transform.Find("Odds1").GetComponent<UILabel>();

            mItem[_i].Select0 = mItem[_i].Item.transform.Find("Select0").GetComponent<UISprite>();
            mItem[_i].Select1 = mItem[_i].Item.transform.Find("Select1").GetComponent<UISprite>();

            mItem[_i].Type = mItem[_i].Item.transform.Find("Type").GetComponent<UILabel>();
            mItem[_i].TypeScore0 = mItem[_i].Item.transform.Find("TypeScore0").GetComponent<UILabel>();
            mItem[_i].TypeScore1 = mItem[_i].Item.transform.Find("TypeScore1").GetComponent<UILabel>();

            // Every switch starts closed, so the first click on any switch is a selection rather
            // than a deselection.
            mItem[_i].Select0.spriteName = "switch_close";
            mItem[_i].Select1.spriteName = "switch_close";

            // The slot index `_i` is passed as the handler argument; `SetSelect0` and `SetSelect1`
            // cast it back to int to know which slot was hit.
            mUI.OnUIClick(mItem[_i].Select0.gameObject, SetSelect0, _i);
            mUI.OnUIClick(mItem[_i].Select1.gameObject, SetSelect1, _i);
        }

        // A click on the row body itself toggles the slots, separately from the per-switch
        // handlers.
        mUI.OnUIClick(gameObject,ShowSelectItem,null);

        mIsFinsh = true;
    }

    /// <summary>
    /// 隱藏盤口
    /// </summary>
    public void HideItem()
    {
        // Hides every slot, not just the first `mItemCount`, and leaves `mCloseItem` unchanged. If
        // the slots were shown, the next row click therefore runs the hide branch.
        for( int _i = 0; _i < mItem.Length; _i ++ )
        {
            mItem[_i].Item.SetActive( false );
        }
    }

    #region 按鈕事件

    /// <summary>
    /// 點第一個選項
    /// </summary>
    /// <param name="vObject"></param>
    private void SetSelect0( object vObject )
    {
        // The order matters. Clicking the switch that is already open closes it before the status
        // check, so a selection can be cleared even when betting is no longer open.
        int _index = (int)vObject;
        if( CheckIsSameSelect( 0,_index ) )
        {
            return;
        }

        if( !CheckCanBet() )
        {
            return;
        }


        // Clears other rows first and then this row's own previous switch, so at most one switch
        // is open before the new one is marked.
        CheckNeedCancelOther();
        ResetSelect();
        mSelectKind = _index;
        mSelectSheet = 0;
        // The first switch sends 2 as the BuyInfo select index, and the second switch sends 1.
        mItem[_index].Select0.spriteName = "switch_open";
        mUI.SportGame.LastSelect = mID;
        // Remembers which sheet was showing when this row was picked, alongside the row ID.
        mUI.SportGame.LastSelectSheet = mUI.SportGame.Sheet;

        SetBuyInfo( _index, 2, mItem[_index].PlayKind );
    }

    /// <summary>
    /// 點第二個選項
    /// </summary>
    /// <param name="vObject"></param>
    private void SetSelect1( object vObject )
    {
        // Mirrors `SetSelect0` for the second team; only the sprite opened and the select index
        // (1) differ.
        int _index = (int)vObject;
        if( CheckIsSameSelect( 1,_index ) )
        {
            return;
        }

        if( !CheckCanBet() )
        {
            return;
        }

        CheckNeedCancelOther();
        ResetSelect();
        mSelectKind = _index;
        mSelectSheet = 1;
        mItem[_index].Select1.spriteName = "switch_open";
        mUI.SportGame.LastSelect = mID;
        mUI.SportGame.LastSelectSheet = mUI.SportGame.Sheet;

        SetBuyInfo( _index, 1, mItem[_index].PlayKind );
    }

    /// <summary>
    /// 重置按鈕
    /// </summary>
    public void ResetSelect()
    {
        // With nothing selected this returns early and BuyInfo is left untouched.
        if( mSelectKind == -1 ||
            mSelectSheet == -1 )
        {
            return;
        }

        if( mSelectSheet == 0 )
        {
            mItem[mSelectKind].Select0.spriteName = "switch_close";
        }
        else
        {
            mItem[mSelectKind].Select1.spriteName = "switch_close";
        }

        mSelectKind = -1;
        mSelectSheet = -1;
        // Clearing BuyInfo drops the pending bet that the closed switch had filled in.
        mUI.SportGame.BuyInfo.Reset();
    }

    #endregion

    #region 設置

    /// <summary>
    /// 隊名1文字
    /// </summary>
    /// <param name="vTeamName"></param>
    private void SetTeam0( string vTeamName )
    {
        if (mTeam0 == null) return;
        mTeam0.text = vTeamName;
    }

    /// <summary>
    /// 隊名2文字
    /// </summary>
    /// <param name="vTeamName"></param>
    private void SetTeam1( string vTeamName )
    {
        if (mTeam1 == null) return;
        mTeam1.text = vTeamName;
    }

    #endregion

    #region 私有方法

    /// <summary>
    /// 檢查相同選項
    /// </summary>
    /// <param name="vSheet"></param>
    /// <param name="vIndex"></param>
    private bool CheckIsSameSelect( int vSheet, int vIndex )
    {
        // Returns false with no side effects unless the clicked switch is the open one. In that
        // case it closes the switch, clears the selection and BuyInfo, and returns true, so a
        // second click works as deselect.
        if( vIndex != mSelectKind ||
            vSheet != mSelectSheet )
        {
            return false;
        }

        if(vSheet == 0)
        {
            mItem[mSelectKind].Select0.spriteName = "switch_close";
        }
        else
        {
            mItem[mSelectKind].Select1.spriteName = "switch_close";
        }

        mSelectKind = -1;
        mSelectSheet = -1;
        mUI.SportGame.BuyInfo.Reset();
        return true;
    }

    /// <summary>
    /// 選擇其他盤口為開啟
    /// </summary>
    /// <param name="vObject"></param>
    private void ShowSelectItem( object vObject )
    {
        if( !mCloseItem )
        {
            for( int _i = 0; _i < mItemCount; _i ++ )
            {
                mItem[_i].Item.SetActive(true);
            }
            mCloseItem = true;
        }
        else
        {
            for( int _i = 0; _i < mItemCount; _i ++ )
            {
                mItem[_i].Item.SetActive(false);
            }
            mCloseItem = false;
        }

        if( mTable != null )
        {
            // Needed so the parent table re-lays out rows after this row's height changes.
            mTable.Reposition();
        }

        // Records this row as the last one expanded or collapsed, on every click.
        mUI.SportGame.SelectIndex = mID;
    }

    /// <summary>
    /// 檢查是否需要取消其他盤口
    /// </summary>
    private void CheckNeedCancelOther()
    {
        // If another row holds the last selection, `SportGame.ResetSelect` clears it. If this row
        // already holds it, the assignment below writes the same value again.
        if( mUI.SportGame.LastSelect != mID )
        {
            mUI.SportGame.ResetSelect();
            return;
        }

        mUI.SportGame.LastSelect = mID;
    }

    /// <summary>
    /// 設置資料
    /// </summary>
    public void SetItem(rSendRoundDataToGS vData)
    {
        // A ball kind missing from `GetGameIconName` yields an empty sprite name.
        mGameIcon.spriteName = GetGameIconName(vData.BallKind);        

        //盤口
        for (int _i = 0; _i < vData.BetKind.BetKind.Length; _i++)
        {
            //類別不為0
            if (vData.BetKind.BetKind[_i].PlayKind != 0)
            {
                // Each bet kind with a nonzero PlayKind goes into the first slot whose SetFinish
                // is still false, and the `break` stops it filling more than one slot. For
                // example, PlayKinds {1, 0, 2} fill slot 0 with 1 and slot 1 with 2. Entries
                // beyond the free slots are dropped.
                for (int _j = 0; _j < Const_SportGame.ItemCount; _j++)
                {
                    if (mItem[_j].SetFinish == false)
                    {
                        mItem[_j].Type.text = GetPlayType(vData.BetKind.BetKind[_i].PlayKind);
                        mItem[_j].PlayKind = vData.BetKind.BetKind[_i].PlayKind;
                        // Rates are shown with three decimals, for example 1.95 becomes "1.950".
                        // `SetBuyInfo` parses these label strings back, so the bet carries the
                        // displayed value.
                        mItem[_j].Odds0.text = vData.BetKind.BetKind[_i].TeamData[0].Rate.ToString("0.000");
                        mItem[_j].Odds1.text = vData.BetKind.BetKind[_i].TeamData[1].Rate.ToString("0.000");
                        // The same Let value is formatted once per team side (0 and 1) by
                        // `SportGame.GetLet`.
                        mItem[_j].TypeScore0.text = mUI.SportGame.GetLet(vData.BetKind.BetKind[_i].Let, vData.BetKind.BetKind[_i].PlayKind, 0);
                        mItem[_j].TypeScore1.text = mUI.SportGame.GetLet(vData.BetKind.BetKind[_i].Let, vData.BetKind.BetKind[_i].PlayKind, 1);
                        mItem[_j].SetFinish = true;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 取得icon名字
    /// </summary>
    /// <param name="vKind"></param>
    /// <returns></returns>
    private string GetGameIconName( byte vKind )
    {
        string _iconName = string.Empty;
        switch( vKind )
        {
            // Only these five kinds have icon names; any other value returns an empty string.
            case (byte)eBallKind.NBA: _iconName = "NBA"; break;
            case (byte)eBallKind.SBL: _iconName = "SBL"; break;
            case (byte)eBallKind.MLB: _iconName = "MLB"; break;
            case (byte)eBallKind.CPBL: _iconName = "CPBL"; break;
            case (byte)eBallKind.NPB: _iconName = "NPB"; break;
        }

        return _iconName;
    }

    private string GetPlayType( byte vPlayKind )
    {
        string _type = string.Empty;
        switch( vPlayKind )
        {
            // Play kinds 1 and 3 share the "讓分" label and 2 and 4 share "大小"; any other kind gets
            // an empty label.
            case 1: case 3: _type = "讓分"; break;
            case 2: case 4: _type = "大小"; break;
        }

        return _type;
    }

    /// <summary>
    /// 設置時間
    /// </summary>
    /// <param name="vTime"></param>
    private void SetDayTime(DateTime vTime)
    {
        if( mDayTime == null )
            return;

        // Shown as, for example, "2024-05-01 19:30". `GetStartTime` and `SetBuyInfo` reuse this
        // text.
        mDayTime.text = vTime.ToString("yyyy-MM-dd HH:mm");

        // 如果時間小於現在時間,關閉
        if (DateTime.Compare(vTime, GameInfo.GameMgr.ServerTime) < 0)
        {
            // A match that has already started is hidden and marked closed as soon as its time is
            // set.
            this.transform.gameObject.SetActive(false);
            mClose = true;
        }
    }
    /// <summary>
    /// 取得投注時間
    /// </summary>
    /// <returns></returns>
    public string GetStartTime()
    {
        // Returns the formatted label text, not a `DateTime`.
        return  mDayTime.text;
    }
    /// <summary>
    /// 設置資料至購買資訊
    /// </summary>
    /// <param name="vIndex"></param>
    private void SetBuyInfo( int vIndex, byte vSelctKind, byte vPlayKind )
    {
        // Fills BuyInfo entirely from this row's labels and fields. HTeam and VTeam come from the
        // Team0 and Team1 labels.
        mUI.SportGame.BuyInfo.ActID = mActID;

        mUI.SportGame.BuyInfo.BallKind = mBallKind;
        mUI.SportGame.BuyInfo.HTeam = mTeam0.text;
        mUI.SportGame.BuyInfo.VTeam = mTeam1.text;

        mUI.SportGame.BuyInfo.Select = true;
        // Odds come from the label text, so they are the three-decimal values shown to the player.
        mUI.SportGame.BuyInfo.Odds0 = mItem[vIndex].Odds0.text.ToDouble();
        mUI.SportGame.BuyInfo.Odds1 = mItem[vIndex].Odds1.text.ToDouble();
        mUI.SportGame.BuyInfo.Rate0 = mItem[vIndex].TypeScore0.text;
        mUI.SportGame.BuyInfo.Rate1 = mItem[vIndex].TypeScore1.text;

        mUI.SportGame.BuyInfo.SelectIndex = vSelctKind;
        mUI.SportGame.BuyInfo.Kind = vPlayKind;
        mUI.SportGame.BuyInfo.StartTime = mDayTime.text.ToString();

    }

    public void UpdateData( rSendRoundDataToGS vData )
    {
        // For each visible slot, takes the first bet kind with the same PlayKind and overwrites
        // its odds and let texts. Slots with no matching kind keep their old values, and the Type
        // label is not refreshed.
        for (int _i = 0; _i < mItemCount; _i++)
        {
            for( int _j = 0; _j < vData.BetKind.BetKind.Length; _j ++ )
            {
                if( vData.BetKind.BetKind[_j].PlayKind == mItem[_i].PlayKind )
                {
                    mItem[_i].Odds0.text = vData.BetKind.BetKind[_j].TeamData[0].Rate.ToString("0.000");
                    mItem[_i].Odds1.text = vData.BetKind.BetKind[_j].TeamData[1].Rate.ToString("0.000");
                    mItem[_i].TypeScore0.text = mUI.SportGame.GetLet( vData.BetKind.BetKind[_j].Let, vData.BetKind.BetKind[_j].PlayKind, 0 );
                    mItem[_i].TypeScore1.text = mUI.SportGame.GetLet( vData.BetKind.BetKind[_j].Let, vData.BetKind.BetKind[_j].PlayKind, 1 );
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 檢查是否可以下注
    /// </summary>
    /// <returns></returns>
    private bool CheckCanBet()
    {
        // Any status other than Open shows the `BetError` message indexed by the status byte, so
        // `BetError` needs an entry for every status value that can arrive.
        if( mStatusKind != (byte)eBetStatusKind.Open )
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_SportGame.BetError[mStatusKind], "[FFFF00]", 1.0f);
            return false;
        }

        return true;
    }

    #endregion
}
