/*
 * Opens the table screen for game kind 22. BuildUI reads the room kind and base bet from
 * rGBIntoData, loads the panel, adds OUIGrabBankerCow and waits until that component reports its
 * setup done. Only then does it mark itself finished through IsFinish and send a matching request
 * carrying mRoomKind. CloseUI clears both references and shows the top bar that BuildUI hides.
 */
using UnityEngine;
using System.Collections;

public class TUI_GrabBankerCow : TUI_Base {
    private bool               mIsFinish                 ;
    private byte               mRoomKind                 ;
    private GameObject         mPanel_GrabBankerCow      ;
    private OUIGrabBankerCow   mGrabBankerCow            ;

    public  bool               IsFinish                  { get { return mIsFinish         ; } }
    /// <summary>
    /// Set from the entry data in BuildUI. The setter lets other code change which room kind later
    /// StartMatchingTable calls send.
    /// </summary>
    public  byte               RoomKind                  { get { return mRoomKind         ; }
                                                            set { mRoomKind= value; }
    }
    public  OUIGrabBankerCow   GrabBankerCow             { get { return mGrabBankerCow    ; } }

    public TUI_GrabBankerCow(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank){
        mPanel_GrabBankerCow = null;
        mGrabBankerCow       = null;
    }

    public override void CloseUI(){
        mPanel_GrabBankerCow = null;
        mGrabBankerCow    = null;

        GameInfo.Common.TopBar.ShowTopBar();
        base.CloseUI();
    }

    /// <summary>
    /// 建立UI
    /// </summary>
    /// <param name="vShell">V shell.</param>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue){
        mShell = vShell;

        TResObject vObject    = new TResObject();
        string     zBundleURL = string.Empty;
        object     zValue     = vValue;
        //接收进入遊戲後的Data (Rate,base Bet)
       rGBIntoData     zData               = ( rGBIntoData )zValue;
        RoomKind                           = zData .RoomKind;
        //***********************************
        mUIMgr.ShowLoading(mShell, true);

        zBundleURL = Const_Common.GetGameBundle(22, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Panel_GrabBankerCow", vObject));

        mPanel_GrabBankerCow = vObject.Obj as GameObject;

        if(mPanel_GrabBankerCow != null){
            AddToBone(mPanel_GrabBankerCow, "", eBone.Orginal);

            mGrabBankerCow  = FindChild("Panel_GrabBankerCow/GrabBankerContainer").AddComponent<OUIGrabBankerCow>();
            // GameKind is set to 22 and the base bet passed on only when the panel loaded.
            GameInfo.RoleMgr.GameKind  = 22;
            mGrabBankerCow.BaseBet = zData.BaseBet;                     //金额基徎
            GameInfo.Common.TopBar.HideTopBar();
        }
        // 設定顯示在正確的Depth
        SetDepth(mShell);

        // Checks once per frame until the component reports its setup done.
        while(mGrabBankerCow.IsInitFinish == false){
            yield return new WaitForEndOfFrame();
        }

        Const_Common .SetGameExit(Button_Exit);                     // # Exit Button Event       
        mUIMgr.HideLoading(mShell);

        vObject .Dispose();

        // IsFinish turns true only after the loading indicator is hidden, right before the first
        // matching request.
        mIsFinish = true;
        StartMatchingTable();

    }

    /// <summary>
    /// 按下離開
    /// </summary>
    private void Button_Exit(object vObject){
    }

    
    /// <summary>
    /// 配桌
    /// </summary>
    public void StartMatchingTable(){
        // Sends one byte, the room kind, under message ids 45 and 15; the method can be called
        // again to request another match.
        LanmeLor.Memory.ByteArrayBuffer zBuff = new LanmeLor.Memory.ByteArrayBuffer();
        zBuff .WriteByte(mRoomKind);
        GameInfo.NetMgr.SendMessage(45, 15, zBuff);
    }
}
