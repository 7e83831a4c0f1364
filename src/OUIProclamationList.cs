/*
 * Builds the proclamation tab list and keeps its own List of the OUIProclamationInfo buttons,
 * which SelectIndex uses to address them. Start creates one fixed announcement, shows it through
 * Init and selects index 0. Each entry gets its own button and nothing is appended to mInfo.
 * OnUpdateItem appends text to one part of an existing entry and then shows it again. In Update,
 * pressing keypad 0 appends a fixed sentence to the first entry's detail.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OUIProclamationList : OUIBaseList
{
    /// <summary>
    /// Chooses which text field OnUpdateItem appends to.
    /// </summary>
    public enum Changekind
    {
        Name,
        Title,
        Detail,
    }

    #region Variable

    /// <summary>
    /// -1 means nothing is selected yet, so SetSelectIndex has no earlier button to clear.
    /// </summary>
    private int mSelectIndex = -1;

    private List<OUIProclamationInfo> mProclamationInfo;

    #endregion

    #region Properties

    public TUI_Proclamation UI { get { return GetUI(); } }
    public int SelectIndex { get { return mSelectIndex; } set { SetSelectIndex(value); } }

    #endregion

    #region Method

    #region Unity

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Proclamation);
        Bounds = new Vector4(0, 0, 275, 480);
        Direction = eDirection.Vertical;
        ItemCount = 6;
        ItemHeight = 90;
        FixY = 180;
    }

    /// <summary>
    /// mProclamationInfo is created here, after Clear. The string Add must not run before Start,
    /// since it appends to this list.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        Clear();

        mProclamationInfo = new List<OUIProclamationInfo>();

        Add("官方公告", "【健康游戏，禁止赌博】", "尊敬的玩家：\n身为休闲游戏平台，倡导玩家健康游戏。\n禁止非法组织或个人利用本平台进行赌博或倒卖虚拟货币的非法盈利行为，一经查实，将做封号处理并没收其所有虚拟财富，请广大玩家相互转告！\n祝大家游戏愉快！", true);

        // Init fills the info panel and already sets SelectIndex through the UI. The next call
        // then unmarks index 0 and marks it again, and resets the comment scroll view.
        mProclamationInfo[0].Init();
        SetSelectIndex(0);

        Reset();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Keypad0))
        {
            OnUpdateItem(mProclamationInfo[0].gameObject, Changekind.Detail, "每个游戏都存在着一定的账户风险，那么我们如何能更好的防止账户出现被盗，被偷呢？");
        }
    }

    #endregion

    #endregion

    #region Set & Get

    #region Private

    private TUI_Proclamation GetUI()
    {
        return (TUI_Proclamation)mUI;
    }

    /// <summary>
    /// The comment scroll view is reset on every selection, so new text always starts at its top.
    /// </summary>
    private void SetSelectIndex(int vSelectIndex)
    {
        if (mSelectIndex != -1) mProclamationInfo[mSelectIndex].IsSelect = false;

        mSelectIndex = vSelectIndex;

        UI.Panel_Info.transform.Find("Panel_Comment").GetComponent<UIScrollView>().ResetPosition();
        mProclamationInfo[mSelectIndex].IsSelect = true;
    }

    #endregion

    #region Public

    /// <summary>
    /// Adds to mProclamationInfo before the base Add, so the button's position in that list matches
    /// the order of the calls.
    /// </summary>
    public void Add(string vName, string vTitle, string vDetail, bool vIsSort = true)
    {
        if (mInfo == null) mInfo = new List<object>();

        var go = Instantiate(Item);
        var item = go.AddComponent<OUIProclamationInfo>();
        item.List = this;
        item.Name = vName;
        item.Detail = vDetail;
        item.TitleName = vTitle;

        mProclamationInfo.Add(item);

        Add(item, vIsSort);
    }

    /// <summary>
    /// The entry is removed and put back at the same index, so the order stays the same. Init then
    /// shows the changed text in the info panel and makes this entry the selection.
    /// </summary>
    public void OnUpdateItem(GameObject vObj, Changekind vKind, string vComment)
    {
        OUIProclamationInfo tempScripe = vObj.GetComponent<OUIProclamationInfo>();
        OUIProclamationInfo item = null;

        int it = mProclamationInfo.IndexOf(tempScripe);

        if (mProclamationInfo.Contains(tempScripe))
        {
            item = tempScripe;
            if (item != null)
            {
                switch (vKind)
                {
                    case Changekind.Name: item.Name = AddString(tempScripe.Name, vComment, true); break;
                    case Changekind.Title: item.TitleName = AddString(tempScripe.TitleName, vComment, true); break;
                    case Changekind.Detail: item.Detail = AddString(tempScripe.Detail, vComment, true); break;
                }
            }
            mProclamationInfo.RemoveAt(it);
            mProclamationInfo.Insert(it, item);
        }
        else
        {
            GameInfo.DebugMsg("no Item in mProclamationInfo list!");
        }
        mProclamationInfo[it].Init();
    }

    /// <summary>
    /// With vChangeLine set, the new text starts on a new line. For example, "A" plus "B" gives
    /// "A\nB".
    /// </summary>
    private string AddString(string vOrg, string vAdd, bool vChangeLine)
    {
        if (vChangeLine) vOrg += "\n";

        return vOrg + vAdd;
    }

    #endregion

    #endregion
}
