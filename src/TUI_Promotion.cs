/*
 * Builds a promotion screen as a coroutine that takes a value of any type and casts it to
 * rUI_Shop. It shows loading, waits for the mask, then loads Panel_Promotion from the lobby bundle
 * and attaches it. It adds an OUIPromotion component that is given a reference back to this UI.
 * The back button calls Button_Close, which asks the manager to close this UI.
 */
using System.Collections;
using UnityEngine;

public class TUI_Promotion : TUI_Base
{
    private GameObject mPanel_Promotion;                          //父物件  
    private OUIPromotion mPromotion;

    public TUI_Promotion(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Promotion = null;
    }

    public override void CloseUI()
    {
        mPanel_Promotion = null;
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        // The as cast leaves vData null, without throwing, when vValue is not an rUI_Shop.
        rUI_Shop vData = vValue as rUI_Shop;

        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string sBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(sBundlePath, "Panel_Promotion", vObject));
        mPanel_Promotion = vObject.Obj as GameObject;
        if (mPanel_Promotion != null)
        {
            AddToBone(mPanel_Promotion, "", eBone.Orginal);

            mPromotion = mPanel_Promotion.AddComponent<OUIPromotion>();
            mPromotion.UI = this;

            OnUIClick("Panel_Promotion/Button_Back", new OnUIClickEvent(Button_Close), (byte)0);
        }

        SetEventMask(mPanel_Promotion);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
    }

    void Button_Close(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
}
