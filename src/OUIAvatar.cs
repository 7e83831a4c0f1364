/*
 * Avatar picker inside the Photo UI. It clones a template into 16 icon buttons (8 in the male
 * area, then 8 in the female area), copies the clicked icon into an OUISymbol preview, and sends
 * the chosen index to the server on Save. mPicID is an index into List_Button_Icon, so 0–7 are
 * male and 8–15 female, matching both the ids given to GetPlayerAvatarPic and the genderType
 * values. The gender buttons toggle which area is visible. ResetPic reloads the player's head
 * picture on each listed UI that GetUI returns, then shows a bubble message.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OUIAvatar : MonoBehaviour {

    /// <summary>
    /// Holds the TUI_Photo instance through its base type.
    /// </summary>
    TUI_Base mUI = null;

    GameObject mButton_Save = null;

    GameObject mButton_Female = null;
    GameObject mButton_Male = null;

    GameObject mMale_area = null;
    GameObject mFemale_area = null;

    GameObject mButton_Icon = null;

    OUISymbol mSymbol = null;

    int mPlayerID;
    int mPicID;

    /// <summary>
    /// Male icons are added first, so a button's list index equals its avatar id.
    /// </summary>
    List<GameObject> List_Button_Icon;

    // Use this for initialization
    void Awake() {
        mUI = (TUI_Photo)GameInfo.UIMgr.GetUI(eUI.Photo);

        mButton_Save = mUI.FindChild("Panel_Photo/Button_Save").gameObject;

        mButton_Female = mUI.FindChild("Panel_Photo/ChoiceGender/Button_Female").gameObject;
        mButton_Male = mUI.FindChild("Panel_Photo/ChoiceGender/Button_Male").gameObject;

        mMale_area = mUI.FindChild("Panel_Photo/Icon_Area_Male").gameObject;
        mFemale_area = mUI.FindChild("Panel_Photo/Icon_Area_Female").gameObject;

        mButton_Icon = mUI.FindChild("Panel_Photo/Button_Icon").gameObject;

        // Male must be added before female to keep ids 0–7 and 8–15. mButton_Icon must already be
        // set, or AddAvatarBtn adds nothing.
        AddAvatarBtn(mMale_area);
        AddAvatarBtn(mFemale_area);

        mSymbol = mUI.FindChild("Panel_Photo/Model").gameObject.AddComponent<OUISymbol>();
        mSymbol.UI = mUI;
        mSymbol.GameType = GameInfo.RoleMgr.GameKind;

        mUI.OnUIClick("Panel_Photo/Button_Save", new OnUIClickEvent(Button_Save), null);

        // FindChild returns the GameObject itself, so Button_ChangeGender's comparison with
        // mButton_Male matches.
        mUI.OnUIClick("Panel_Photo/ChoiceGender/Button_Female", new OnUIClickEvent(Button_ChangeGender), mUI.FindChild("Panel_Photo/ChoiceGender/Button_Female"));
        mUI.OnUIClick("Panel_Photo/ChoiceGender/Button_Male", new OnUIClickEvent(Button_ChangeGender), mUI.FindChild("Panel_Photo/ChoiceGender/Button_Male"));

        // Used in Start as an index into List_Button_Icon, so it must be 0–15.
        mPicID = GameInfo.RoleMgr.mPicID;
        mPlayerID = GameInfo.RoleMgr.PlayerID;
    }

    // Start is called before the first frame update
    void Start() {
        // The player's head picture is loaded into the preview, then the gender area for mPicID is
        // shown and the preview is set to that icon's texture.
        InitModelSymbol();
        SetGenderBtn(mPicID);

        SetAvatar(List_Button_Icon[mPicID]);
    }

    void InitModelSymbol() {
        if (mSymbol != null) {
            mSymbol.LoadHeadPic(mPlayerID, false);
        }
    }

    void AddAvatarBtn(GameObject vObj) {
        if (List_Button_Icon == null) {
            List_Button_Icon = new List<GameObject>();
        }

        if (mButton_Icon == null) {
            return;
        }

        // The female area offsets avatar ids by 8.
        int iStar = 0;
        if (vObj == mFemale_area) {
            iStar = 8;
        }

        for (int i = 0; i < 8; i++) {
            GameObject mClone = (GameObject)GameObject.Instantiate(mButton_Icon, vObj.transform);

            // Four columns 170 apart and two rows 200 apart: i = 5 gives column 1, row 1, at (-85,
            // -100).
            mClone.transform.localPosition = new Vector3(-255 + (170 * (i % 4)),
                                                                     100 + (-200 * (i / 4)), 0);

            mClone.transform.Find("Icon").GetComponent<UITexture>().mainTexture = GameInfo.HeadPicMgr.GetPlayerAvatarPic(iStar + i);
            // Names repeat between the two areas; clicks are bound to the object, not the name.
            mClone.name = "Button_Icon_0" + i.ToString();

            List_Button_Icon.Add(mClone);

            // The clicked button itself is passed back to Button_Icon.
            mUI.OnUIClick(List_Button_Icon[List_Button_Icon.Count - 1], new OnUIClickEvent(Button_Icon), List_Button_Icon[List_Button_Icon.Count - 1]);
        }
    }

    private void Button_Save( object vObject ) {
        GameInfo.DebugMsg("save mPicID:" + mPicID);
        LanmeLor.Memory.ByteArrayBuffer buff = new LanmeLor.Memory.ByteArrayBuffer();
        // Sent as a single byte; ids 0–15 fit.
        buff.WriteByte((byte)mPicID);
        GameInfo.NetMgr.SendMessage(254, 4, buff);
    }

    /// <summary>
    /// Updates the preview, then sets mPicID to the clicked button's list index.
    /// </summary>
    private void Button_Icon( object vObject )  {
        GameObject mInfo = (GameObject)vObject;

        SetAvatar(mInfo);

        foreach (GameObject go in List_Button_Icon)
        {
            if (go == mInfo)
            {
                mPicID = List_Button_Icon.IndexOf(go);
            }
        }
    }

    /// <summary>
    /// Any object other than mButton_Male selects female.
    /// </summary>
    private void Button_ChangeGender(object vObject) {
        if ((GameObject)vObject == mButton_Male) {
            SetGenderBtn((int)OUIAvatar.genderType.Male);
        }
        else {
            SetGenderBtn((int)OUIAvatar.genderType.Female);
        }
    }

    private void SetAvatar(GameObject vObj) {
        UITexture mUITex = mSymbol.transform.Find("Texture").gameObject.GetComponent<UITexture>();
        UITexture mTempUITex = vObj.transform.Find("Icon").gameObject.GetComponent<UITexture>();

        mUITex.mainTexture = mTempUITex.mainTexture;
    }

    private void SetGenderBtn(int iGender)
    {
        // Dividing by 8 maps ids 0–7 to 0 (male) and 8–15 to 1 (female); ids 16 and above give
        // more than 1 and change nothing.
        iGender /= (int)OUIAvatar.genderType.Female;
        if (iGender > 1)
            return;

        switch (iGender)
        {
            case 0:
                // The current gender's button is disabled and its icon area shown.
                mButton_Male.GetComponent<UIButton>().isEnabled = false;
                mMale_area.SetActive(true);

                mButton_Female.GetComponent<UIButton>().isEnabled = true;
                mFemale_area.SetActive(false);

                break;

            case 1:
                mButton_Male.GetComponent<UIButton>().isEnabled = true;
                mMale_area.SetActive(false);

                mButton_Female.GetComponent<UIButton>().isEnabled = false;
                mFemale_area.SetActive(true);

                break;
        }
    }

    public void ResetPic()
    {
        TUI_Base uiTemp = GameInfo.UIMgr.GetUI(eUI.UserInfo);
        // Uses the id from RoleMgr.Base rather than the mPlayerID stored in Awake.
        int playerId = GameInfo.RoleMgr.Base.PlayerID;
        // Each UI is refreshed only when GetUI returns it, and each cast expects the type tied to
        // that enum value.
        if (uiTemp != null)
        {
            ((TUI_UserInfo)uiTemp).Person.Symbol.LoadHeadPic(playerId, true);
        }

        //topBar
        uiTemp = GameInfo.UIMgr.GetUI(eUI.Common);
        if (uiTemp != null)
        {
            ((TUI_Common)uiTemp).TopBar.Symbol.LoadHeadPic(playerId, true);
        }

        //hero
        uiTemp = GameInfo.UIMgr.GetUI(eUI.HeroSlot);
		if (uiTemp != null)
		{
			((TUI_NewHeroSlot)uiTemp).SymBol.LoadHeadPic(playerId, true);
		}

        //cornucopia
        uiTemp = GameInfo.UIMgr.GetUI(eUI.GibowSlot);
		if (uiTemp != null)
		{
			((TUI_GibowSlot)uiTemp).Symbol.LoadHeadPic(playerId, true);
		}

        //cherry
		uiTemp = GameInfo.UIMgr.GetUI(eUI.FruitSlot);
		if (uiTemp != null)
		{
			((TUI_FruitSlot)uiTemp).Symbol.LoadHeadPic(playerId, true);
		}
        //ocean
        uiTemp = GameInfo.UIMgr.GetUI(eUI.OceanSlot);
		if (uiTemp != null)
		{
			((TUI_OceanSlot)uiTemp).Symbol.LoadHeadPic(playerId, true);
		}
        //delicacy
        uiTemp = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
		if (uiTemp != null)
		{
			((TUI_TSGirlsSlot)uiTemp).Symbol.LoadHeadPic(playerId, true);
		}
        //flower
        uiTemp = GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (uiTemp != null)
		{
			((TUI_FlowerSlot)uiTemp).SymBol.LoadHeadPic(playerId, true);
		}
        //treasure
        uiTemp = GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		if (uiTemp != null)
		{
			((TUI_TreasureSlot)uiTemp).SymBol.LoadHeadPic(playerId, true);
		}
		//scratch
		uiTemp = GameInfo.UIMgr.GetUI(eUI.Scratch);
		if (uiTemp != null)
		{
			((TUI_Scratch)uiTemp).Symbol.LoadHeadPic(playerId, true);
		}
        //sangoSlot
        uiTemp = GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		if (uiTemp != null)
		{
			((TUI_SanGoSlot)uiTemp).SymBol.LoadHeadPic(playerId, true);
		}
        //jokerSlot
        uiTemp = GameInfo.UIMgr.GetUI(eUI.JokerSlot);
		if (uiTemp != null)
		{
            ((TUI_JokerSlot)uiTemp).SymBol.LoadHeadPic(playerId, true);
        }
        //HulaSlot
        uiTemp = GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (uiTemp != null)
        {
            ((TUI_HulaSlot)uiTemp).Symbol.LoadHeadPic(playerId, true);
        }
        //SkySonSlot
        uiTemp = GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
        if (uiTemp != null)
        {
            ((TUI_SkySonSlot)uiTemp).SymBol.LoadHeadPic(playerId, true);
        }

        //mowcow
        uiTemp = GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (uiTemp != null)
        {
            ((TUI_MowCowSLot)uiTemp).SymBol.LoadHeadPic(playerId, true);
        }

        // Runs after all the refreshes, whether or not any UI was found.
        GameInfo.BubbleMsgMgr.AddMsg("头像更换成功", "[FFFF00]", 1f);
    }

    /// <summary>
    /// The preview symbol added in Awake.
    /// </summary>
    public OUISymbol Symbol
    {
        get {
            return mSymbol;
        }
    }

    /// <summary>
    /// Each value is the first avatar id for that gender; Female = 8 is also the divisor in
    /// SetGenderBtn.
    /// </summary>
    enum genderType
    {
        Male = 0,
        Female = 8,
    }
}
