/*
 * Builds a settings screen with two tabs: game settings (kind 0 or 1) and game removal (kind 2).
 * BuildUI loads a mask and the settings panel. It finds each tab button's sprite and two labels,
 * wires the back and tab buttons, and opens the tab named by the open data's Kind. Tabs switch by
 * moving the two panels between mShowPosition and mHidePosition; both panels stay active.
 * OUIGameSetting is attached at build time, while OUIGameRemove is attached the first time the
 * remove tab opens. Leaving through the back button uploads the volume settings if they changed,
 * then closes the screen. CloseUI clears the references and the mOpenRemove flag, so a rebuilt
 * panel gets its own OUIGameRemove component.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// TUI_Setting
/// </summary>
public class TUI_Setting : TUI_Base
{
    #region UIData
    private GameObject mPanel_Setting;

    private GameObject mPanel_GameSetting;
    private GameObject mPanel_GameRemove;
    private OUIGameSetting mOGameSetting;
    private OUIGameRemove mOGameRemove;
    // 控制界面顯示／隱藏位置(設定／移除)
    public Vector3 mShowPosition = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// Local offset the inactive tab panel is moved to; the panel is moved rather than deactivated,
    /// so its components stay alive.
    /// </summary>
    public Vector3 mHidePosition = new Vector3(2000f, 1000f, 0f);
    /// <summary>
    /// Holds only values assigned through the KindNum setter; button clicks and Init do not update
    /// it.
    /// </summary>
    private int mKindNum;

    // 統一控制開啟的kind＆num用
    private int mOpenKind;

    /// <summary>
    /// Num from the open data, exposed through OpneNum and not otherwise read in this class.
    /// </summary>
    private int mOpenNum;
    /// <summary>
    /// True once OUIGameRemove has been added to the current panel, so repeated clicks on the
    /// remove tab don't add a second component.
    /// </summary>
    private bool mOpenRemove;
    private bool mIsOpenGameGuide;

    /// <summary>
    /// UI 元件
    /// </summary>
    private GameObject mButton_Setting;

    private UISprite mSettingSprite;
    private UILabel mSettingValue;
    private UILabel mSetringValue2;

    private GameObject Button_Remove;
    private UISprite mRemoveSprite;
    private UILabel mRemoveValue;
    private UILabel mRemovegValue2;
    #endregion

    #region Constructor

    /// <summary>
    /// TUI_Setting
    /// </summary>
    /// <param name="vUIMgr"></param>
    /// <param name="vUI"></param>
    /// <param name="vUIName"></param>
    /// <param name="vCameraKind"></param>
    /// <param name="vDepth"></param>
    /// <param name="vRank"></param>
    public TUI_Setting(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Setting = null;
        mPanel_GameSetting = null;
        mPanel_GameRemove = null;
        mOGameSetting = null;
        mOGameRemove = null;
        mOpenRemove = false;
        mIsOpenGameGuide = false;
    }

    #endregion Constructor

    /// <summary>
    /// CloseUI
    /// </summary>
    public override void CloseUI()
    {
        // initialize all the variants
        mPanel_Setting = null;
        mPanel_GameSetting = null;
        mPanel_GameRemove = null;
        mOGameSetting = null;
        mOGameRemove = null;
        mOpenRemove = false;
        mIsOpenGameGuide = false;
        base.CloseUI();
    }

    /// <summary>
    /// build UI it call when open UI
    /// </summary>
    /// <param name="vShell"></param>
    /// <param name="vValue"></param>
    /// <returns></returns>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The generic value must be an rUI_GameSetting, or this cast throws InvalidCastException;
        // its Kind chooses the tab Init opens.
        rUI_GameSetting uiEnum = (rUI_GameSetting)(object)(vValue);
        mOpenKind = uiEnum.Kind;
        mOpenNum = uiEnum.Num;

        mUIMgr.ShowLoading( mShell, true );
        TResObject vObject = new TResObject();
        // The mask is created before the panel loads; SetEventMask later links it to
        // mPanel_Setting.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string vMainBundle = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vMainBundle, "Panel_Setting", vObject, false, true));
        mPanel_Setting = vObject.Obj as GameObject;

        if (mPanel_Setting != null)
        {
            AddToBone(mPanel_Setting, "", eBone.Orginal);

            mPanel_GameSetting = FindChild("Panel_Setting/Panel_GameSetting");
            // The settings component is attached at build time, unlike the remove component, which
            // ButtonClick adds on first use.
            mOGameSetting = mPanel_GameSetting.AddComponent<OUIGameSetting>();

            mPanel_GameRemove = FindChild("Panel_Setting/Panel_GameRemove");
            

            //Kind Button
            mButton_Setting = FindChild("Panel_Setting/Button_Setting");
            mSettingSprite = FindChild("Panel_Setting/Button_Setting/Background").GetComponent<UISprite>();
            mSettingValue = FindChild("Panel_Setting/Button_Setting/Value").GetComponent<UILabel>();
            mSetringValue2 = FindChild("Panel_Setting/Button_Setting/Value2").GetComponent<UILabel>();
            // Value always uses the unclicked colours and Value2 the clicked ones; SetButton marks
            // the selected tab by choosing which label is visible, not by recolouring.
            mSettingValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
            mSettingValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
            mSetringValue2.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
            mSetringValue2.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);

            Button_Remove = FindChild("Panel_Setting/Button_Remove");
            mRemoveSprite = FindChild("Panel_Setting/Button_Remove/Background").GetComponent<UISprite>();
            mRemoveValue = FindChild("Panel_Setting/Button_Remove/Value").GetComponent<UILabel>();
            mRemovegValue2 = FindChild("Panel_Setting/Button_Remove/Value2").GetComponent<UILabel>();
            mRemoveValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
            mRemoveValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
            mRemovegValue2.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
            mRemovegValue2.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);

            OnUIClick("Panel_Setting/Button_Back", new OnUIClickEvent(Button_Back));
            // The trailing 1 or 2 comes back as the boxed argument to Button_Kind and becomes the
            // tab kind.
            OnUIClick("Panel_Setting/Button_Setting", new OnUIClickEvent(Button_Kind), 1);
            OnUIClick("Panel_Setting/Button_Remove", new OnUIClickEvent(Button_Kind), 2);
            SetWords();
        }
        // Only runs when the panel loaded, since ButtonClick needs the tab panels.
        if (mPanel_Setting != null)
        {
            Init();
        }
        // Called even when the panel failed to load, so it then receives null.
        SetEventMask(mPanel_Setting);
        SetDepth(mShell);

        mUIMgr.HideLoading( mShell );
        vObject.Dispose();
    }

    private void SetWords()
    {
    }

    /// <summary>
    /// Init
    /// </summary>
    private void Init()
    {
        ButtonClick(mOpenKind);
    }

    /// <summary>
    /// Button_Back
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Back(object vObject)
    {
        //改變SkyAudio的音量
        if (GameInfo.GameMgr.Setting.AudioVolum != GameInfo.AudioMgr.AudioVolum
            || GameInfo.GameMgr.Setting.MusicVolum != GameInfo.AudioMgr.MusicVolum)
        {
            //上傳音量設定
            GameInfo.GameMgr.SetVolum();
        }
        // Reached after SetVolum has run, but only if the sound or music volume in the game
        // settings differs from the audio manager's value.
        mUIMgr.CloseUI(mUI);
    }

    #region outside call functions

    /// <summary>
    /// KindNum
    /// </summary>
    public int KindNum
    {
        get
        {
            return mKindNum;
        }
        set
        {
            // Routes through SetAchKindNum, so assigning KindNum also switches the visible tab.
            SetAchKindNum(value);
        }
    }

    /// <summary>
    /// GameSetting
    /// </summary>
    public OUIGameSetting GameSetting
    {
        get
        {
            return mOGameSetting;
        }
    }

    /// <summary>
    /// GameRemove
    /// </summary>
    public OUIGameRemove GameRemove
    {
        get
        {
            return mOGameRemove;
        }
    }

    /// <summary>
    /// OpenKind
    /// </summary>
    public int OpenKind
    {
        get
        {
            return mOpenKind;
        }
    }

    /// <summary>
    /// OpneNum
    /// </summary>
    public int OpneNum
    {
        get
        {
            return mOpenNum;
        }
    }

    #endregion outside call functions

    #region function

    /// <summary>
    /// SetAchKindNum
    /// </summary>
    /// <param name="vKindNum"></param>
    private void SetAchKindNum(int vKindNum)
    {
        mKindNum = vKindNum;
        ButtonClick(mKindNum);
    }

    /// <summary>
    /// Button_Kind
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Kind(object vObject)
    {
        // Unboxes the int registered with OnUIClick; any other argument type throws
        // InvalidCastException.
        int vKind = (int)vObject;
        ButtonClick(vKind);
    }

    /// <summary>
    /// SetButton
    /// </summary>
    /// <param name="vKind"></param>
    private void SetButton(int vKind)
    {
        // Kinds 0 and 1 both select the settings tab: its sprite "1A" gets depth 4 above the
        // remove sprite's depth 2, and its Value2 label shows. Any kind other than 0, 1 or 2
        // leaves both buttons unchanged.
        if (vKind == 1 || vKind == 0)
        {
            mRemoveSprite.spriteName = "2B";
            mRemoveSprite.depth = 2;
            mRemoveValue.gameObject.SetActive(true);
            mRemovegValue2.gameObject.SetActive(false);
            mSettingSprite.spriteName = "1A";
            mSettingSprite.depth = 4;
            mSettingValue.gameObject.SetActive(false);
            mSetringValue2.gameObject.SetActive(true);
        }
        else if (vKind == 2)
        {
            // Mirror of the branch above: the remove tab's sprite "2A" is raised to depth 4 and
            // its Value2 label shows.
            mSettingSprite.spriteName = "1B";
            mSettingSprite.depth = 2;
            mSettingValue.gameObject.SetActive(true);
            mSetringValue2.gameObject.SetActive(false);
            mRemoveSprite.spriteName = "2A";
            mRemoveSprite.depth = 4;
            mRemoveValue.gameObject.SetActive(false);
            mRemovegValue2.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// ButtonClick
    /// </summary>
    /// <param name="vKindNum"></param>
    private void ButtonClick(int vKindNum)
    {
        SetButton(vKindNum);

        // Cases 0 and 1 show the same panel; a kind outside 0–2 only logs, leaving both panels
        // where they were even though SetButton already ran.
        switch (vKindNum)
        {
            case 0:
                mPanel_GameSetting.transform.localPosition = mShowPosition;
                mPanel_GameRemove.transform.localPosition = mHidePosition;
                break;

            case 1:
                mPanel_GameSetting.transform.localPosition = mShowPosition;
                mPanel_GameRemove.transform.localPosition = mHidePosition;
                break;

            case 2:
                if (!mOpenRemove)
                {
                    mOpenRemove = true;
                    // Requires mPanel_GameRemove to have been found during BuildUI; the flag above
                    // limits this to one component per built panel.
                    mOGameRemove = mPanel_GameRemove.AddComponent<OUIGameRemove>();
                }
                mPanel_GameSetting.transform.localPosition = mHidePosition;
                mPanel_GameRemove.transform.localPosition = mShowPosition;
                break;

            default:
                Debug.Log("Error Btn");
                break;
        }
    }

    /// <summary>
    /// Closes the HaveBtnMsg UI, not this screen; its single object parameter matches the handlers
    /// wrapped in OnUIClickEvent above.
    /// </summary>
    public void Cancel_Logout(object vObject)
	{
		GameInfo.UIMgr.CloseUI( eUI.HaveBtnMsg );
	}

    #endregion function
}
