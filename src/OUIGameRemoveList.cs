using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The settings' list of downloaded games, one row (OUIGameRemoveInfo) per game of
/// Const_Common.GAMESET whose content is on the device; each row offers to remove its game. Reset
/// builds the list again, so a download or a removal shows at once.
/// </summary>
public class OUIGameRemoveList : OUIBaseList
{
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Setting);
        Bounds = new Vector4(0, 0, 600, 400);
        Direction = eDirection.Vertical;
        ItemCount = 4;
        ItemHeight = 100;
    }

    protected override void Start()
    {
        Reset();
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        OUIGameRemoveInfo vRow = go.GetComponent<OUIGameRemoveInfo>();
        if (vRow == null || realIndex < 0 || realIndex >= mInfo.Count)
            return;

        vRow.Index = realIndex;
        vRow.Game = GetInfo<rGameSet>(realIndex);
    }

    /// <summary>
    /// The lobby itself and the game list hall are never offered.
    /// </summary>
    public override void Reset()
    {
        Clear();
        for (int i = 0; i < Const_Common.GAMESET.Length; i++)
        {
            rGameSet vGame = Const_Common.GAMESET[i];
            if (vGame.ResKind == eResData.LOBBY || vGame.GameType == Const_Game.GAME_SLOTLIST)
                continue;
            if (!GameInfo.GameMgr.CheckGame(vGame.ResKind))
                continue;
            Add(vGame);
        }
        base.Reset();
    }

    private void Add(rGameSet vGame)
    {
        mInfo.Add(vGame);

        if (CheckNeedAddItem() == false)
        {
            if (WrapContent.isRepeat == false)
            {
                WrapContent.minIndex = 0;
                WrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        OUIGameRemoveInfo vRow = GameObject.Instantiate(Item).AddComponent<OUIGameRemoveInfo>();
        vRow.List = this;
        Add(vRow, false);
        vRow.Game = vGame;
    }
}
