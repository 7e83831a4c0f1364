/*
 * Shows the in-game menu with exit, settings, record, help and service buttons. BuildUI takes the
 * current game kind as an int, loads and positions the panel and binds the handlers. Exit picks
 * the running game's UI from the UI manager by that kind and either asks it to leave or, for some
 * kinds, blocks the exit with a bubble message while a bet is placed. The menu then closes
 * whatever the outcome. Record and Service do nothing.
 */
using LanmeLor.Memory;
using System.Collections;
using UnityEngine;

/// <summary>
/// 遊戲中用按鈕
/// </summary>
public class TUI_InGameSelect : TUI_Base
{
    private GameObject mPanel_InGameSelect = null;
    private GameObject mButton_Exit = null;
    private GameObject mButton_Setting = null;
    private GameObject mButton_Record = null;
    private GameObject mButton_Help = null;
    private GameObject mButton_Service = null;

    /// <summary>
    /// An eGameKind value stored as an int from BuildUI's argument; Button_Exit and SetPanelPos
    /// switch on it.
    /// </summary>
    private int mGameKind;

    public TUI_InGameSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

    public override void CloseUI()
    {
        mPanel_InGameSelect = null;
        base.CloseUI();
    }

    /// <summary>
    /// vValue must box an int game kind, or the cast throws.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        TResObject vObject = new TResObject();
        object zValue = vValue;
        mGameKind = (int)zValue;
        //*********************************************************

        string zBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleName, "Panel_InGameSelect", vObject), null);
        mPanel_InGameSelect = vObject.Obj as GameObject;
        if (mPanel_InGameSelect != null)
        {
            AddToBone(mPanel_InGameSelect, "", eBone.Orginal);

            mButton_Exit = FindChild("Panel_InGameSelect/Button_Exit").gameObject;
            mButton_Setting = FindChild("Panel_InGameSelect/Button_Setting").gameObject;
            mButton_Record = FindChild("Panel_InGameSelect/Button_Record").gameObject;
            mButton_Help = FindChild("Panel_InGameSelect/Button_Help").gameObject;
            mButton_Service = FindChild("Panel_InGameSelect/Button_Service").gameObject;

            SetPanelPos();

            OnUIClick(mButton_Exit, Button_Exit);
            OnUIClick(mButton_Setting, Button_Setting);
            OnUIClick(mButton_Record, Button_Record);
            OnUIClick(mButton_Help, Button_Help);
            OnUIClick(mButton_Service, Button_Service);
        }
        //*********************************************************
        SetDepth(mShell);
        vObject.Dispose();
    }

    /// <summary>
    /// 離開
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Exit(object vObject)
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        switch (mGameKind)
        {
            case (int)eGameKind.CowCowTable:
                TUI_CowCowTable zCust = (TUI_CowCowTable)GameInfo.UIMgr.GetUI(eUI.CowCowTable);
                if (zCust != null)
                {
                    if (!zCust.CowCowTable.CheckCanExit())
                    {
                        GameInfo.BubbleMsgMgr.AddMsg("已下注,不能离桌", "[FFFF00]", 1f);
                    }
                    else
                    {
                        GameInfo.NetMgr.SendMessage((byte)eNetModule.CowCow_Module, (byte)eCowCow_SendCmd.Exit, vMsg);
                    }
                }
                break;
            case (int)eGameKind.GrabBankerCow:
                TUI_GrabBankerCow zGrabCust = (TUI_GrabBankerCow)GameInfo.UIMgr.GetUI(eUI.GrabBankerCow);
                if (zGrabCust != null)
                {
                    zGrabCust.GrabBankerCow.DoExit();
                }

                break;
            case (int)eGameKind.BlackJack:
                TUI_BlackJack zBlackCust = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
                if (zBlackCust != null && zBlackCust.BJ != null)
                {
                    if (zBlackCust.BJ.HaveBet == true)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg("游戏中禁止退出，请先打完这局哦~", "[FFFF00]", 1);
                    }
                    else
                    {
                        zBlackCust.BJ.DoQuit();
                    }
                }
                break;
            case (int)eGameKind.PushDots:
                TUI_PushDots zPushCust = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
                if (zPushCust != null && zPushCust.PushDots != null)
                {
                    if (zPushCust.PushDots.HaveBet == true)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg("游戏中禁止退出，请先打完这局哦~", "[FFFF00]", 1);
                    }
                    else
                    {
                        zPushCust.PushDots.DoQuit();
                    }
                }
                break;
            case (int)eGameKind.HorseRace:
                TUI_HorseRace zHorseCust = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
                if (zHorseCust != null && zHorseCust.HorseRace != null)
                {
                    if (zHorseCust.HorseRace.HaveBet == true)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg("游戏中禁止退出，请先打完这局哦~", "[FFFF00]", 1);
                    }
                    else
                    {
                        zHorseCust.HorseRace.DoQuit();
                    }
                }
                break;
            case (int)eGameKind.DTFight:
                TUI_DTFight zDefantFightCust = (TUI_DTFight)GameInfo.UIMgr.GetUI(eUI.DTFight);
                if (zDefantFightCust != null && zDefantFightCust.DTF != null)
                {
                    zDefantFightCust.DTF.DoExit();
                }
                break;
            case (int)eGameKind.Baccarat:
                TUI_Baccarat zBccaratFightCust = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
                if (zBccaratFightCust != null && zBccaratFightCust.BCT != null)
                {
                    zBccaratFightCust.BCT.DoExit();
                }
                break;
            case (int)eGameKind.LuckyCard:
                break;
            case (int)eGameKind.CowCowCard:
                break;
        }
        // Runs for every kind, so the menu also closes when the exit was refused.
        GameInfo.UIMgr.CloseUI(eUI.InGameSelect);
    }
    private void Button_Setting(object vObject)
    {
        // Opens settings with the None sender and a zero argument, then closes this menu.
        GameInfo.UIMgr.OpenUI<rUI_GameSetting>(eUI.Setting, new rUI_GameSetting((int)eGameSender.None, 0));
        GameInfo.UIMgr.CloseUI(eUI.InGameSelect);
    }
    private void Button_Record(object vObject)
    {
    }

    private void Button_Help(object vObject)
    {
        // The help texture comes from the common top bar's GameHelp, which screens such as the
        // hundred table lobby fill in when they load their assets.
        TUI_Common zCommon = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (zCommon != null)
        {
            GameInfo.UIMgr.OpenUI<Texture>(eUI.Help, zCommon.TopBar.GameHelp);
        }
    }

    private void Button_Service(object vObject)
    {
    }

    /// <summary>
    /// The switch has only a default case, so every game kind puts the panel at (-540, 130, 0).
    /// </summary>
    private void SetPanelPos()
    {
        if (mPanel_InGameSelect == null)
        {
            return;
        }
        Vector3 zSetPos = Vector3.zero;
        switch (mGameKind)
        {
            default:
                zSetPos = new Vector3(-540, 130, 0);
                break;
        }
        mPanel_InGameSelect.transform.localPosition = zSetPos;
    }
}
