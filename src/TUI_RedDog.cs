/*
 * Builds the Red Dog game screen by loading three asset bundles in turn: the table panel, the
 * shared poker bet panel and the game model. Each loaded object is attached to a bone and wired to
 * its controller component. ORedDog receives the seat and table from the caller's data. Once
 * ORedDog reports that it has finished initialising, the loading screen is hidden, the server is
 * told the player entered the scene, and a welcome dialog opens. Its button and the exit button
 * both act through ORedDog.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class TUI_RedDog : TUI_Base
{
    GameObject mPanel_RedDog;
    GameObject mPanel_PokerBet;
    OUIBetChipList mBetList;
    OUIPokerBet mOUIPokerBet;
    

    GameObject mModel_RedDog;
    ORedDog mRedDog;
    /// <summary>
    /// Seat index taken from the rUI_BoardGameData passed to BuildUI. It is copied onto ORedDog as
    /// MineSeatIdx and later sent to the server.
    /// </summary>
    byte mRealSeatIndex;
    
    public ORedDog RedDog
    {
        get
        {
            return mRedDog;
        }
    }
    /// <summary>
    /// Data-string id of the welcome message body shown at the end of BuildUI. It is public, so it
    /// can be changed before BuildUI runs.
    /// </summary>
    public int String_Num = 50701;

    public TUI_RedDog(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_RedDog = null;
        mPanel_PokerBet = null;
        mBetList = null;
        mOUIPokerBet = null;

        mModel_RedDog = null;
        mRedDog = null;       
    }
    public override void CloseUI()
    {
        // Drops every reference before base.CloseUI. With mRedDog null, the exit and welcome
        // button handlers then do nothing.
        mPanel_RedDog = null;
        mPanel_PokerBet = null;
        mBetList = null;
        mOUIPokerBet = null;
        mModel_RedDog = null;
        mRedDog = null;        

        base.CloseUI();
    }
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;
        // One TResObject serves all three bundle loads, and each load replaces Obj. Each result
        // must be read right after its own yield, and the object is disposed only at the end.
        TResObject vObject = new TResObject();
        string zRes = string.Empty;
        mUIMgr.ShowLoading(mShell, true);

        zRes = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/RedDog/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zRes, "Panel_RedDog", vObject));
        GameInfo.RoleMgr.GameKind = (byte)GameKind.RedDog;
        mPanel_RedDog = vObject.Obj as GameObject;
        if (mPanel_RedDog != null)
        {
            AddToBone(mPanel_RedDog, "", eBone.Orginal);
            Const_Common.SetGameExit(Button_Exit);
            
        }

        zRes = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zRes, "Panel_PokerBet", vObject));
        mPanel_PokerBet = vObject.Obj as GameObject;
        if (mPanel_PokerBet != null)
        {
            AddToBone(mPanel_PokerBet, "", eBone.Orginal);

            // Offsets the bet panel 35 units left of its bone origin.
            mPanel_PokerBet.transform.localPosition = new Vector3(-35f, 0f);
            mBetList = mPanel_PokerBet.transform.Find("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList>();
            mBetList.UI = this;
            mBetList.Item = mPanel_PokerBet.transform.Find("Item").gameObject;
            mBetList.GameKind = (byte)GameKind.RedDog;

            mOUIPokerBet = mPanel_PokerBet.AddComponent<OUIPokerBet>();
            mOUIPokerBet.UI = this;
        }

        zRes = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/RedDog/UIs/Items/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zRes, "Item_RedDog", vObject));
        mModel_RedDog = vObject.Obj as GameObject;
        if (mModel_RedDog != null)
        {
            AddToBone(mModel_RedDog, "", eBone.Common);
            mModel_RedDog.transform.localPosition = Vector3.zero;

            // zValue must be an rUI_BoardGameData here; any other T makes these casts throw.
            mRealSeatIndex = ((rUI_BoardGameData)zValue).SeatIdx;
            mRedDog = mModel_RedDog.AddComponent<ORedDog>();
            mRedDog.MineSeatIdx = mRealSeatIndex;
            mRedDog.TableID = ((rUI_BoardGameData)zValue).TableID;
            mRedDog.GameKind = (byte)GameKind.RedDog;


            // Table ids of 10 or less hide the id label; for example, TableID 12 shows the label
            // with "12".
            if (mRedDog.TableID <= 10)
            {
                FindChild("Panel_RedDog/InfoContainer/Table/TableID").SetActive(false);
            }
            else
            {
                UILabel zText = FindChild("Panel_RedDog/InfoContainer/Table/TableID").GetComponent<UILabel>();
                if (zText != null)
                {
                    zText.text = mRedDog.TableID.ToString();
                }
            }
        }

        SetDepth(mShell);
        // Polls once per frame until ORedDog finishes initialising, so the loading screen stays up
        // and Send_IntoScene waits for a ready component. If the model bundle failed, mRedDog is
        // null, the loop is skipped and nothing is sent.
        while (mRedDog != null && !mRedDog.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }
        mUIMgr.HideLoading(mShell);
        if (mRedDog != null)
        {
            Send_IntoScene();
        }
        vObject.Dispose();

        string zStrMessage = Const_Common.GetDataString(String_Num);

        if (GameInfo.RoleMgr.VIPLevel == 0)	//VIP等级为 0 的玩家
        {
            zStrMessage += Const_Common.GetDataString(40013);
        }

        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,
            new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zStrMessage, Button_WelcomeMsg));
    }
    /// <summary>
    /// Welcome dialog button: has ORedDog run DoChangeCoin before the dialog is closed.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        if (RedDog != null)
        {
            RedDog.DoChangeCoin(null);
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);

    }
    /// <summary>
    /// The payload is two bytes, seat index then table id, sent under CGAME with sub-command 0xA.
    /// Nothing is sent while the player is not logged in.
    /// </summary>
    void Send_IntoScene()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {              
            return;
        }
        ByteArrayBuffer zBuffer = new ByteArrayBuffer();
        zBuffer.WriteByte(RedDog.MineSeatIdx);
        zBuffer.WriteByte(RedDog.TableID);
        GameInfo.NetMgr.SendMessage((byte)ClientMessageCmd.CGAME, (byte)0xA, zBuffer);
    }
    /// <summary>
    /// Exit button registered through Const_Common.SetGameExit; it hands quitting to ORedDog.
    /// </summary>
    private void Button_Exit(object vObject)
    {
        if (mRedDog != null)
        {
            mRedDog.DoQuit();
        }
    }
      
}
