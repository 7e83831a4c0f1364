/*
 * One tab-style button in the proclamation UI that holds a name, a title and detail text. Its Name
 * appears on the button. The title and detail are written into the shared info panel only when the
 * button is clicked or Init is called. Clicking moves the info panel into view and sets the list's
 * SelectIndex, and the list then calls IsSelect on the old and new buttons to swap their
 * backgrounds and text colours.
 */
using System;
using UnityEngine;

public class OUIProclamationInfo : OUIBaseInfo
{
    #region Variable

    private bool mIsSelect;

    private string mName = string.Empty;
    private string mDetail = string.Empty;
    private string mTitle = string.Empty;

    private OUILoading mLoading;

    private UILabel mButtonName;
    private UILabel mTitleName;

    private GameObject mBackground1;
    private GameObject mBackground2;


    #endregion

    #region Properties

    public TUI_Proclamation UI { get { return GetUI(); } }
    public bool IsSelect { get { return mIsSelect; } set { SetIsSelect(value); } }
    public string Name { get { return mName; } set { SetName(value); } }
    public string Detail { get { return mDetail; } set { SetDetail(value); } }
    public string TitleName { get { return mTitle; } set { SetTitle(value); } }

    #endregion

    #region Method


    #region Unity

    /// <summary>
    /// Sets up the unselected look: Background1 hidden and unselected tab colours. It also
    /// registers the click handler and turns off the shared loading indicator, which is found by an
    /// absolute scene path.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Proclamation);

        mLoading = GameObject.Find("Panel_Proclamation/Panel_Info/Loading").AddComponent<OUILoading>();


        mButtonName = transform.Find("Text").GetComponent<UILabel>();

        mBackground1 = transform.Find("Background1").gameObject;
        mBackground1.SetActive(false);

        mBackground2 = transform.Find("Background2").gameObject;

        if (mButtonName != null)
        {
            mButtonName.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
            mButtonName.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        }

        mUI.OnUIClick(gameObject, Button_Select);

        mLoading.IsLoading = false;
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
    /// No null check: the "Text" child label must exist, or setting Name throws.
    /// </summary>
    private void SetName(string vName)
    {
        mName = vName;

        mButtonName.text = mName;
    }

    /// <summary>
    /// Only stores the text; the panel shows it on the next Button_Select.
    /// </summary>
    private void SetDetail(string vDetail)
    {
        mDetail = vDetail;
    }

    private void SetTitle(string vTitle)
    {
        mTitle = vTitle;
    }

    /// <summary>
    /// Passed null when called from Init. The argument is not used.
    /// </summary>
    private void Button_Select(object vObject)
    {
        UI.Panel_Info.transform.localPosition = new Vector3(30, 0, 0);
        // Goes through the list's setter, which clears the previously selected button before
        // marking this one.
        UI.ProclamationList.SelectIndex = Index;

        if (UI.Text != null) UI.Text.text = mDetail;
        if (UI.Title != null) UI.Title.text = mTitle;
    }

    /// <summary>
    /// The two backgrounds are toggled opposite to each other: Background1 shows when selected,
    /// Background2 when not.
    /// </summary>
    private void SetIsSelect(bool vBool)
    {
        mIsSelect = vBool;

        if (mBackground1 != null) mBackground1.SetActive(vBool);
        if (mBackground2 != null) mBackground2.SetActive(!vBool);

        if (mButtonName == null) return;

        if (vBool)
        {
            mButtonName.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
            mButtonName.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
        }
        else
        {
            mButtonName.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
            mButtonName.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        }
    }

    #endregion

    #region Public

    public void Init()
    {
        Button_Select(null);
    }

    #endregion

    #endregion
}
