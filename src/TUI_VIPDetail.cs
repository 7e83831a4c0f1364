/*
 * Shows a VIP detail panel with a side menu whose buttons depend on an eInfoDetail value. The
 * generic BuildUI loads the panel and picks one row of button names and one subtitle data number,
 * using the eInfoDetail value as an index. It also picks the initially selected button and hands
 * all three to an OUIVIPDetailItemList component. The parameterless overload loads the same panel
 * but sets only the menu item template. After building, the detail text can be replaced through
 * DetailText. CheckBoxColliderOpen turns the scroll collider on or off from the label's height.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class TUI_VIPDetail : TUI_Base
{
    /// <summary>
    /// Rows are indexed by the eInfoDetail value, so only the values 0, 1 and 2 are valid. The
    /// first two rows have four buttons and the third has three.
    /// </summary>
    private string[][] mButtonName = new string[][]{                                            //按鈕名稱
			new string[]{"升級VIP", "機台保留", "包月補幣", "轉帳"},    //升級VIP
			new string[]{"升級VIP", "機台保留", "包月補幣", "轉帳"},    //查詢VIP
			new string[]{"如何拿積分", "怎麼換景品", "如何兌獎" }};    						   //快速兌獎
    /// <summary>
    /// Indexed in parallel with mButtonName; the first two modes share subtitle 45849.
    /// </summary>
    private int[] mInfoDataNum = new int[]{45849, 45849, 45853};                                                   //副標題
    private UnityEngine.GameObject mPanel_VIPDetail;                                            //UI參與物件
    private UnityEngine.GameObject mPanel_Select;                                               //選單場景
    private UnityEngine.BoxCollider mBoxCollider;                                               // 用於ScrollView + UITextList可滾動箱
    private OUIVIPDetailItemList mDetailItemList;                                               //服裝選單
    private UILabel mDetailText;                                                                // 資訊文字

    /// <summary>
    /// The setter goes through SetDetailText and does nothing before the label is found. The getter
    /// reads the label directly.
    /// </summary>
    public string DetailText
    {
        get { return mDetailText.text; }
        set { SetDetailText(value); }
    }

    public TUI_VIPDetail(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
			: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_VIPDetail = null;
        mPanel_Select = null;
        mDetailItemList = null;
        mBoxCollider = null;
    }

    public override void CloseUI()
    {
        mPanel_VIPDetail = null;
        mPanel_Select = null;

        mDetailItemList = null;
        mBoxCollider = null;
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vSelect)
    {
        mShell = vShell;
        object lObject1 = vSelect;
        // vSelect must be an eInfoDetail; this unboxing cast fails for any other type.
        eInfoDetail lData = (eInfoDetail)lObject1;

        mUIMgr.ShowLoading(mShell);

        TResObject lObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //載入UI介面
        string lBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lBundle, "Panel_VIPDetail", lObject));
        mPanel_VIPDetail = lObject.Obj as UnityEngine.GameObject;
        if (mPanel_VIPDetail != null)
        {
            AddToBone(mPanel_VIPDetail, string.Empty, eBone.Orginal);
            mPanel_Select = FindChild("Panel_VIPDetail/Panel_Select");              //選單場景
            mDetailText = FindChild("Panel_VIPDetail/Panel_Info/Info/InfoText").GetComponent<UILabel>();
            // The label and its BoxCollider are on the same InfoText object; CheckBoxColliderOpen
            // needs both.
            mBoxCollider = FindChild("Panel_VIPDetail/Panel_Info/Info/InfoText").GetComponent<UnityEngine.BoxCollider>();
            mDetailItemList = FindChild("Panel_VIPDetail/Panel_Select/Panel_List").AddComponent<OUIVIPDetailItemList>();
            mDetailItemList.Item = FindChild("Panel_VIPDetail/Item_Select");        //右方選單物件
            mDetailItemList.ButtonName = mButtonName[(int)lData];                   //按鈕名稱
            mDetailItemList.InfoDataNum = mInfoDataNum[(int)lData];                 //副標題數值
            // For Transfer, the selection is index 3, which is "轉帳" in the four-button rows. Every
            // other mode starts at index 0.
            mDetailItemList.Select = GetSwitchIndex(lData);
            OnUIClick("Panel_VIPDetail/Button_Back", Button_Back);                  //離開
        }

        SetEventMask(mPanel_VIPDetail);          //執行事件遮罩

        //設定UI層級關係
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        // The whole shell is moved to z = 200 after the depth is set and the loading screen is
        // hidden.
        mShell.Transform.localPosition = new Vector3(0, 0, 200);
        //release unused object
        lObject.Dispose();
    }

    /// <summary>
    /// Without a selection, no button names, subtitle or starting selection are given to the list.
    /// The collider is not looked up either, so CheckBoxColliderOpen returns early after this
    /// overload.
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell);

        TResObject lObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //載入UI介面
        string lBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lBundle, "Panel_VIPDetail", lObject));
        mPanel_VIPDetail = lObject.Obj as UnityEngine.GameObject;
        if (mPanel_VIPDetail != null)
        {
            AddToBone(mPanel_VIPDetail, string.Empty, eBone.Orginal);
            mPanel_Select = FindChild("Panel_VIPDetail/Panel_Select");              //選單場景
            mDetailText = FindChild("Panel_VIPDetail/Panel_Info/Info/InfoText").GetComponent<UILabel>();
            mDetailItemList = FindChild("Panel_VIPDetail/Panel_Select/Panel_List").AddComponent<OUIVIPDetailItemList>();
            mDetailItemList.Item = FindChild("Panel_VIPDetail/Item_Select");        //右方選單物件
            OnUIClick("Panel_VIPDetail/Button_Back", Button_Back);                  //離開
        }

        SetEventMask(mPanel_VIPDetail);          //執行事件遮罩

        //設定UI層級關係
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        mShell.Transform.localPosition = new Vector3(0, 0, 200);
        //release unused object
        lObject.Dispose();
    }

    private void Button_Back(System.Object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    //因UILabel與Collider需要拉出來做獨立處理，這塊先單獨開一塊
    private void SetDetailText(string aText)
    {
        if (mDetailText == null)
            return;

        mDetailText.text = aText;
    }

    /// <summary>
    /// Returns 3 for Transfer and 0 for every other value.
    /// </summary>
    private int GetSwitchIndex(eInfoDetail vInfo)
    {
        int lIndex = 0;
        if (vInfo == eInfoDetail.Transfer)
        {
            lIndex = 3;
        }
        return lIndex;
    }

    /// <summary>
    /// Does nothing unless both the collider and the label were found. A label shorter than 410
    /// disables the collider and a taller one enables it; for example, height 300 disables it and
    /// height 500 enables it.
    /// </summary>
    public void CheckBoxColliderOpen()
    {
        if (mBoxCollider == null)
            return;

        if (mDetailText == null)
            return;

        if (mDetailText.height < 410)
        {
            mBoxCollider.enabled = false;
        }
        else
        {
            mBoxCollider.enabled = true;
        }
    }
}
