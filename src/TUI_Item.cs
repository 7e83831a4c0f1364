/*
 * Builds the item screen from the lobby bundle's Panel_Item prefab and switches it between two
 * OUIItemList pages that share one row template. BuildUI loads and hangs the panel, attaches both
 * lists, wires the three buttons, then after one frame resets both lists and shows the normal
 * page. CloseUI drops the references before the base close.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The item screen (eUI.Item): the player's items and, on its second page, the limited-time items,
/// each in an OUIItemList that TRoleMgr resets when the items change.
/// </summary>
public class TUI_Item : TUI_Base
{
    private GameObject mPanel_Item = null;
    private OUIItemList mItemList = null;
    private OUIItemList mLimiteItemList = null;

    public OUIItemList ItemList { get { return mItemList; } }
    public OUIItemList LimiteItemList { get { return mLimiteItemList; } }

    public TUI_Item(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

    public override void CloseUI()
    {
        mPanel_Item = null;
        mItemList = null;
        mLimiteItemList = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string zBundleURL = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Panel_Item", vObject));
        mPanel_Item = vObject.Obj as GameObject;

        if (mPanel_Item != null)
        {
            // Orginal keeps the transform the prefab was saved with instead of moving it to the
            // shell's origin.
            AddToBone(mPanel_Item, "", eBone.Orginal);

            mItemList = FindChild("Panel_Item/Panel_List").AddComponent<OUIItemList>();
            mItemList.Item = FindChild("Panel_Item/Item");
            // Both lists clone the same Item template; only IsLimited tells the second one apart.
            mLimiteItemList = FindChild("Panel_Item/Panel_LimiteList").AddComponent<OUIItemList>();
            mLimiteItemList.Item = FindChild("Panel_Item/Item");
            mLimiteItemList.IsLimited = true;

            OnUIClick("Panel_Item/Button_Back", Button_Back);
            OnUIClick("Panel_Item/Button_Item", Button_Item);
            OnUIClick("Panel_Item/Button_LimiteItem", Button_LimiteItem);
        }

        SetEventMask(mPanel_Item);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();

        // The lists fill themselves once their objects have started.
        yield return null;
        // mItemList is null only when the panel did not load, and mLimiteItemList is set together
        // with it, so this one check covers both lists.
        if (mItemList != null)
        {
            mItemList.Reset();
            mLimiteItemList.Reset();
            // Opening always starts on the normal page with the limited list hidden.
            Button_Item(null);
        }
    }

    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    private void Button_Item(object vObject)
    {
        mItemList.gameObject.SetActive(true);
        mLimiteItemList.gameObject.SetActive(false);
    }

    private void Button_LimiteItem(object vObject)
    {
        mItemList.gameObject.SetActive(false);
        mLimiteItemList.gameObject.SetActive(true);
    }
}
