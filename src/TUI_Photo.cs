/*
 * Builds a photo screen as a coroutine. It shows loading, waits for a mask, then loads the
 * Panel_Photo prefab from the lobby bundle and attaches it. It adds an OUIAvatar component and
 * wires the back button to close this UI through the manager. CloseUI drops the panel and avatar
 * references before the base teardown, so Avatar is null before BuildUI finishes and after
 * closing.
 */
using System.Collections;
using UnityEngine;

public class TUI_Photo: TUI_Base
{
    private GameObject mPanel_Photo;                          //父物件  

    public OUIAvatar Avatar { get { return mAvatar; } }
    private OUIAvatar mAvatar = null;

    public TUI_Photo(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Photo = null;
        mAvatar = null;

    }

    public override void CloseUI()
    {
        mPanel_Photo = null;
        mAvatar = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string sBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(sBundlePath, "Panel_Photo", vObject));
        mPanel_Photo = vObject.Obj as GameObject;
        if (mPanel_Photo != null)
        {
            AddToBone(mPanel_Photo, "", eBone.Orginal);
            // The avatar component is created at runtime on the loaded panel rather than read from
            // the prefab, so each build gets a fresh one.
            mAvatar = mPanel_Photo.AddComponent<OUIAvatar>();
            OnUIClick("Panel_Photo/Button_Back", new OnUIClickEvent(Button_Back));
        }


        SetEventMask(mPanel_Photo);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        // Sets the shell's local z to -250, after depth has been applied and loading hidden.
        mShell.Transform.localPosition = new UnityEngine.Vector3(0, 0, -250);

        vObject.Dispose();
    }

    void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
}
