/*
 * Shows the items handed in with rUI_ItemList in a popup built from the lobby bundle's
 * Panel_ItemList prefab. BuildUI casts the value, loads and hangs the panel, writes the title,
 * attaches an OUIPopList with its row template, and passes it the items after the loading cover is
 * gone; both buttons close the screen.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The box that lists items the player just received (eUI.ItemList, opened with rUI_ItemList): the
/// title and the items three to a row.
/// </summary>
public class TUI_ItemList : TUI_Base
{
    private GameObject mPanel_ItemList = null;
    private OUIPopList mPopList = null;

    public TUI_ItemList(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

    public override void CloseUI()
    {
        mPanel_ItemList = null;
        mPopList = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The cast through object lets the generic T be unboxed; any type other than rUI_ItemList
        // throws here, before anything is loaded.
        rUI_ItemList vData = (rUI_ItemList)(object)vValue;
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string zBundleURL = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Panel_ItemList", vObject));
        mPanel_ItemList = vObject.Obj as GameObject;

        if (mPanel_ItemList != null)
        {
            AddToBone(mPanel_ItemList, "", eBone.Orginal);

            FindChild("Panel_ItemList/Title").GetComponent<UILabel>().text = vData.Title;
            mPopList = FindChild("Panel_ItemList/Panel_List").AddComponent<OUIPopList>();
            mPopList.Item = FindChild("Panel_ItemList/Item");

            // Confirm and Back share one handler, so either one just closes the screen.
            OnUIClick("Panel_ItemList/Button_Confirm", Button_Close);
            OnUIClick("Panel_ItemList/Button_Back", Button_Close);
        }

        SetEventMask(mPanel_ItemList);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();

        // The list takes its items once its own Awake has run.
        if (mPopList != null)
        {
            // Skipped when the panel failed to load, since there is then no list to fill.
            mPopList.ItemAry = vData.ItemData;
        }
    }

    private void Button_Close(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
}
