/*
 * Opens the auto-spin dialog. It builds a mask, loads Panel_SlotAuto from the lobby bundle,
 * attaches OUISlotAuto with the game type from the rUI_SlotAutoStop value, and wires the back
 * button to close the dialog. The loading overlay is shown at the start and hidden once depth and
 * mask are set.
 */
using UnityEngine;
using System.Collections;

public class TUI_SlotAuto : TUI_Base
{
    private GameObject mPanel_SlotAuto;
    private OUISlotAuto mSlotAuto;

    public OUISlotAuto SlotAuto {  get { return mSlotAuto; } }


    public TUI_SlotAuto(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank) 
    {
        mPanel_SlotAuto         = null;
        mSlotAuto               = null;
    }


    public override void CloseUI()
    {
        mPanel_SlotAuto = null;
        mSlotAuto = null;

        base.CloseUI();
    }


    public override IEnumerator BuildUI<T>(TShell vShell, T vValue) 
    {
        mShell = vShell;
        object zValue = vValue;
        TResObject vObject = new TResObject();
        mUIMgr.ShowLoading(mShell);

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);
        string zBundle          = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundle, "Panel_SlotAuto", vObject), null);
        mPanel_SlotAuto = vObject.Obj as GameObject;

        if (mPanel_SlotAuto != null)
        {
            AddToBone(mPanel_SlotAuto);
            mSlotAuto = mPanel_SlotAuto.AddComponent<OUISlotAuto>();

            
            // The value is cast through object, so passing anything but rUI_SlotAutoStop throws
            // here.
            mSlotAuto.GameKind             = ((rUI_SlotAutoStop)zValue).GameType;

            OnUIClick("Panel_SlotAuto/Button_Back", Button_Back);
        }

        SetEventMask(mPanel_SlotAuto);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
    }
    
    private void Button_Back(object vObject)
    {        
        // Closes this dialog by its own UI id, which runs CloseUI and clears both references.
        mUIMgr.CloseUI(mUI);
    }

}
