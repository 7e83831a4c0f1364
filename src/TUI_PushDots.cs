/*
 * Builds the PushDots game screen through three awaited bundle loads. The first is the game panel
 * with its quit button, the second is the lobby coin-select panel filled with the game's nonzero
 * chip values, and the third is the game model with an OPushDots component configured from the
 * rUI_PushDotsData argument. The top bar stays hidden while this screen is open and is shown again
 * in CloseUI. Once OPushDots reports IsInitFinish, the loading screen is hidden and a
 * table-matching message opens; that message's button and the quit button both delegate to the
 * OPushDots instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_PushDots : TUI_Base
{
    #region UI物件
    private GameObject mModel;

    private GameObject mPanel_PushDots;
    private GameObject mPanel_CoinSelect;

    #endregion

    #region 

    private OPushDots mPushDots;

    private OUIPokerBet mOUIPokerBet;

    private OUICoinSelect mCoinSelectInfo;


    /// <summary>
    /// Read-only access for other components; it is null until BuildUI has loaded the model, and
    /// again after CloseUI.
    /// </summary>
    public OPushDots PushDots { get { return mPushDots; } }
    public OUIPokerBet OUIPokerBet { get { return mOUIPokerBet; } }

    public OUICoinSelect CoinSelectInfo { get { return mCoinSelectInfo; } }

    #endregion

    public TUI_PushDots(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel = null;

        mPushDots = null;
        mPanel_PushDots = null;

        mOUIPokerBet = null;
    }

    public override void CloseUI()
    {
        mModel = null;

        mPushDots = null;
        mPanel_PushDots = null;

        mOUIPokerBet = null;

        GameInfo.Common.TopBar.ShowTopBar();

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        // Boxed once so it can be cast to rUI_PushDotsData below; any other argument type throws
        // at that cast.
        object zValue = vValue;

        TResObject vObject = new TResObject();

        string sBundlePath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        // 載入UI
        sBundlePath = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/PushDots/UIs/Panels/";

        //目的:  Mono 啟動Coroutine, yield return ，簡易等待個各個IO讀取程序
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(sBundlePath, "Panel_PushDots", vObject));

        // Game kind 17 is written identically to the role, the coin selector and the model
        // component.
        GameInfo.RoleMgr.GameKind = 17;
        mPanel_PushDots = vObject.Obj as GameObject;
        if (mPanel_PushDots != null)
        {
            AddToBone(mPanel_PushDots, "", eBone.Orginal);

            // 設定錨點
            mPanel_PushDots.transform.Find("InfoContainer/Button_Quit").GetComponent<UIWidget>().SetAnchor(GameInfo.GameMgr.MainCamera.gameObject);

            OnUIClick("Panel_PushDots/InfoContainer/Button_Quit", new OnUIClickEvent(Button_Quit));
        }

        sBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);

        // vObject is reused, and each load overwrites its Obj, so each result is read before the
        // next load starts.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(sBundlePath, "Panel_CoinSelect", vObject));
        mPanel_CoinSelect = vObject.Obj as GameObject;
        if (mPanel_CoinSelect != null)
        {
            AddToBone(mPanel_CoinSelect, "", eBone.Orginal);
            mCoinSelectInfo = mPanel_CoinSelect.AddComponent<OUICoinSelect>();
            mCoinSelectInfo.GameKind = 17;
            mCoinSelectInfo.UI = this;
            mCoinSelectInfo.SetButton_CancelBanker(false);
            // Places the coin selector at y=-315 relative to its bone.
            mPanel_CoinSelect.transform.localPosition = new UnityEngine.Vector3(0, -315, 0);

            // Zero entries are skipped, so {10, 0, 50} becomes {10, 50}, before the values are
            // handed over and Init runs.
            List<int> chip = new List<int>();
            int[] chips = Const_BetChip.GetChipList(mCoinSelectInfo.GameKind);
            for (int i = 0; i < chips.Length; i++)
            {
                if (chips[i] != 0)
                {
                    chip.Add(chips[i]);
                }
            }
            mCoinSelectInfo.SetCoinValue(chip.ToArray());
            mCoinSelectInfo.Init(true);
        }

        // 載入物品
        sBundlePath = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/PushDots/UIs/Items/";

        //目的:  Mono 啟動Coroutine, yield return ，簡易等待個各個IO讀取程序
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(sBundlePath, "Item_PushDots", vObject));

        mModel = vObject.Obj as UnityEngine.GameObject;
        if (mModel != null)
        {
            AddToBone(mModel, "", eBone.Common);

            mPushDots = mModel.AddComponent<OPushDots>();
            mPushDots.GameKind = 17;
            mPushDots.TableID = 0;
            // Money, MaxBet, MinChip and MaxChip come from the argument. SetBetInfo and
            // SetBetRange run only after BoardGameInfo has been assigned.
            mPushDots.mSelectMoney = ((rUI_PushDotsData)zValue).Money;

            rUI_BoardGameData brd = new rUI_BoardGameData(mPushDots.TableID, 0);
            brd.LimitMaxBet = ((rUI_PushDotsData)zValue).MaxBet;
            brd.MinBetCoin = ((rUI_PushDotsData)zValue).MinChip;
            brd.MaxBetCoin = ((rUI_PushDotsData)zValue).MaxChip;

            mPushDots.BoardGameInfo = brd;

            mPushDots.SetBetInfo();

            mPushDots.SetBetRange();

            // TableID is set to 0 just above, so this branch hides the TableID label.
            if (mPushDots.TableID == 0)
            {
                FindChild("Panel_PushDots/InfoContainer/TableID").SetActive(false);
            }
            else
            {
                UILabel labelTableID = FindChild("Panel_PushDots/InfoContainer/TableID").GetComponent<UILabel>();
                if (labelTableID != null)
                {
                    labelTableID.text = mPushDots.TableID.ToString();
                }
            }

            // 設定離開遊戲事件
            Const_Common.SetGameExit(new OnUIClickEvent(this.Button_Quit));
        }

        GameInfo.Common.TopBar.HideTopBar();
        SetDepth(mShell);

        // Waits one frame at a time until OPushDots finishes initializing. If the model failed to
        // load, mPushDots is null and the wait is skipped.
        while (mPushDots != null && mPushDots.IsInitFinish == false)
        {
            yield return new UnityEngine.WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);
        vObject.Dispose();

        // 等待配桌畫面
        GameInfo.UIMgr.OpenUI<rUI_WaitMatchingTableMsg>(eUI.WaitMatchingTable, new rUI_WaitMatchingTableMsg(3, "等待配桌", ".", new OnUIClickEvent(Button_WaitMatchingTableMsg)));
    }

    //  取消等待配桌
    private void Button_WaitMatchingTableMsg(object vObject)
    {
        if (mPushDots != null)
        {
            // Cancelling the wait calls DoChangeCoin with a null argument.
            mPushDots.DoChangeCoin(null);
        }
    }

    // 離開遊戲
    private void Button_Quit(object vObject)
    {
        // Quit is ignored when the model component never loaded or CloseUI has already cleared it.
        if (mPushDots != null)
        {
            mPushDots.HandleQuit();
        }
    }
}
