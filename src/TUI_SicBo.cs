/*
 * Builds the SicBo game screen and connects it to the game model. BuildUI loads three prefabs in
 * turn: the SicBo panel, the shared PokerBet panel with its chip list and bet component, and the
 * Item_SicBo model. It then waits until the model's OSicBo reports IsInitFinish before hiding the
 * loading indicator and sending the enter-scene packet with seat and table. The SB, BetList,
 * OUIPokerBet and PokerBet properties expose these objects to the attached components, which reach
 * this screen through their UI fields; the welcome message and quit button hand their work to the
 * model.
 */
using System;
using System.Collections;
using UnityEngine;

public class TUI_SicBo : TUI_Base
{
    GameObject mModel_SB;

    GameObject mPanel_SB;
    GameObject mPanel_PokerBet;
    GameObject mPanel_QuickBar;
    GameObject mPanel_Chat;

    GameObject mCommandContainer;
    GameObject mBetContainer;
    
    OSicBo mSB;
    
    OUIPokerBet mOUIPokerBet;  //押注牌局的方法
    OUIBetChipList mBetList;  //押注金額 籌碼選擇

    /// <summary>
    /// Null until Item_SicBo loads and again after CloseUI; Send_IntoScene reads seat and table
    /// through it.
    /// </summary>
    public OSicBo SB
    {
        get { return mSB; }
    }
    public OUIBetChipList BetList
    {
        get
        {
            return mBetList;
        }
    }
    public OUIPokerBet OUIPokerBet
    {
        get { return mOUIPokerBet; }
    }

    public GameObject PokerBet
    {
        get 
        {
            return mPanel_PokerBet;
        }
    }

    /// <summary>
    /// Base ID for SetWords: each label text is the data string at this value plus an offset from 0
    /// to 9.
    /// </summary>
    public int String_Num = 50608;

    public TUI_SicBo(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        :base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_SB = null;
        mSB = null;
        mPanel_SB = null;
        mPanel_Chat = null;
        mCommandContainer = null;
        mBetContainer = null;
        mOUIPokerBet = null;
        mBetList = null;
    }
    /// <summary>
    /// 關掉UI
    /// </summary>
    public override void CloseUI()
    {
        mModel_SB = null;
        mSB = null;
        mPanel_SB = null;
        mPanel_PokerBet = null;
        mCommandContainer = null;
        mBetContainer = null;
        mOUIPokerBet = null;
        mBetList = null;
        base.CloseUI();
    }
    /// <summary>
    /// 執行UI創建
    /// </summary>
    /// <returns></returns>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue; // select game data
        string zBuldle = string.Empty;
        // GameKind 12 is set on the role manager before any loading, and the same value is given
        // to the chip list and the model below.
        GameInfo.RoleMgr.GameKind = 12;
        {
            TResObject vObject = new TResObject();
            mUIMgr.ShowLoading(mShell);
            // Game-specific panels and items come from a path under persistentDataPath that
            // includes the language folder, while Panel_PokerBet comes from the lobby bundle.
            zBuldle = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/UIs/Panels/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBuldle, "Panel_SicBo", vObject, false, true));
            // SetWords and the quit button are set up only if the panel loaded; a failed load
            // leaves mPanel_SB null.
            mPanel_SB = vObject.Obj as GameObject; if (mPanel_SB != null) { AddToBone(mPanel_SB, "", eBone.Orginal); SetWords(); OnUIClick("Panel_SicBo/InfoContainer/Button_Quit", Button_Quit, null); }  // SICBO's panel

            zBuldle = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBuldle, "Panel_PokerBet", vObject, false, true));
            mPanel_PokerBet = vObject.Obj as GameObject;
            if (mPanel_PokerBet != null)
            {
                AddToBone(mPanel_PokerBet, "", eBone.Orginal);
                // The bet panel is shifted 35 units left and starts hidden; the chip list and
                // OUIPokerBet reach back to this screen through their UI fields.
                mPanel_PokerBet.transform.localPosition = new Vector3(-35,0,0);
                mBetList = mPanel_PokerBet.transform.Find("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList>();  //這是押注的籌碼清單
                mBetList.UI = this;
                mBetList.Item = mPanel_PokerBet.transform.Find("Item").gameObject;
                mBetList.GameKind = 12;

                mOUIPokerBet = mPanel_PokerBet.AddComponent<OUIPokerBet>();
                mOUIPokerBet.UI = this;
                mPanel_PokerBet.SetActive(false);
            }

            zBuldle = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/UIs/Items/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBuldle, "Item_SicBo", vObject, false, true));
            // Seat index and table ID come from the caller's rUI_BoardGameData, so the cast throws
            // if vValue is another type; Const_Common.SetGameExit also receives Button_Quit.
            mModel_SB = vObject.Obj as GameObject; if(mModel_SB != null) { AddToBone(mModel_SB, "", eBone.Common); mSB = mModel_SB.AddComponent<OSicBo>(); mSB.MineSeatIdx = ((rUI_BoardGameData)zValue).SeatIdx; mSB.TableID = ((rUI_BoardGameData)zValue).TableID; mSB.GameKind = 12;       
                // A table ID of 10 or less hides the TableID label; for example 7 hides it, while
                // 12 shows the text "12".
                if(mSB.TableID <= 10)
                {
                    FindChild("Panel_SicBo/InfoContainer/Table/TableID").SetActive(false);
                }
                else
                {
                    var label = FindChild("Panel_SicBo/InfoContainer/Table/TableID").GetComponent<UILabel>();
                    if(label != null)
                    {
                        label.text = mSB.TableID.ToString();
                    }
                }
                Const_Common.SetGameExit(Button_Quit);}  // SICBO Controler

            SetDepth(mShell);

            // This waits frame by frame until the model finishes setting itself up. If Item_SicBo
            // failed to load, mSB is null and there is nothing to wait for.
            while (mSB != null && !mSB.IsInitFinish)
            {
                yield return new WaitForEndOfFrame();
            }
            mUIMgr.HideLoading(mShell);
            // The packet is sent only when the model exists, because Send_IntoScene reads seat and
            // table through SB.
            if (mSB != null)
                Send_IntoScene();
            vObject.Dispose();
        }
        // The welcome message opens even if a prefab failed to load; at VIP level 0, string 40013
        // is appended to the 50601 text, under title string 40010.
        string vWelMsg = Const_Common.GetDataString(50601);
        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            vWelMsg += Const_Common.GetDataString(40013);
        }
        GameInfo.UIMgr.OpenUI(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), vWelMsg, Button_WelcomeMsg));
    }
    private void SetWords()
    {
        // Worked example with String_Num 50608: SingleDice gets string 50608, DoubleDice 50609,
        // TrebleDice 50610, BetKind_15 and BetKind_16 50611, Background_1 and Background_2 50612,
        // Background_3 50613, and the four history labels 50614 to 50617.
        FindChild("Panel_SicBo/SBContainer/BetContainer/Background_1/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 4);
        FindChild("Panel_SicBo/SBContainer/BetContainer/Background_2/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 4);
        FindChild("Panel_SicBo/SBContainer/BetContainer/Background_3/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 5);
        FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_15/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 3);
        FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_16/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 3);
        FindChild("Panel_SicBo/SBContainer/BetContainer/TrebleDice/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 2);
        FindChild("Panel_SicBo/SBContainer/BetContainer/DoubleDice/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 1);
        FindChild("Panel_SicBo/SBContainer/BetContainer/SingleDice/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num);
        FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Container/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 6);
        FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Container/Label3").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 7);
        FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Buton/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 8);
        FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Button/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 9);
        // Point sprite names are a fixed prefix plus the role's LanguageString, so each language
        // needs its own sprite in the atlas.
        FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_15/point").GetComponent<UISprite>().spriteName = "word_7"+GameInfo.RoleMgr.LanguageString;
        FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_16/point").GetComponent<UISprite>().spriteName = "word_8" + GameInfo.RoleMgr.LanguageString;
    }
    /// <summary>
    /// 丟封包。
    /// </summary>
    public void Send_IntoScene()
    {
        // Nothing is sent when not logged in; the payload is the seat index followed by the table
        // ID, sent with message codes 20 and 10.
        if (!GameInfo.RoleMgr.IsLogin) { return; }
        LanmeLor.Memory.ByteArrayBuffer Buffer = new LanmeLor.Memory.ByteArrayBuffer();
        Buffer.WriteByte(SB.MineSeatIdx); //座位
        Buffer.WriteByte(SB.TableID); //房間號碼
        GameInfo.NetMgr.SendMessage((byte)20, (byte)10, Buffer);
    }
    /// <summary>
    /// 進入遊戲時的警語
    /// </summary>
    /// <param name="vObject"></param>
    void Button_WelcomeMsg(object vObject)
    {
        if (mSB != null)
        {
            // DoChangeCoin runs before the welcome message closes; with no model only the message
            // closes.
            mSB.DoChangeCoin(null);
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }
    
    void Button_Quit(object vObject)
    {
        // Quitting is left entirely to the model, so without a model the button does nothing.
        if (mSB != null)
        {
            mSB.DoQuit();
        }
    }
}
