/*
 * Builds the myth slot game screen and routes its server messages to the slot component. BuildUI
 * loads four prefabs in order: the main panel, the shared item bar, the slot model and an exit
 * panel. It copies the seat, IDs, exchange rate and limits from the rUI_SlotData2 argument onto
 * the OMythSlot that it attaches to the model. After the slot finishes initializing, BuildUI hides
 * the overlay, records the game kind, sends the enter-scene request and opens a welcome message
 * whose button triggers a coin change. Rcv_MythSlot dispatches incoming commands by number to the
 * slot, and the quit and auto buttons check the slot's state before acting.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LanmeLor;
using LanmeLor.Memory;

public class TUI_MythSlot : TUI_Base
{
    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar;
    private UILabel mAuthObj;

    private OMythSlot mSlot;
    private OUIItemBar mItemBar;
    /// <summary>
    /// This seat comes from the build argument and is sent together with the table ID when entering
    /// the scene.
    /// </summary>
    private byte mSelfSeat;

    /// <summary>
    /// These are number displays added to the machine labels. RegID is initialized in HIDE mode and
    /// TableID in ALL mode.
    /// </summary>
    private OUINum mRegID;
    private OUINum mTableID;

    public OMythSlot Slot
    {
        get { return mSlot; }
    }
    public OUIItemBar ItemBar
    {
        get { return mItemBar; }
    }
    public OUINum RegID
    {
        get { return mRegID; }
    }
    public OUINum TableID
    {
        get { return mTableID; }
    }
    public byte SelfSeat
    {
        get { return mSelfSeat; }
    }

    /// <summary>
    /// BuildUI sets this once to the myth slot constant. It selects the game bundles and is passed
    /// to the item bar and the role manager.
    /// </summary>
    public byte GameType
    {
        get;
        private set;
    }

    public TUI_MythSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mAuthObj = null;
        mSlot = null;

        mItemBar = null;
        mRegID = null;
        mTableID = null;
    }

    /// <summary>
    /// Restores the top bar that BuildUI hides after the model loads, whether or not the model
    /// loaded, and then clears the references before the base close.
    /// </summary>
    public override void CloseUI()
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mAuthObj = null;
        mSlot = null;

        mItemBar = null;
        mRegID = null;
        mTableID = null;

        GameInfo.Common.TopBar.ShowTopBar();
        
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The argument is boxed once so that each later use can cast it to rUI_SlotData2. The cast
        // only happens inside the item bar and model branches, so a wrong type throws there,
        // partway through the build.
        object zValue = vValue;
        using (TResObject zObj = new TResObject())
        {
            string zBundle = string.Empty;

            mUIMgr.ShowLoading(mShell, true);

            GameType = (byte)Const_Game.MYTH_SLOTGAME;

            // The main panel comes from the game's own bundle, while the item bar and exit panel
            // come from the lobby bundle.
            zBundle = Const_Common.GetGameBundle(GameType, eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_MythSlot", zObj));

            mPanel_Slot = zObj.Obj as GameObject;
            if (mPanel_Slot != null)
            {
                AddToBone(mPanel_Slot, "", eBone.Orginal);

                mAuthObj = FindChild("Panel_MythSlot/UI/Magnification/Rate").GetComponent<UILabel>();
                mRegID = FindChild("Panel_MythSlot/UI/Machine/RegID").AddComponent<OUINum>();
                mTableID = FindChild("Panel_MythSlot/UI/Machine/TableID").AddComponent<OUINum>();

                mRegID.Init("N2_", eNumKind.HIDE, 0, 0);
                mTableID.Init("N2_", eNumKind.ALL, 0, 0);

                // The button paths include the role's language string, which picks the
                // InfoContainer variant for the current language.
                OnUIClick("Panel_MythSlot/InfoContainer" + GameInfo.RoleMgr.LanguageString + "/Button_Quit", this.Button_Quit);
                OnUIClick("Panel_MythSlot/InfoContainer" + GameInfo.RoleMgr.LanguageString + "/Button_Auto", this.Button_Auto);
            }

            // One TResObject serves all four loads, so each result is taken from Obj right after
            // its own load.
            zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_ItemBar", zObj));

            mPanel_ItemBar = zObj.Obj as GameObject;
            if (mPanel_ItemBar != null)
            {
                AddToBone(mPanel_ItemBar, "", eBone.Orginal);
                // The item bar gets a back reference to this UI along with the activity flag and
                // game kind from the same argument.
                mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
                mItemBar.UI = this;
                mItemBar.IsActivity = ((rUI_SlotData2)zValue).IsActivity;
                mItemBar.GameKind = GameType;
                mItemBar.AchKind = 12;
            }

            zBundle = Const_Common.GetGameBundle(GameType, eBundleKind.Items);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Item_MythSlot", zObj));

            mModel_Slot = zObj.Obj as GameObject;
            if (mModel_Slot != null)
            {
                // The seat is recorded only when the model loads; otherwise it stays at its
                // default of 0.
                mSelfSeat = ((rUI_SlotData2)zValue).Seat;
                AddToBone(mModel_Slot, "", eBone.Common);
                mSlot = mModel_Slot.AddComponent<OMythSlot>();
                mSlot.IsActivity = ((rUI_SlotData2)zValue).IsActivity;
                mSlot.RegID = (((rUI_SlotData2)zValue).RegID);
                mSlot.TableID = (((rUI_SlotData2)zValue).TableID);
                
                mSlot.SingleMoney = 200;
                mSlot.ExchengRate = ((rUI_SlotData2)zValue).ExchengRate;
                mSlot.LimitMoney = ((rUI_SlotData2)zValue).SmallMoney;
                mSlot.ShopIntroduction = ((rUI_SlotData2)zValue).Introduction;
                // VIP level 0 shows a fixed yellow label at size 18. Any other level shows the
                // exchange rate as a ratio at size 20; for example, a rate of 50 displays "50:1".
                if (GameInfo.RoleMgr.VIPLevel == 0)
                {
                    mAuthObj.text = "[FFFF00]試玩機台";
                    mAuthObj.fontSize = 18;
                }
                else
                {
                    mAuthObj.text = mSlot.ExchengRate + ":1";
                    mAuthObj.fontSize = 20;
                }

                // The top bar stays hidden while the machine is open, and CloseUI shows it again.
                GameInfo.Common.TopBar.HideTopBar();
            }

            zBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_SlotExit", zObj));

            GameObject zPanel_Exit = zObj.Obj as GameObject;
            if (zPanel_Exit != null)
            {
                AddToBone(zPanel_Exit, "", eBone.Orginal);
                // The exit panel's back button is wired to the same Button_Quit handler as the
                // main quit button, so the same checks apply.
                zPanel_Exit.transform.localPosition = new Vector3(460.0f, 275.0f);
                OnUIClick("Panel_SlotExit/Button_Back", this.Button_Quit);
            }

            // Depth is set once, after all four prefabs are attached.
            SetDepth(mShell);

            // This waits with no time limit for the machine to finish setting up. If the model
            // failed to load, Slot is null and there is nothing to wait for.
            while(this.Slot != null && !this.Slot.IsInitFinish)
            {
                yield return new WaitForEndOfFrame();
            }
            mUIMgr.HideLoading(mShell);

            // These two steps run even when the model failed to load. Entering the scene and
            // opening the welcome message require a slot.
            GameInfo.RoleMgr.GameKind = GameType;
            GameInfo.SlotMgr.LoadHistoryRecord();
            if (mSlot != null)
                this.Send_IntoScene();

            // The welcome box's button calls Button_WelcomeMsg, which requests a coin change and
            // then closes the box.
            if (mSlot != null)
                GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), mSlot.ShopIntroduction + Const_Common.GetDataString(50007), new OnUIClickEvent(Button_WelcomeMsg)));
        }
    }

    /// <summary>
    /// Returns without sending when the role is not logged in. Otherwise it writes the table ID as
    /// one byte, then the seat byte, and sends them with codes 27 and 3. It reads mSlot, so it must
    /// only run after the model has loaded.
    /// </summary>
    public void Send_IntoScene()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        ByteArrayBuffer zSendMsg = new ByteArrayBuffer();
        zSendMsg.WriteByte((byte)mSlot.TableID);
        zSendMsg.WriteByte(mSelfSeat);

        GameInfo.NetMgr.SendMessage(27, 3, zSendMsg);
    }

    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting();
        }
    }

    /// <summary>
    /// Does nothing unless the slot allows auto play. If auto play is running, it turns auto play
    /// and AutoStop off. Otherwise it opens the auto-stop dialog with 117.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (!mSlot.IsOpenAuto)
        {
            return;
        }

        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            mSlot.AutoStop = false;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(117));
        }
    }

    /// <summary>
    /// Quitting goes through the slot's DoQuit only when a slot exists and CheckCanQuit agrees.
    /// </summary>
    private void Button_Quit(object vObject)
    {
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    private void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Refuses to quit while auto play is running and shows a yellow bubble message. It also
    /// refuses, with no message, while the slot's SendandRcv value is non-zero.
    /// </summary>
    private bool CheckCanQuit()
    {
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]");

            return false;
        }
        Debug.Log(mSlot.SendandRcv);

        if (mSlot.SendandRcv != 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Every command is dropped while no slot exists, and command numbers not listed here are
    /// ignored.
    /// </summary>
    public void Rcv_MythSlot(byte vCmd, ByteArrayBuffer vMsg)
    {
        int zReturnCode = -1;

        if (Slot == null)
        {
            return;
        }

        switch (vCmd)
        {
            case 2:
                {
                    // A result byte comes first. A result of 0 passes the rest of the message to
                    // Rcv_Quit. A code smaller than the Leave_Error length selects its bubble text
                    // from that table, and 255 opens a fixed message. Any other code shows a
                    // dialog built from the command and the code; for example, command 2 with code
                    // 40 gives "026_2_Err:40" when 40 is not a table index.
                    zReturnCode = vMsg.ReadByte();
                    if (zReturnCode == 0)
                        Slot.Rcv_Quit(vMsg);
                    else
                    {
                        if (zReturnCode < Const_Myth.Leave_Error.Length)
                        {
                            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Myth.Leave_Error[zReturnCode]), "[FFFF00]");
                        }
                        else if (zReturnCode == 255)
                        {
                            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(50501)));
                        }
                        else
                        {
                            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", "026_" + vCmd.ToString() + "_Err:" + zReturnCode.ToString()));
                        }
                    }
                    break;
                }
            case 3:
                {
                    // On a result of 0, the rest of the message is used to enter the machine. Any
                    // other result quits the slot.
                    zReturnCode = vMsg.ReadByte();

                    if (zReturnCode == 0)
                        Slot.DoInto(vMsg);
                    else
                        Slot.Quit_Slot();
                    break;
                }
            case 4:
                Slot.Rcv_ChangeCoin(vMsg); break;
            case 7:
                Slot.Rcv_Startup(vMsg); break;
            case 8:
                Slot.Rcv_Stopdown(vMsg); break;
            case 11:
                Slot.AtkBossEvent(vMsg); break;
            case 12:
                // Command 12 reads nothing from the message and only clears the slot's attack
                // flag.
                Slot.bIsCanATK = false; break;
            case 13:
                Slot.EndGameSet(vMsg); break;
            case 14:
                Slot.NewGameStart(vMsg); break;
            case 15:
                Slot.PlayerInto(vMsg); break;
            case 16:
                Slot.PlayerLeave(vMsg); break;
        }
    }
}
