/*
 * Builds a notice screen as a coroutine. Once the mask and the Panel_Proclamation prefab from the
 * lobby bundle are ready, it looks up the list, info, comment, text and title children by fixed
 * paths. It attaches an OUIProclamationList to the list panel and hands it the Item_Select object.
 * The public getters expose these pieces for other code to fill in; they are null until the prefab
 * loads and are cleared again in CloseUI before the base teardown. The back button closes this UI
 * through the manager.
 */
using System.Collections;
using UnityEngine;

public class TUI_Proclamation : TUI_Base
{
    private GameObject mPanel_Proclamation;                             //父物件  
    private GameObject mPanel_List;                                     //公告列表父物件 
    private GameObject mPanel_Info;                                     //公告內容父物件 

    private OUIProclamationList mProclamationList;                      //公告列表 

    private UIPanel mPanel_Comment;                                     //公告內容父物件
    private UILabel mText;                                              //公告內容
    private UILabel mTitle;                                             //公告標題

    public GameObject Panel_List { get { return mPanel_List; } }
    public GameObject Panel_Info { get { return mPanel_Info; } }

    public OUIProclamationList ProclamationList { get { return mProclamationList; } }
    public UIPanel Panel_Comment { get { return mPanel_Comment; } }
    public UILabel Text { get { return mText; } }
    public UILabel Title { get { return mTitle; } }

    public TUI_Proclamation(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Proclamation = null;
        mPanel_List = null;
        mPanel_Info = null;

        mProclamationList = null;
        mText = null;
        mTitle = null;

    }

    public override void CloseUI()
    {
        mPanel_Proclamation = null;
        mPanel_List = null;
        mPanel_Info = null;

        mProclamationList = null;
        mText = null;
        mTitle = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        // mShell is set first because the loading indicator, SetDepth and HideLoading all take it.
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string sBundlePath = Const_Common.GetLobbyBundle(eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(sBundlePath, "Panel_Proclamation", vObject));
        mPanel_Proclamation = vObject.Obj as GameObject;
        if (mPanel_Proclamation != null)
        {
            AddToBone(mPanel_Proclamation, "", eBone.Orginal);

            // These paths must match the prefab's hierarchy, since each lookup result is used
            // directly, with GetComponent called straight on it.
            mPanel_List = FindChild("Panel_Proclamation/Panel_Select/Panel_List");
            mPanel_Info = FindChild("Panel_Proclamation/Panel_Info");
            mPanel_Comment = FindChild("Panel_Proclamation/Panel_Info/Panel_Comment").GetComponent<UIPanel>();
            mText = FindChild("Panel_Proclamation/Panel_Info/Panel_Comment/Text").GetComponent<UILabel>();
            mTitle = FindChild("Panel_Proclamation/Panel_Info/Title_Proclamation").GetComponent<UILabel>();

            mProclamationList = mPanel_List.AddComponent<OUIProclamationList>();
            mProclamationList.Item= FindChild("Panel_Proclamation/Item_Select");

            // The list panel is moved to local x 2000 once its list component is in place.
            mPanel_List.transform.localPosition = new UnityEngine.Vector3(2000,0,0);

            OnUIClick("Panel_Proclamation/Button_Back", new OnUIClickEvent(Button_Back));
        }


        SetEventMask(mPanel_Proclamation);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        // The TResObject is disposed only after its loaded object has been taken out and attached.
        vObject.Dispose();
    }

    void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
}
