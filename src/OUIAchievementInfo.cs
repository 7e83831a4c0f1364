/*
 * Shows one achievement category button in the user-info list. Awake caches the New badge,
 * background sprite and value label, then registers a click that hands selection to the owning
 * OUIAchievementList. The list pushes row data in through the IsSelect, MainKind and Title
 * setters. Selecting swaps the background sprite and rewrites the label. Setting the main kind
 * scans the saved achievement data and shows the New badge when an entry has progress whose reward
 * has not been received.
 */
using UnityEngine;

public class OUIAchievementInfo : OUIBaseInfo
{
    private UISprite mNew = null;
    private UISprite mBackground = null;
    private UILabel mValue = null;

    private bool mIsSelect = false;
    private byte mMainKind = 0;
    private string mTitle = string.Empty;

    public TUI_UserInfo UI
    {
        get
        {
            return GetUI();
        }
    }

    public bool IsSelect
    {
        set
        {
            SetIsSelect(value);
        }
        get
        {
            return mIsSelect;
        }
    }

    public byte MainKind
    {
        set
        {
            SetMainKind(value);
        }
        get
        {
            return mMainKind;
        }
    }

    public string Title
    {
        set
        {
            SetTitle(value);
        }
        get
        {
            return mTitle;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        mNew = transform.Find("New").GetComponent<UISprite>();
        mBackground = transform.Find("Background").GetComponent<UISprite>();
        mValue = transform.Find("Value").GetComponent<UILabel>();

        mUI.OnUIClick(this.gameObject, Button_Click);
    }

    protected override void SetIndex(int vIndex)
    {
        base.SetIndex(vIndex);
    }

    private TUI_UserInfo GetUI()
    {
        return (TUI_UserInfo) mUI;
    }

    private void SetIsSelect(bool vIsSelect)
    {
        mIsSelect = vIsSelect;
        if(mIsSelect == false)
            mBackground.spriteName = "event_btn";
        else
            mBackground.spriteName = "event_btn_o";

        // The label is rebuilt from mTitle with the white NGUI colour tag on every selection
        // change, so a title stored before Awake appears here.
        mValue.text = "[FFFFFF]" + mTitle;
    }

    private void SetMainKind(byte vMainKind)
    {
        mMainKind = vMainKind;
        mNew.gameObject.SetActive(false);

        // MainKind is 1-based and indexes OtherSaveData at vMainKind - 1. A kind above the array
        // length leaves the badge hidden.
        if(vMainKind > GameInfo.AchievementMgr.OtherSaveData.Length)
            return;

        rAchievement_OtherSave vOtherData = GameInfo.AchievementMgr.OtherSaveData[vMainKind - 1];

        for(int vSubKind = 0; vSubKind < vOtherData.SubData.Length; vSubKind++)
        {
            // Each sub entry is read at every index up to KindMax, so each SubData[].Data array is
            // expected to hold at least KindMax entries.
            for(int vIndex = 0; vIndex < (int)eAchievementMainKind.KindMax; vIndex++)
            {
                rAchievementData_Save vData = vOtherData.SubData[vSubKind].Data[vIndex];

                byte vReceived = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, vData.Effort_Mark);
                int vValue = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, vData.Effort_Mark);

                // The badge shows on the first entry whose mark is set in EffortMarK but not in
                // RewardMarK. For example, received 0 and value 3 shows the badge and stops the
                // scan.
                if(vReceived == 0 && vValue > 0)
                {
                    mNew.gameObject.SetActive(true);
                    return;
                }
            }
        }
    }

    private void SetTitle(string vTitle)
    {
        mTitle = vTitle;
        // mValue is still null before Awake, so an early title is only stored here.
        if(mValue != null)
            mValue.text = "[FFFFFF]" + mTitle;
    }

    /// <summary>
    /// The list's Selected setter clears the previously selected row and item before marking this
    /// one.
    /// </summary>
    private void Button_Click(object vObject)
    {
        ((OUIAchievementList) List).Selected = this;
    }
}
