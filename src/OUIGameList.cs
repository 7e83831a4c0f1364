using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby's game list: one tile (OUIGameInfoDG) per game that the server lists in GameAry and
/// that the chosen hall shows (RoleMgr.ShowGameKind: 1 slots, 2 table games, 3 the experience hall,
/// anything else every game). A tile takes its icon, effect and hall from Const_Common.GAMESET and
/// its level lock from the country data; games without a GAMESET row are left out.
/// </summary>
public class OUIGameList : OUIBaseList
{
    private byte[] mGameAry;                // 伺服器給的遊戲列表
    private byte mShowKind;                 // 顯示的遊戲種類
    private int mSelectIndex;               // 目前的頁首

    public byte[] GameAry
    {
        get { return mGameAry; }
        set { SetGameAry(value); }
    }

    public byte ShowKind
    {
        get { return mShowKind; }
    }

    /// <summary>
    /// The first tile on screen. Not clamped, as TUI_Game pages with it.
    /// </summary>
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { mSelectIndex = value; }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Game);
        Bounds = new Vector4(0, 0, 1200, 500);
        Direction = eDirection.Horizontal;
        ItemCount = 4;
        UnitCount = 4;
        ItemWidth = 300;
        FixX = -450;
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        OUIGameInfoDG vTile = go.GetComponent<OUIGameInfoDG>();
        if (vTile == null)
            return;
        if (realIndex < 0 || realIndex >= mInfo.Count)
            return;

        vTile.Index = realIndex;
        SetTile(vTile, GetInfo<rGameSet>(realIndex));
    }

    /// <summary>
    /// Keeps the server's list and shows it for the hall chosen now.
    /// </summary>
    private void SetGameAry(byte[] vGameAry)
    {
        mGameAry = vGameAry;
        SetShowGameList(GameInfo.RoleMgr.ShowGameKind);
    }

    /// <summary>
    /// Rebuilds the tiles for a hall and goes back to the first page.
    /// </summary>
    public void SetShowGameList(byte vKind)
    {
        mShowKind = vKind;
        Clear();
        mSelectIndex = 0;

        if (mGameAry == null)
        {
            Reset();
            return;
        }

        for (int i = 0; i < mGameAry.Length; i++)
        {
            int vIndex = GetGameSetIndex(mGameAry[i]);
            if (vIndex < 0)
                continue;
            if (!CheckShow(Const_Common.GAMESET[vIndex].GameType))
                continue;
            Add(Const_Common.GAMESET[vIndex], false);
        }

        Reset();
    }

    public void Add(rGameSet vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        if (CheckNeedAddItem() == false)
        {
            if (WrapContent.isRepeat == false)
            {
                WrapContent.minIndex = 0;
                WrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        OUIGameInfoDG vTile = GameObject.Instantiate(Item).AddComponent<OUIGameInfoDG>();
        vTile.List = this;
        Add(vTile, vIsSort);
        SetTile(vTile, vInfo);
    }

    /// <summary>
    /// The tile that shows a game now, or null when no tile does (the game is not listed or its
    /// tile is scrolled away and reused).
    /// </summary>
    public OUIGameInfoDG GetInfoDG(eResData vResKind)
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            OUIGameInfoDG vTile = mContainer[i] as OUIGameInfoDG;
            if (vTile != null && vTile.ResKind == vResKind && vTile.GameType != 0)
            {
                return vTile;
            }
        }
        return null;
    }

    /// <summary>
    /// New jackpot figures: every tile is drawn again from its game.
    /// </summary>
    public void UpdateLottory()
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            OUIGameInfoDG vTile = mContainer[i] as OUIGameInfoDG;
            if (vTile == null || vTile.GameType == 0)
                continue;
            vTile.Update_Icon();
            vTile.Update_Effect();
            vTile.Update_ActivityIcon();
        }
    }

    /// <summary>
    /// The icon and effect names go first, since setting GameType loads the icon and binds the tap.
    /// </summary>
    private void SetTile(OUIGameInfoDG vTile, rGameSet vInfo)
    {
        vTile.ResKind = vInfo.ResKind;
        vTile.IconName = vInfo.Icon;
        vTile.EffectName = vInfo.Effect;
        vTile.Page = vInfo.Page;
        vTile.Level = GameInfo.DataMgr.Data_GameCountryData.GetLevelLimiteByGameKind((byte)vInfo.GameType);
        vTile.GameType = vInfo.GameType;
    }

    private int GetGameSetIndex(int vGameType)
    {
        for (int i = 0; i < Const_Common.GAMESET.Length; i++)
        {
            if (Const_Common.GAMESET[i].GameType == vGameType)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Slots are the ids 110..125 and the slot hall 254; the experience hall shows the games that
    /// have an experience registration (RegKind not 0).
    /// </summary>
    private bool CheckShow(int vGameType)
    {
        bool vIsSlot = (vGameType >= Const_Game.GAME_HERO && vGameType <= Const_Game.GAME_JUMBOWIN) || vGameType == Const_Game.GAME_SLOTLIST;
        switch (mShowKind)
        {
            case FrameworkEnum.GAME_SERVER_KIND_SLOT:
                return vIsSlot;
            case FrameworkEnum.GAME_SERVER_KIND_TABLE:
                return !vIsSlot;
            case FrameworkEnum.GAME_SERVER_KIND_COWKIN:
                return GameInfo.DataMgr.Data_GameCountryData.GetDataByGameKind((byte)vGameType).RegKind != 0;
        }
        return true;
    }
}
