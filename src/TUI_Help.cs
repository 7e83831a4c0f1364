/*
 * Shows a help image, passed in as a Texture, inside a scrolling panel over a mask. The view is
 * sized to the image but no wider than 925, and the exit button closes the UI through the manager.
 */
using UnityEngine;
using System.Collections;

public class TUI_Help : TUI_Base {
    private GameObject     mPanel_Help      = null;

    public TUI_Help(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank){
    }

    public override void CloseUI(){
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue){
        mShell = vShell;
        //***********************************
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject    = new TResObject();
        string     zBundleURL = string.Empty;
        object zValue = vValue;
        // vValue must be a Texture, since it is cast directly.
        Texture vGameHelp = (Texture)zValue;

        // Create Mask
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        // 掛UI
        zBundleURL = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Panel_Help", vObject));

        mPanel_Help = vObject.Obj as GameObject;

        if(mPanel_Help != null){
            AddToBone(mPanel_Help, "", eBone.Orginal);
            var help = mPanel_Help.transform.Find("Panel_Info/Panel_Comment/View").GetComponent<UITexture>();
            help.mainTexture = vGameHelp;
            // Width is clamped to 925 and height is taken as is. A 1200 by 3000 texture gives a
            // 925 by 3000 view; an 800 by 500 texture stays 800 by 500.
            if(vGameHelp.width > 925){ 
                mPanel_Help.transform.Find("Panel_Info/Panel_Comment/View").GetComponent<UIWidget>().width = 925;
            }else {
                mPanel_Help.transform.Find("Panel_Info/Panel_Comment/View").GetComponent<UIWidget>().width = vGameHelp.width;
            }
            mPanel_Help.transform.Find("Panel_Info/Panel_Comment/View").GetComponent<UIWidget>().height = vGameHelp.height;
            // The scroll view is reset only after the view's width and height are set.
            mPanel_Help.transform.Find("Panel_Info/Panel_Comment").GetComponent<UIScrollView>().ResetPosition();
            OnUIClick("Panel_Help/Button_Exit"       , Button_Close    , null);
        }

        // 設定鎖定UI Depth
        SetEventMask(mPanel_Help);

        // 設定顯示在正確的Depth
        SetDepth(mShell);
        
        mUIMgr.HideLoading(mShell);

        vObject .Dispose();
    }

    /// <summary>
    /// 按下離開
    /// </summary>
    private void Button_Close(object vObject){
        mUIMgr.CloseUI(mUI);
    }
}
