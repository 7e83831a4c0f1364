/*
 * Shows the gift box panel over a mask. BuildUI loads the panel from the lobby bundle, attaches an
 * OUIGiftBoxList to its list area and hooks up the back and claim-all buttons. The claim-all
 * button starts hidden and is exposed through Button, and LabelHint reads or sets the hint label's
 * text.
 */
using UnityEngine;
using System.Collections;

public class TUI_GiftBox : TUI_Base {
    private GameObject         mPanel_GiftBox       = null;
    private GameObject         mPanel_List          = null;
    private GameObject         mButton              = null;

    private OUIGiftBoxList     mGiftBoxList         = null;
    private UILabel            mLabelHint           = null;

    public  GameObject         Button               { get { return mButton;} }
    public  string             LabelHint            {
                                   get{
                                       return mLabelHint.text;
                                   }
                                   set{ 
                                       SetLabelHint(value);
                                   }
                               }

    public TUI_GiftBox(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank){
    }

    public override void CloseUI(){
        mPanel_GiftBox = null;
        mPanel_List    = null;
        mButton        = null;

        mGiftBoxList   = null;
        mLabelHint     = null;

        base.CloseUI();
    }

    /// <summary>
    /// The mask is created before the panel loads. SetEventMask and SetDepth run afterwards even if
    /// the panel failed to load.
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell){
        mShell = vShell;
        //***********************************
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject    = new TResObject();
        string     zBundleURL = string.Empty;

        // Create Mask
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        // 掛UI
        zBundleURL = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zBundleURL, "Panel_GiftBox", vObject));

        mPanel_GiftBox = vObject.Obj as GameObject;

        if(mPanel_GiftBox != null){
            AddToBone(mPanel_GiftBox, "", eBone.Orginal);

            mPanel_List = FindChild("Panel_GiftBox/Panel_List");
            mButton     = FindChild("Panel_GiftBox/Button_All" );
            // Hidden at build time; other code can reach it through the Button property.
            mButton    .SetActive(false);
            
            mGiftBoxList = mPanel_List .AddComponent<OUIGiftBoxList>();
            // The list component and the hint label are taken from direct children of the panel
            // root, found through transform.Find rather than FindChild.
            mGiftBoxList .Item      = mPanel_GiftBox .transform .Find ("Item"  ).gameObject;
            mLabelHint              = mPanel_GiftBox .transform .Find ("Hint"  ).GetComponent <UILabel>();
            mPanel_GiftBox .transform .Find ("Text") .GetComponent<UILabel>() .text = Const_Common.GetDataString(45156);

            OnUIClick("Panel_GiftBox/Button_Back" , Button_Back , null);
            OnUIClick("Panel_GiftBox/Button_All"  , Button_All  , null);
        }

        // 設定鎖定UI Depth
        SetEventMask(mPanel_GiftBox);

        // 設定顯示在正確的Depth
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        vObject .Dispose();
    }

    /// <summary>
    /// 按下離開
    /// </summary>
    private void Button_Back(object vObject){
        // Closes this UI through the manager, using its own eUI key.
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// 按下全部領取
    /// </summary>
    private void Button_All(object vObject){
        // Claim-all is forwarded to the list's own handler with a null argument.
        if(mGiftBoxList != null){
            mGiftBoxList .Button_All(null);
        }
    }

    /// <summary>
    /// Sets the hint, then calls MakePixelPerfect to re-fit the label widget to the new text.
    /// </summary>
    private void SetLabelHint(string iValue){
        mLabelHint.text = iValue;
        mLabelHint.MakePixelPerfect();
    }
}
