/*
 * Opens the recharge panel: BuildUI loads Panel_Recharge from the lobby bundle under a loading
 * overlay, attaches an OUIReCharge component that holds this UI as its owner, and wires the back
 * button to close the screen.
 */
using System.Collections;
using UnityEngine;

public class TUI_ReCharge : TUI_Base
{
    GameObject mPanel_ReCharge;
    OUIReCharge mUIReCharge;
    public TUI_ReCharge(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_ReCharge = null;
    }
    public override void CloseUI()
    {
        mPanel_ReCharge = null;

        base.CloseUI();
    }
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        rUI_Shop rUI_Shop = vValue as rUI_Shop;
                            
        mUIMgr.ShowLoading(mShell, true);
       
        TResObject vObject = new TResObject();
       
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string zRes = Const_Common.GetLobbyBundle(eBundleKind.None);

     

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zRes, "Panel_Recharge", vObject));
        mPanel_ReCharge = vObject.Obj as GameObject;
        if (mPanel_ReCharge != null)
        {
            AddToBone(mPanel_ReCharge, "", eBone.Orginal);

            mUIReCharge = mPanel_ReCharge.AddComponent<OUIReCharge>();
            // Gives the component a reference back to this UI object.
            mUIReCharge.UI = this;

            OnUIClick("Panel_Recharge/Button_Back", Button_Close, (byte)0);
                     
        }

       
        // Runs whether or not the prefab loaded, so the overlay is hidden either way.
        SetEventMask(mPanel_ReCharge);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
    }

    private void Button_Close(object vObject)
    {
        // Closes by the fixed eUI.Recharge id rather than mUI.
        mUIMgr.CloseUI(eUI.Recharge);
    }
}
