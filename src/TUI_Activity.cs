/*
 * Builds and runs the activity notice screen. BuildUI loads the Panel_Activity prefab from the
 * lobby bundle and attaches it. It then caches the list, info panel, enter button and text labels,
 * and wires the back and enter buttons. The list panel gets an OUIActivityList component, and the
 * enter handler reads the selected row from that component. CloseUI drops the cached references
 * before the base class closes the screen, so the properties only hold objects between a completed
 * BuildUI and CloseUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// 活動公告
/// </summary>
public class TUI_Activity : TUI_Base
{

    public int Activity_Num = 45601;

    GameObject mPanel_Activity;
    GameObject mPanel_List;
    GameObject mPanel_Info;
    GameObject mBTN_Enter;
    UIPanel mPanel_Comment;
    UILabel mText;
    UILabel mTex_Enter;
    OUIActivityList mActivityList;


    /// <summary> 活動列表 </summary>
    public GameObject Panel_List { get { return mPanel_List; } }
    /// <summary> 資訊欄 </summary>
    public GameObject Panel_Info { get { return mPanel_Info; } }
    /// <summary> 進入按鈕 </summary>
    public GameObject BTN_Enter { get { return mBTN_Enter; } }
    /// <summary> 說明文字 </summary>
    public UILabel Text { get { return mText; } }
    /// <summary> 活動列表 </summary>
    public OUIActivityList ActivityList { get { return mActivityList; } }
    /// <summary> 進入按鈕文字 </summary>
    public UILabel Tex_Enter { get { return mTex_Enter; } }
    /// <summary> 說明面板 </summary>
    public UIPanel Panel_Comment { get { return mPanel_Comment; } }
    #region 初始化
    /// <summary>
    /// 自訂建構員
    /// </summary>
    /// <param name="vUIMgr"></param>
    /// <param name="vUI"></param>
    /// <param name="vUIName"></param>
    /// <param name="vCameraKind"></param>
    /// <param name="vDepth"></param>
    /// <param name="vRank"></param>
    public TUI_Activity(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Activity = null;
        mPanel_List = null;
        mPanel_Info = null;
        mBTN_Enter = null;
        mText = null;
        mActivityList = null;
    }

    /// <summary>
    /// 關閉UI
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Activity = null;
        mPanel_List = null;
        mPanel_Info = null;
        mBTN_Enter = null;
        mText = null;
        mActivityList = null;
        base.CloseUI();
    }

    /// <summary>
    /// 新建UI 管理UI管理器等等
    /// </summary>
    /// <param name="vShell">UI殻</param>
    /// <returns></returns>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        // The loading overlay shown here is hidden at the end of BuildUI whether or not the prefab
        // loaded, so a failed load still clears it.
        mUIMgr.ShowLoading(mShell, true);
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Activity", vObject, false, true), null);
        mPanel_Activity = vObject.Obj as GameObject;
        // Every lookup and handler below depends on the prefab; when the load yields no GameObject
        // they are all skipped and the cached fields stay null.
        if (mPanel_Activity != null)
        {
            AddToBone(mPanel_Activity, "", eBone.Orginal);

            mPanel_List = FindChild("Panel_Activity/Panel_Select/Panel_List");           
            mPanel_Info = FindChild("Panel_Activity/Panel_Info");
            mBTN_Enter = FindChild("Panel_Activity/Panel_Info/Button_Enter");
            mPanel_Comment = FindChild("Panel_Activity/Panel_Info/Panel_Comment").GetComponent<UIPanel>();
            mTex_Enter = FindChild("Panel_Activity/Panel_Info/Button_Enter/Label").GetComponent<UILabel>();
            mText = FindChild("Panel_Activity/Panel_Info/Panel_Comment/Text").GetComponent<UILabel>();
            // The list component is added to the list panel at runtime, and its Item is pointed at
            // the separate Item_Select child of the prefab.
            mActivityList = mPanel_List.AddComponent<OUIActivityList>();
            mActivityList.Item = FindChild("Panel_Activity/Item_Select");
            OnUIClick("Panel_Activity/Button_Back", Button_Back);
            OnUIClick("Panel_Activity/Panel_Info/Button_Enter", Button_Enter);

            // For language kind 2, the enter button's background sprite and its label are both set
            // to width 170 so they stay the same width; other languages keep the prefab sizes.
            if (GameInfo.LangKind == 2)
            {
                mBTN_Enter.transform.Find("Background").GetComponent<UISprite>().width = 170;
                mTex_Enter.width = 170;
            }

        }

        SetEventMask(mPanel_Activity);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();

    }
    #endregion

    #region Message
    /// <summary>
    /// 回到大廳
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Back(object vObject)
    {
        // Closes this screen through the manager by its own eUI id.
        mUIMgr.CloseUI(mUI);        
    }

    /// <summary>
    /// Only acts when the role's GameKind is 1; otherwise the click does nothing. It reads the
    /// rActivity row at the list's SelectIndex and passes that row's GameKind to OUIInGame.InGame.
    /// </summary>
    private void Button_Enter(object vObject) 
    {
        if (GameInfo.RoleMgr.GameKind == 1)
        {
            OUIInGame.InGame(mActivityList.GetInfo<rActivity>(mActivityList.SelectIndex).GameKind);
        }
    }

    #endregion

}
