/*
 * Shows a list of transfer recipients and, on submit, writes the chosen player's name into the
 * transfer popup of the open user-info screen. BuildUI loads the panel from the lobby bundle,
 * attaches an OUITransferListList that uses the Item_PlayerInfo object as its item, and wires the
 * back and submit buttons; both buttons close this UI.
 */
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

public class TUI_TransferList : TUI_Base
{
    private GameObject mPanel_TransferList;
    private OUITransferListList mTransferItemList;

    public TUI_TransferList(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : 
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_TransferList = null;
        mTransferItemList = null;
    }

    public override void CloseUI()
    {
        this.mPanel_TransferList = null;
        this.mTransferItemList = null;
        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        this.mShell = vShell;
        this.mUIMgr.ShowLoading(this.mShell, true);
        TResObject vObject = new TResObject();
        // The mask is created and awaited before the panel bundle load starts.
        yield return (GameInfo.CoroutineMgr.StartCoroutine(this.CreateMask(), null));
        string zBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return (GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundlePath, "Panel_TransferList", vObject, false, true)));
        this.mPanel_TransferList = (vObject.Obj as GameObject);
        // If the panel did not load, the list and buttons are not set up, but the mask, depth and
        // loading steps below still run.
        if (this.mPanel_TransferList != null)
        {
            base.AddToBone(this.mPanel_TransferList, "", eBone.Orginal);
            this.mTransferItemList = FindChild("Panel_TransferList/Panel_Main/Panel_List").AddComponent<OUITransferListList>();
            this.mTransferItemList.Item = FindChild("Panel_TransferList/Item_PlayerInfo");
            base.OnUIClick("Panel_TransferList/Button_Back", new OnUIClickEvent(this.Button_Back), null);
            base.OnUIClick("Panel_TransferList/Panel_Main/Button_Submit", new OnUIClickEvent(this.Button_Submit), null);
        }
        base.SetEventMask(this.mPanel_TransferList);
        base.SetDepth(this.mShell);
        this.mUIMgr.HideLoading(this.mShell);
        // Applied after SetDepth; it moves the shell to z 200 in its parent's local space.
        this.mShell.Transform.localPosition = new Vector3(0f, 0f, 200f);
        vObject.Dispose();
        yield break;
    }

    private void Button_Back(object vObject)
    {
        this.mUIMgr.CloseUI(this.mUI);
    }

    private void Button_Submit(object vObject)
    {
        // Submit is refused with a notice until an entry is selected; the selected name then goes
        // to the user info's transfer recipient (as picking it in its popup does) and the screen closes.
        if (this.mTransferItemList.Selected == null)
        {
            GameInfo.BubbleMsgMgr.AddMsg("尚未選取轉帳對象", "[FFFF00]", 1f);
            return;
        }
        ((TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo)).Panel_UserInfo.GetComponentInChildren<OUITransfer>(true).PopupList.value = this.mTransferItemList.Selected.PlayerName;
        this.mUIMgr.CloseUI(this.mUI);
    }
}
