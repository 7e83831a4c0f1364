/*
 * Loads the frame panel from the streaming-assets UI bundle, attaches it under the common bone and
 * sets depth; it keeps no fields, so CloseUI just defers to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_Frame : TUI_Base
{

    public TUI_Frame(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {

    }

    public override void CloseUI()
    {

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        {
            TResObject vObject = new TResObject();
            string vPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);

            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Frame", vObject, false, true));
            // Held only as a local; once attached, this class keeps no reference to it.
            GameObject mPanel_Frame = vObject.Obj as GameObject;
            if (mPanel_Frame != null)
            {
                AddToBone(mPanel_Frame, "", eBone.Common);
            }

            SetDepth(mShell);

            vObject.Dispose();
        }
    }
}
