/*
 * Builds the wishing pool game screen and hands control to its OAskGod game component. BuildUI
 * loads the Panel_AskGod prefab from the language-specific local asset path and records the game
 * kind on both the role and little-game managers. It also copies the table ID and attaches the
 * game, prize-list and award-list components. It then waits for the game component to report
 * IsInitFinish before hiding the loading overlay, playing the intro comment, registering the exit
 * handler and opening the welcome message. CloseUI clears the little-game data and the cached
 * components before the base close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// 許願池
/// </summary>
public class TUI_AskGod : TUI_Base
{
    public int AskGodString_Num = 55001;
    /// <summary> 許願池 </summary>
    GameObject mPanel_AskGod;
    OAskGod mAskGod;
    /// <summary> 抽獎列表 </summary>
    OUIAskGodPrizeList mPrizeList;
    /// <summary> 得獎列表 </summary>
    OUIAskGodAwardList mAwardList;
    /// <summary> 遊戲桌號 </summary>
    byte mTableID;
    /// <summary> 許願遊戲 </summary>
    public OAskGod AskGod { get { return mAskGod; } }
    /// <summary> 抽獎列表 </summary>
    public OUIAskGodPrizeList PrizeList { get { return mPrizeList; } }
    /// <summary> 得獎列表 </summary>
    public OUIAskGodAwardList AwardList { get { return mAwardList; } }
    /// <summary> 遊戲桌號 </summary>
    public byte TableID { get { return mTableID; } set { mTableID = value; } }
    #region 初始化
    /// <summary>
    /// 自訂建構員
    /// </summary>
    /// <param name="vUIMgr"></param>
    /// <param name="vUI"></param>
    /// <param name="vUIName"></param>
    /// <param name="vCameraKind"></param>
    /// <param name="vDepth"></param>
    /// <param name="vRank"></param>
    public TUI_AskGod(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_AskGod = null;
        mAskGod = null;
        mPrizeList = null;
        mAwardList = null;
    }

    /// <summary>
    /// 關閉UI
    /// </summary>
    public override void CloseUI()
    {
        mPanel_AskGod = null;
        mAskGod = null;
        mPrizeList = null;
        mAwardList = null;
        GameInfo.LittleGameMgr.DoClearData();
        base.CloseUI();
    }

    /// <summary>
    /// 新建UI 管理UI管理器等等
    /// </summary>
    /// <param name="vShell">UI殻</param>
    /// <returns></returns>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        mUIMgr.ShowLoading(mShell, true);

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/AskGod/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_AskGod", vObject, false, true), null);
        // RoleMgr.GameKind is set even when the prefab fails to load, while LittleGameMgr.GameKind
        // below is set only on success.
        GameInfo.RoleMgr.GameKind = (int)eGameType.Ask_God;
        mPanel_AskGod = vObject.Obj as GameObject;
        if (mPanel_AskGod != null)
        {
            AddToBone(mPanel_AskGod, "", eBone.Orginal);
            GameInfo.LittleGameMgr.GameKind = (int)eGameType.Ask_God;
            mTableID = GameInfo.LittleGameMgr.TableID;
            mAskGod = FindChild("Panel_AskGod/UI_01").AddComponent<OAskGod>();
            mPrizeList = FindChild("Panel_AskGod/LotteryPrize/PrizeList").AddComponent<OUIAskGodPrizeList>();
            mPrizeList.Item = FindChild("Panel_AskGod/LotteryItem");
            mAwardList = FindChild("Panel_AskGod/AwardComment/AwardList").AddComponent<OUIAskGodAwardList>();
            mAwardList.Item = FindChild("Panel_AskGod/AwardCommentItem");       
        }
        SetDepth(mShell);
        // Without the prefab there is no game component to wait for. The coroutine hides the
        // loading overlay, releases the resource object and stops here, so the welcome message is
        // not opened.
        if (mPanel_AskGod == null)
        {
            mUIMgr.HideLoading(mShell);
            vObject.Dispose();
            yield break;
        }
        // Runs after the shell-wide SetDepth call, so the fixed depth of the prize list panel is
        // applied last.
        SetDepth();
        // This waits for the game component to finish its own setup.
        while (mAskGod.IsInitFinish == false)
        {
            // If IsInitFinish never becomes true, the loop polls once per frame indefinitely and
            // the loading overlay stays up.
            yield return new WaitForEndOfFrame();
        }
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
        mAskGod.Button_PlayComment(null);
        //一般退出
        Const_Common.SetGameExit(Button_Exit);
        //離開歡迎詞
        string vMsg = Const_Common.GetDataString(55061);
        // Confirming the welcome dialog calls Button_WelcomeMsg, which asks the game to send its
        // coin change and then closes the dialog.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), vMsg, Button_WelcomeMsg));
    }

    private void Button_Exit(object vObject)
    {

        // The null check covers an exit request arriving after CloseUI has cleared mAskGod, or
        // when the prefab never loaded.
        if (mAskGod != null)
        {
            mAskGod.DoQuit();
        }
    }

    private void Button_WelcomeMsg(object vObject)
    {
        if (mAskGod != null)
        {           
            mAskGod.Send_ChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);   //關閉UI 
    }


    private void SetDepth()
    {
        UIPanel Lottery_Panel = FindChild("Panel_AskGod/LotteryPrize/PrizeList").GetComponent<UIPanel>();
        // The prize list panel gets the fixed depth 10, independent of the shell depth.
        Lottery_Panel.depth = 10;
    }

    #endregion

}
