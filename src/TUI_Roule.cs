/*
 * Builds and tears down the Panel_Roule screen. BuildUI is a coroutine that shows loading and
 * creates a mask. It then loads Panel_Roule from the lobby bundle and wires the title, the back
 * button and an OUIRoule on BaseBoard, seeded with the object, gift and quantity from an rUI_Roule
 * value. Finally it sets depth and hides loading. InitFinish stays false from the start of BuildUI
 * until the coroutine's last step, and CloseUI resets it.
 */
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

public class TUI_Roule : TUI_Base
{
    private GameObject mPanel_Roule = null;
    private UILabel mText;
    private OUIRoule mBaseRoule;
    private bool mInitFinish = false;

    public UILabel Text { get { return mText; } }
    public OUIRoule BaseRoule { get { return mBaseRoule; } }
    public bool InitFinish { get { return mInitFinish; } }

    public TUI_Roule(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
   }

    public override void CloseUI()
    {
        mPanel_Roule = null;
        mText = null;
        mInitFinish = false;
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // Reset first so anything polling InitFinish waits for this build rather than seeing a
        // previous one.
        mInitFinish = false;
        mShell = vShell;
        // T is unconstrained, so it cannot be cast straight to rUI_Roule; boxing to object allows
        // the cast below, which throws if another type was passed.
        object zValue = vValue;

        mUIMgr.ShowLoading(mShell);

        {
            TResObject vObject = new TResObject();

            yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

            string zBundleNam = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadBundle(zBundleNam, "Panel_Roule", vObject));
            // LoadBundle fills vObject.Obj; if it yields nothing, the whole setup block is
            // skipped, but the mask, depth and loading hide below still run.
            mPanel_Roule = vObject.Obj as UnityEngine.GameObject;
            if (mPanel_Roule != null)
            {
                AddToBone(mPanel_Roule);

                mText = this.FindChild("Panel_Roule/Title").GetComponent<UILabel>();
                mText.text = Const_Common.GetDataString(45753);

                mBaseRoule = this.FindChild("Panel_Roule/BaseBoard").AddComponent<OUIRoule>();
                OnUIClick("Panel_Roule/Button_Back", Button_Back);
                ushort zObjID = ((rUI_Roule)zValue).ObjID;
                ushort zGiftID = ((rUI_Roule)zValue).GiftID;
                int zQuantity = ((rUI_Roule)zValue).Quantity;
                mBaseRoule.SetPrizeIcon(zObjID, zGiftID, zQuantity, true);
            }
            SetEventMask(mPanel_Roule);
            SetDepth(mShell);
            mUIMgr.HideLoading(mShell);

            vObject.Dispose();
        }
        // Set even when the panel failed to load, because it only marks the end of the coroutine.
        mInitFinish = true;
    }


    private void Button_Back(object vObject)
    {
        // Back closes the UI only before server info has arrived or after the prize was taken; in
        // between, the press is ignored.
        if (BaseRoule.IsGetServerInfo == false || BaseRoule.IsGetPrize == true)
            mUIMgr.CloseUI(mUI);
    }
}
