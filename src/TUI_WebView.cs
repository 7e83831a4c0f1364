/*
 * Frames a web view. BuildUI takes an rWebviewInfo, loads Panel_WebView, widens and shifts its
 * background to fit the given size, and places the back button. The back button closes this UI and
 * then the web view through Tools.closeWeb.
 */
using System.Collections;
using UnityEngine;

public class TUI_WebView : TUI_Base
{
    #region UI Variables
    private GameObject mPanel = null;
    #endregion

    #region UI Components

    #endregion

    #region UI Logic Variables

    #endregion

    public TUI_WebView(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {

    }

    public override void CloseUI()
    {
       
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        
        // Going through object lets the generic value be cast to rWebviewInfo; a value of any
        // other type throws InvalidCastException here.
        rWebviewInfo WebviewPos = (rWebviewInfo)(object)vValue;

        TResObject vObject = new TResObject();
        string vBundleName = string.Empty;

        mUIMgr.ShowLoading(mShell, true);
        vBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_WebView", vObject, false, true));
        mPanel = (vObject.Obj) as GameObject;

        if (mPanel != null)
        {
            AddToBone(mPanel);
        }

        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        GameObject vButton = FindChild("Panel_WebView/Background/Button_Back");
        GameObject BG = FindChild("Panel_WebView/Background");
        OnUIClick(vButton, Button_Back);
        Vector3 Pos = BG.transform.localPosition;
        // The background gets 50 units of extra width and moves 25 to the right; for example, a
        // BGSize.x of 800 gives a width of 850.
        BG.GetComponent<UISprite>().width = (int)WebviewPos.BGSize.x + 50;
        Pos.x += 25;
        BG.transform.localPosition = Pos;
        float width = BG.GetComponent<UISprite>().width;
        float height = BG.GetComponent<UISprite>().height;
        // The button is a child of Background, so with a centred sprite this puts it 25 units in
        // from the top-right corner; a width of 850 gives x = 400.
        vButton.transform.localPosition = new Vector3(width / 2 - 25, height / 2 - 25, 0);
        vObject.Dispose();
    }

    public override void Update()
    {
       
    }

    #region Init

    #endregion

    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
        Tools.closeWeb();
    }

}
