/*
 * Shows a language picker loaded from the UI asset bundle. Its flag buttons pass a LANGUAGE byte
 * to one shared handler, and that handler branches on whether GameInfo.LangKind is still NONE. The
 * first choice is saved and the picker closes; a later change is saved and the player is logged
 * out.
 */
using UnityEngine;
using System.Collections;

public class TUI_Language : TUI_Base
{
    GameObject mPanel_Language;

    public TUI_Language(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Language = null;
    }

    public override void CloseUI()
    {
        mPanel_Language = null;
        base.CloseUI();
    }

    // 빌드
    public override IEnumerator BuildUI(TShell vShell)
    {

        mShell = vShell;

        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        // create mask object

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string lPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lPath, "Panel_Language", vObject, false, true), null);

        // LoadBundle fills vObject. If the loaded object is not a GameObject, the cast gives null
        // and the button wiring below is skipped.
        mPanel_Language = vObject.Obj as GameObject;

        if (mPanel_Language != null)
        {
            AddToBone(mPanel_Language, "", eBone.Orginal);            

            // 언어선택 1
            OnUIClick("Panel_Language/Flag/Flag1", new OnUIClickEvent(this.Button_Language), (byte)LANGUAGE.en); 
            // 언어선택 2
            OnUIClick("Panel_Language/Flag/Flag2", new OnUIClickEvent(this.Button_Language), (byte)LANGUAGE.cn); 
            // 언어선택 3
            OnUIClick("Panel_Language/Flag/Flag3", new OnUIClickEvent(this.Button_Language), (byte)LANGUAGE.jp);
            // 뒤로가기
            OnUIClick("Panel_Language/Button_Back/", new OnUIClickEvent(Button_Back), null);

            // The third flag is hidden after its handler is registered, so only the en and cn
            // choices are visible.
            FindChild("Panel_Language/Flag/Flag3").SetActive(false);
        }

        SetEventMask(mPanel_Language);

        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        vObject.Dispose();        
    }

    void Button_Back(object vObject)
    {
        // While LangKind is NONE the picker cannot be dismissed; only a yellow bubble message
        // appears.
        if (GameInfo.LangKind == (byte)LANGUAGE.NONE)
        {
            GameInfo.BubbleMsgMgr.AddMsg("Plz Choose Language!!", "[FFFF00]", 1f);
        }
        else
        {
            GameInfo.UIMgr.CloseUI(eUI.Language);
        }
    }

    void Button_Language(object vObject)
    {
        // vObject is the boxed byte given to OnUIClick, so it unboxes straight to byte.
        byte lk = (byte)vObject;
        if (GameInfo.LangKind != (byte)LANGUAGE.NONE)
        {
            if (lk == GameInfo.LangKind)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(40001), "[FFFF00]", 1f);
                return;
            }

            // LangKind is updated before saving and logging out, so the texture lookup below
            // indexes Langeage_Texture with the new language.
            GameInfo.LangKind = lk;
            GameInfo.GameMgr.Save_Language(lk);
            GameInfo.GameMgr.Logout(null);            

            // 나라별 보상 텍스쳐 변경
            GameInfo.RoleMgr.LanguageString = Const_Common.Langeage_Texture[GameInfo.LangKind];            
        }
        else
        {
            GameInfo.LangKind = lk;
            // On the first choice the flag is raised and the picker closes without a logout.
            GameInfo.GameMgr.IsSettingLanguage = true;
            GameInfo.GameMgr.Save_Language(lk);
            GameInfo.UIMgr.CloseUI(eUI.Language);
        }
    }     
}
