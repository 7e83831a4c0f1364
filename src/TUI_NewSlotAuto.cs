/*
 * Opens the slot auto-play window. After creating a mask, it loads Panel_NewSlotAuto from the
 * lobby bundle, adds OUINewSlotAuto, and passes it the game kind and item info from the
 * rUI_SlotAuto argument. The back button closes this window through the UI manager.
 */
using System.Collections;

public class TUI_NewSlotAuto : TUI_Base
{
    private UnityEngine.GameObject mPanel_NewSlotAuto;
    private OUINewSlotAuto mNewSlotAuto;

    public TUI_NewSlotAuto(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_NewSlotAuto = null;
        mNewSlotAuto = null;
    }
    public override void CloseUI()
    {
        mPanel_NewSlotAuto = null;
        mNewSlotAuto = null;
        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_SlotAuto. SetEventMask, SetDepth and HideLoading run even if the panel
    /// failed to load, and in that case SetEventMask receives null.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;
        mUIMgr.ShowLoading(mShell, true);

        TResObject zObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string zPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_NewSlotAuto", zObject, false, true));
        mPanel_NewSlotAuto = zObject.Obj as UnityEngine.GameObject;
        if (mPanel_NewSlotAuto != null)
        {
            AddToBone(mPanel_NewSlotAuto, "", eBone.Orginal);

            mNewSlotAuto = mPanel_NewSlotAuto.AddComponent<OUINewSlotAuto>();
            mNewSlotAuto.GameKind = ((rUI_SlotAuto)zValue).GameKind;
            mNewSlotAuto.SetSlotAutoObject(((rUI_SlotAuto)zValue).ItemInfo);

            OnUIClick("Panel_NewSlotAuto/Button_Back", Button_Back);
        }

        SetEventMask(mPanel_NewSlotAuto);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        zObject.Dispose();
    }
    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
}
