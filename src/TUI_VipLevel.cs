/*
 * Loads the Panel_VipLevel prefab from the lobby bundle, attaches it, and adds an OUIVipLevel
 * component to its Panel_VipPage child, which handles the page content. This class itself only
 * wires the back button and releases its references on close.
 */
using System.Collections;
using UnityEngine;

public class TUI_VipLevel : TUI_Base
{
    #region UI Variables
    private GameObject mPanel_VipLevel = null;
    #endregion

    #region UI Components
    private OUIVipLevel mOVipLevel;
    #endregion

    #region UI Logic Variables

    #endregion

    #region Override Functions
    public TUI_VipLevel(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    
    }

    public override void CloseUI()
    {
        mPanel_VipLevel = null;
        mOVipLevel = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
        string vBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_VipLevel", vObject, false, true));
        mPanel_VipLevel = vObject.Obj as GameObject;

        if (mPanel_VipLevel != null)
        {
            AddToBone(mPanel_VipLevel);

            // A new OUIVipLevel is added on each build; CloseUI only drops the reference to it.
            mOVipLevel = mPanel_VipLevel.transform.Find("Panel_VipPage").gameObject.AddComponent<OUIVipLevel>();
            OnUIClick("Panel_VipLevel/Button_Back", Button_Back);
        }
        // The event mask, depth and hiding the loading screen run even when the bundle returned no
        // panel.
        SetEventMask(mPanel_VipLevel);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
    }
    #endregion

    #region Init

    #endregion

    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

}
