/*
 * Shows a login-streak reward board made of 31 day blocks, four prize slots for the selected day
 * and a frame of border lights that swap places. BuildUI loads the panel, caches its widgets,
 * wires the clicks and clones the lights. LoadAndSetting then reads the player's streak kind,
 * takes the title and day count from the KeepLogInTime table, and copies that kind's rows from
 * KeepLogInItem into mPrizeAry. DelayShow marks past days, stamps today and calls Button_Block for
 * today, which fills the prize slots and starts LoadIcon. The coroutines check for cleared arrays
 * after each wait, because CloseUI nulls those arrays while the coroutines may still be running.
 */
using UnityEngine;

public class TUI_LoginPrize : TUI_Base
{
    #region UI Object

    private GameObject mPanel_LoginPrize;

    private GameObject mContainer_Block;

    private GameObject mContainer_Center;

    private UILabel mTitle;

    /// <summary>
    /// The per-slot arrays are indexed 0 to 3 for the children Prize1 to Prize4 of
    /// Container_Center. An entry stays null when the prefab lacks that child, so each use checks
    /// for null first.
    /// </summary>
    private UILabel[] mPValue;
    private UILabel mPValue1;
    private UILabel mPValue2;
    private UILabel mPValue3;

    private UILabel[] mPrizeName;
    private UILabel mPrizeName1;
    private UILabel mPrizeName2;
    private UILabel mPrizeName3;

    private UITexture[] mPrize;
    private UITexture mPrize1;
    private UITexture mPrize2;
    private UITexture mPrize3;

    private UISprite[] mGetIcon;
    private UISprite mGetIcon1;
    private UISprite mGetIcon2;
    private UISprite mGetIcon3;

    private OUILoading[] mPLoading;
    private OUILoading mPLoading1;
    private OUILoading mPLoading2;
    private OUILoading mPLoading3;


    /// <summary>
    /// Background sprites of Block01 to Block31. Index i is day i+1 of the streak and is also the
    /// value passed to Button_Block.
    /// </summary>
    private UISprite[] mBlockAry;

    /// <summary>
    /// mLightOn and mLightOut hold the UISprites found under Frame_LightOn and Frame_LightOut after
    /// SetLightFrame has cloned the lights. Update_LightPos swaps them pairwise by index.
    /// </summary>
    private UISprite[] mLightOn;

    private UISprite[] mLightOut;

    /// <summary>
    /// Clear marks of the blocks. They are hidden at build time and shown by DelayShow for days
    /// already passed and for today.
    /// </summary>
    private UISprite[] mClearAry;
    #endregion

    #region UI Variable

    /// <summary>
    /// One KeepLogInItem row per day of the current streak kind, filled from index 0 to mDayCount -
    /// 1. The remaining entries stay null.
    /// </summary>
    private rKeepLogInItem[] mPrizeAry;

    /// <summary>
    /// Set while LoadIcon runs. Load and Button_Block drop requests in the meantime, so two loads
    /// never write the same prize textures.
    /// </summary>
    private bool mIsLoading;

    /// <summary>
    /// The game object current index.
    /// </summary>
    private int mNowIndex;

    /// <summary>
    /// The game object current section.
    /// </summary>
    private int mSection;

    /// <summary>
    /// The game object day count.
    /// </summary>
    private int mDayCount;

    /// <summary>
    /// The game object total prize num.
    /// </summary>
    private const int mTotalPrzieNum = 4;

    /// <summary>
    /// 趴板光的時間刷新
    /// </summary>
    private float mLightCGTime;
    #endregion

    #region Property

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    public string Title
    {
        // The setter goes through SetTitle, which ignores writes made before the title label has
        // been found.
        get { return mTitle.text; }
        set { this.SetTitle(value); }
    }

    /// <summary>
    /// Gets or sets the section.
    /// </summary>
    public int Section
    {
        get { return mSection; }
        set { this.SetSection(value); }
    }

    /// <summary>
    /// Gets or sets the day count.
    /// </summary>
    public int DayCount
    {
        get { return mDayCount; }
        set { this.SetDayCount(value); }
    }
    #endregion

    //DataMgr.String
    public int String_Num = 45801;

    /// <summary>
    /// Every widget reference starts cleared; BuildUI fills them in.
    /// </summary>
    public TUI_LoginPrize(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        this.mPanel_LoginPrize = null;
        this.mContainer_Block = null;
        this.mContainer_Center = null;
        this.mTitle = null;

        if (this.mPValue != null)
        {
            for (int i = 0; i < this.mPValue.Length; i++)
            {
                this.mPValue[i] = null;
            }
            this.mPValue = null;
        }

        if (this.mPrizeName != null)
        {
            for (int i = 0; i < this.mPrizeName.Length; i++)
            {
                this.mPrizeName[i] = null;
            }
            this.mPrizeName = null;
        }

        if (this.mPrize != null)
        {
            for (int i = 0; i < this.mPrize.Length; i++)
            {
                this.mPrize[i] = null;
            }
            this.mPrize = null;
        }

        if (this.mGetIcon != null)
        {
            for (int i = 0; i < this.mGetIcon.Length; i++)
            {
                this.mGetIcon[i] = null;
            }
            this.mGetIcon = null;
        }

        if (this.mPLoading != null)
        {
            for (int i = 0; i < this.mPLoading.Length; i++)
            {
                this.mPLoading[i] = null;
            }
            this.mPLoading = null;
        }

        this.mBlockAry = null;
        this.mLightOn = null;
        this.mLightOut = null;
        this.mPrizeAry = null;
        this.mClearAry = null;
    }

    /// <summary>
    /// Closes the UI.
    /// </summary>
    public override void CloseUI()
    {
        // These references are cleared before base.CloseUI. DelayShow and LoadIcon test these
        // arrays for null after each wait and end early, so clearing them here is what stops both
        // coroutines.
        this.mPanel_LoginPrize = null;
        this.mContainer_Block = null;
        this.mContainer_Center = null;
        this.mTitle = null;

        if (this.mPValue != null)
        {
            for (int i = 0; i < this.mPValue.Length; i++)
            {
                this.mPValue[i] = null;
            }
            this.mPValue = null;
        }

        if (this.mPrizeName != null)
        {
            for (int i = 0; i < this.mPrizeName.Length; i++)
            {
                this.mPrizeName[i] = null;
            }
            this.mPrizeName = null;
        }

        if (this.mPrize != null)
        {
            for (int i = 0; i < this.mPrize.Length; i++)
            {
                this.mPrize[i] = null;
            }
            this.mPrize = null;
        }

        if (this.mGetIcon != null)
        {
            for (int i = 0; i < this.mGetIcon.Length; i++)
            {
                this.mGetIcon[i] = null;
            }
            this.mGetIcon = null;
        }

        if (this.mPLoading != null)
        {
            for (int i = 0; i < this.mPLoading.Length; i++)
            {
                this.mPLoading[i] = null;
            }
            this.mPLoading = null;
        }

        this.mBlockAry = null;
        this.mLightOn = null;
        this.mLightOut = null;
        this.mPrizeAry = null;
        this.mClearAry = null;

        base.CloseUI();
    }

    /// <summary>
    /// Builds the user interface.
    /// </summary>
    /// <returns>The user interface.</returns>
    /// <param name="vShell">The game object shell.</param>
    public override System.Collections.IEnumerator BuildUI(TShell vShell)
    {
        this.mShell = vShell;
        // This ShowLoading is paired with the HideLoading at the end of BuildUI, so the loading
        // display stays up through the mask, the bundle load and the setup.
        this.mUIMgr.ShowLoading(this.mShell);

        TResObject vObject = new TResObject();

        #region Create Mask
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.CreateMask(), null);
        #endregion

        #region Load UI(Panel_LoginPrize)

        // The panel comes from the lobby bundle. If it fails to load, the widget lookups and the
        // click wiring are skipped, but LoadAndSetting still runs.
        string zPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_LoginPrize", vObject), null);
        this.mPanel_LoginPrize = vObject.Obj as GameObject;

        if (this.mPanel_LoginPrize != null)
        {
            this.AddToBone(this.mPanel_LoginPrize, "", eBone.Orginal);

            // The size 31 matches the prefab's Block01 to Block31. mPrizeAry uses the same size,
            // so one day index addresses both a block and its prize row.
            this.mBlockAry = new UISprite[31];
            this.mPrizeAry = new rKeepLogInItem[31];
            this.mClearAry = new UISprite[31];

            this.mContainer_Block = this.FindChild("Panel_LoginPrize/Container_Block");
            this.mContainer_Center = this.FindChild("Panel_LoginPrize/Container_Center");

            for (int i = 0; i < this.mBlockAry.Length; i++)
            {
                // ToString("D2") pads the number to two digits, so i = 0 finds Block01/Background
                // and i = 30 finds Block31/Background.
                this.mBlockAry[i] = this.mContainer_Block.transform.Find("Block" + (i + 1).ToString("D2") + "/Background").GetComponent<UISprite>();
            }

            for (int i = 0; i < this.mClearAry.Length; i++)
            {
                this.mClearAry[i] = this.mContainer_Block.transform.Find("Block" + (i + 1).ToString("D2") + "/Clear").GetComponent<UISprite>();
                this.mClearAry[i].gameObject.SetActive(false);
            }

            this.mPValue = new UILabel[mTotalPrzieNum];
            this.mPrize = new UITexture[mTotalPrzieNum];
            this.mGetIcon = new UISprite[mTotalPrzieNum];
            this.mPLoading = new OUILoading[mTotalPrzieNum];
            //物品名稱
            this.mPrizeName = new UILabel[mTotalPrzieNum];
            // Slot i looks up the child Prize(i+1). Each child is optional and is left null if
            // absent. The Loading child gets an OUILoading component added to it rather than
            // fetched.
            for (int i = 0; i < mTotalPrzieNum; i++)
            {
                if (this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/Value") != null)
                {
                    this.mPValue[i] = this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/Value").GetComponent<UILabel>();
                }
                if (this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/Icon/Texture") != null)
                {
                    this.mPrize[i] = this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/Icon/Texture").GetComponent<UITexture>();
                }
                if (this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/GetIcon") != null)
                {
                    this.mGetIcon[i] = this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/GetIcon").GetComponent<UISprite>();
                }
                if (this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/Icon/Loading") != null)
                {
                    this.mPLoading[i] = this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/Icon/Loading").gameObject.AddComponent<OUILoading>();
                }
                if (this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/ItemName") != null)
                {
                    this.mPrizeName[i] = this.mContainer_Center.transform.Find("Prize" + (i + 1) + "/ItemName").GetComponent<UILabel>();
                }
            }

            this.mTitle = this.FindChild("Panel_LoginPrize/Title/Value").GetComponent<UILabel>();

            // SetWords reads mTitle, so it must run after the title label has been found.
            this.SetWords();

            #region Button Event
            this.OnUIClick("Panel_LoginPrize/Button_Back", this.Button_Back);
            this.OnUIClick("Panel_LoginPrize/Container_Center/Button_Request", this.Button_Request);

            for (int i = 0; i < this.mBlockAry.Length; i++)
            {
                // The click goes to each block's parent object. The index i is passed along as the
                // argument that Button_Block unboxes as the day index.
                this.OnUIClick(this.mBlockAry[i].transform.parent.gameObject, this.Button_Block, i);
            }
            #endregion

            #region Create LightFrame
            this.SetLightFrame();
            #endregion
        }

        #region LoadAndSetting
        // LoadAndSetting relies on mPrizeAry and the block arrays created above. It ends by
        // starting the reveal animation.
        this.LoadAndSetting();
        #endregion
        #endregion

        this.SetEventMask(this.mPanel_LoginPrize);

        this.SetDepth(this.mShell);

        this.mUIMgr.HideLoading(this.mShell);

        // vObject only carried the loaded bundle object and is disposed once the panel has been
        // set up.
        vObject.Dispose();
    }

    void SetWords()
    {
        // The four prize headings use consecutive data strings from String_Num + 2 to String_Num +
        // 5. GetTitleStr uses String_Num + 0 as the title prefix and String_Num + 1 as its
        // fallback title.
        this.mContainer_Center.transform.Find("Prize1/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 2);
        this.mContainer_Center.transform.Find("Prize2/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 3);
        this.mContainer_Center.transform.Find("Prize3/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 4);
        this.mContainer_Center.transform.Find("Prize4/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(String_Num + 5);
        // For LangKind 2, the title label is widened to 570.
        if (GameInfo.LangKind == 2)
        {
            mTitle.width = 570;
        }
    }

    /// <summary>
    /// 趴板帶狀光魚
    /// </summary>
    public override void Update()
    {
        // The base update runs first, then the border light animation. Before SetLightFrame has
        // run, that animation returns at once.
        base.Update();
        this.Update_LightPos();
    }

    /// <summary>
    /// 趴板帶狀光魚
    /// </summary>
    private void Update_LightPos()
    {
        // Both arrays are null until SetLightFrame has run, and again after CloseUI.
        if (this.mLightOn == null || this.mLightOut == null)
        {
            return;
        }

        this.mLightCGTime -= Time.deltaTime;

        // Every 0.5 seconds, each lit sprite trades positions with the unlit sprite at the same
        // index, so the two sets alternate spots around the frame. Pairing stops at the end of the
        // shorter array.
        if (this.mLightCGTime < 0)
        {
            for (int i = 0; i < this.mLightOn.Length; i++)
            {
                if (i >= this.mLightOut.Length)
                {
                    break;
                }

                Vector3 tPos = this.mLightOn[i].transform.position;
                this.mLightOn[i].transform.position = this.mLightOut[i].transform.position;
                this.mLightOut[i].transform.position = tPos;
            }
            this.mLightCGTime = 0.5f;
        }
    }

    /// <summary>
    /// Updates the show.
    /// </summary>
    public void Update_Show()
    {
        // The reveal runs only if KeepLogInItem has a row for the current section; otherwise the
        // blocks keep their built state.
        int zDataIndex = this.GetDataIndex(this.mSection);
        if (zDataIndex == -1)
        {
            return;
        }

        // DelayShow runs on GameInfo.CoroutineMgr and checks for cleared arrays after each wait,
        // because the panel can close during the animation.
        GameInfo.CoroutineMgr.StartCoroutine(DelayShow());
    }

    /// <summary>
    /// Gets the title string.
    /// </summary>
    /// <returns>The title string.</returns>
    /// <param name="vSection">The game object section.</param>
    private string GetTitleStr(int vSection)
    {
        string zTitle = string.Empty;

        // Only the first KeepLogInTime row whose Kind equals vSection is used.
        int zTimeCount = GameInfo.DataMgr.Data_KeepLogInTime.GetCount();
        for (int i = 0; i < zTimeCount; i++)
        {
            rKeepLogInTime tData = GameInfo.DataMgr.Data_KeepLogInTime.GetDataByIndex(i);

            if (tData.Kind == vSection)
            {
                // Each part is padded to two digits, so month 7 becomes "07". Each part also
                // carries the colour tag [FFFF00], so the dates show yellow while the separators
                // stay white.
                string bMonth = "[FFFF00]" + tData.BeginTime.ToDateTime().Month.ToString("00");
                string bDay = "[FFFF00]" + tData.BeginTime.ToDateTime().Day.ToString("00");
                string eMonth = "[FFFF00]" + tData.EndTime.ToDateTime().Month.ToString("00");
                string eDay = "[FFFF00]" + tData.EndTime.ToDateTime().Day.ToString("00");
                // LangKind 1 puts the characters 月 and 日 after the month and day. Every other
                // language uses month/day with a slash.
                if (GameInfo.LangKind == 1)
                {
                    zTitle = string.Format("[FFFFFF]{0}：[FFFF00]{1}月{2}日[FFFFFF]~[FFFF00]{3}月{4}日", Const_Common.GetDataString(String_Num), bMonth, bDay, eMonth, eDay);
                }
                else
                {
                    zTitle = string.Format("[FFFFFF]{0}：[FFFF00]{1}/{2}[FFFFFF]~[FFFF00]{3}/{4}", Const_Common.GetDataString(String_Num), bMonth, bDay, eMonth, eDay);
                }

                return zTitle;
            }
        }


        // When no time row has this section, the plain fallback title String_Num + 1 is used.
        return Const_Common.GetDataString(String_Num + 1);
    }

    /// <summary>
    /// Gets the day count.
    /// </summary>
    /// <returns>The day count.</returns>
    /// <param name="vSection">The game object section.</param>
    private int GetDayCount(int vSection)
    {
        // The MaxIndex of the first matching time row is taken as the number of days. It is 0 when
        // no row matches, and then LoadAndSetting skips filling mPrizeAry.
        int zTimeCount = GameInfo.DataMgr.Data_KeepLogInTime.GetCount();
        for (int i = 0; i < zTimeCount; i++)
        {
            rKeepLogInTime tData = GameInfo.DataMgr.Data_KeepLogInTime.GetDataByIndex(i);

            if (tData.Kind == vSection)
            {
                return tData.MaxIndex;
            }
        }
        return 0;
    }

    /// <summary>
    /// Gets the data index.
    /// </summary>
    /// <returns>The data index.</returns>
    /// <param name="vSection">The game object section.</param>
    private int GetDataIndex(int vSection)
    {
        // Returns the index of the first KeepLogInItem row of this kind, or -1. LoadAndSetting
        // reads mDayCount rows onward from that index, so a kind's rows must sit together in day
        // order.
        int zItemCount = GameInfo.DataMgr.Data_KeepLogInItem.GetCount();
        for (int i = 0; i < zItemCount; i++)
        {
            if (GameInfo.DataMgr.Data_KeepLogInItem.GetDataByIndex(i).Kind == vSection)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Checks the receive.
    /// </summary>
    /// <returns><c>true</c>, if receive was checked, <c>false</c> otherwise.</returns>
    /// <param name="vIdx">The game object index.</param>
    /// <param name="vKind">The game object kind.</param>
    private bool CheckReceive(int vIdx, byte vKind = 0)
    {
        byte zLoginIndex = (byte)(GameInfo.RoleMgr.KeepLogInCount - 1);

        if (vIdx > zLoginIndex)
        {
            return false;
        }

        if (vKind == 1)
        {
            if (GameInfo.RoleMgr.VIPLevel <= 3)
            {
                return false;
            }
        }
        else if (vKind == 2)
        {
            if (GameInfo.RoleMgr.VIPLevel <= 4)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 建立趴板光
    /// </summary>
    private void SetLightFrame()
    {
        // Clones the LightOn and LightOut templates around a rectangle with sides at x = -390 and
        // x = 390 and with y = 167 at the top and y = -238 at the bottom. It then collects all
        // sprites under each frame.
        Transform zLightOnTrans = this.FindChild("Panel_LoginPrize/Frame_LightOn/LightOn").gameObject.transform;

        //光改成橫線
        for (int i = 0; i < 28; i++)
        {
            // 28 lit clones form the two side columns. Clones i = 0 to 13 sit at x = -390 and i =
            // 14 to 27 at x = 390, each column stepping down 27 from y = 140, so i = 13 sits at y
            // = -211.
            GameObject zNewObject = GameObject.Instantiate(zLightOnTrans.gameObject).gameObject;
            zNewObject.name = zLightOnTrans.gameObject.name;
            zNewObject.transform.parent = zLightOnTrans.parent;

            float tPosX = -390f;
            float tPosY = (167f - ((i + 1) * 27));
            if (i >= 14)
            {
                tPosX = 390f;
                tPosY = (167f - ((i + 1 - 14) * 27));
            }
            zNewObject.transform.localPosition = new Vector3(tPosX, tPosY, 0f);
            zNewObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            zNewObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        //光改成直線
        for (int i = 0; i < 61; i++)
        {
            // 61 lit clones form the top and bottom rows, 26 apart. Clones i = 0 to 29 sit on y =
            // 167 from x = -364 to 390. Clones i = 30 to 60 sit on y = -238 from x = -390 to 390.
            GameObject zNewObject = GameObject.Instantiate(zLightOnTrans.gameObject).gameObject;
            zNewObject.name = zLightOnTrans.gameObject.name;
            zNewObject.transform.parent = zLightOnTrans.parent;

            float tPosX = (-390 + ((i + 1) * 26));
            float tPosY = 167f;

            if (i >= 30)
            {
                tPosX = (-390 + ((i - 30) * 26));
                tPosY = -238f;
            }
            zNewObject.transform.localPosition = new Vector3(tPosX, tPosY, 0f);
            zNewObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            zNewObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        Transform zLightOutTrans = this.FindChild("Panel_LoginPrize/Frame_LightOut/LightOut").gameObject.transform;
        //光改成橫線
        for (int i = 0; i < 29; i++)
        {
            // 29 unlit clones sit halfway between the lit side lights, shifted 13.5 down. The left
            // column (i = 0 to 13) runs from y = 126.5 to -224.5. The right column (i = 14 to 28)
            // runs from y = 153.5 to -224.5.
            GameObject zNewObject = GameObject.Instantiate(zLightOutTrans.gameObject).gameObject;
            zNewObject.name = zLightOutTrans.gameObject.name;
            zNewObject.transform.parent = zLightOutTrans.parent;

            float tPosX = -390f;
            float tPosY = (167f - ((i + 1) * 27)) - 13.5f;
            if (i >= 14)
            {
                tPosX = 390f;
                tPosY = (167f - ((i - 14) * 27)) - 13.5f;
            }
            zNewObject.transform.localPosition = new Vector3(tPosX, tPosY, 0f);
            zNewObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            zNewObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        //光改成直線
        for (int i = 0; i < 60; i++)
        {
            // 60 unlit clones sit halfway between the lit row lights at x = -377 + 26i, from -377
            // to 377 on both the top row and the bottom row.
            GameObject zNewObject = GameObject.Instantiate(zLightOutTrans.gameObject).gameObject;
            zNewObject.name = zLightOutTrans.gameObject.name;
            zNewObject.transform.parent = zLightOutTrans.parent;

            float tPosX = (-377 + (i * 26));
            float tPosY = 167f;
            if (i >= 30)
            {
                tPosX = (-377 + ((i - 30) * 26));
                tPosY = -238f;
            }
            zNewObject.transform.localPosition = new Vector3(tPosX, tPosY, 0f);
            zNewObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            zNewObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        // The frames are scanned only after cloning, so both arrays include the clones. Their
        // order decides which lit and unlit sprites are swapped as a pair.
        this.mLightOn = this.FindChild("Panel_LoginPrize/Frame_LightOn").GetComponentsInChildren<UISprite>();
        this.mLightOut = this.FindChild("Panel_LoginPrize/Frame_LightOut").GetComponentsInChildren<UISprite>();
        // The first swap happens half a second after the frame is built.
        this.mLightCGTime = 0.5f;
    }

    /// <summary>
    /// Sets the title.
    /// </summary>
    /// <param name="vTitle">The game object title.</param>
    private void SetTitle(string vTitle)
    {
        if (this.mTitle != null)
        {
            this.mTitle.text = vTitle;
        }
    }

    /// <summary>
    /// Sets the section.
    /// </summary>
    /// <param name="vSection">The game object section.</param>
    private void SetSection(int vSection)
    {
        this.mSection = vSection;
    }

    /// <summary>
    /// Sets the day count.
    /// </summary>
    /// <param name="vDayCount">The game object day count.</param>
    private void SetDayCount(int vDayCount)
    {
        this.mDayCount = vDayCount;
    }

    /// <summary>
    /// Loads the and setting.
    /// </summary>
    private void LoadAndSetting()
    {
        // The section, the title and the day count all derive from the player's KeepLogInKind.
        this.Section = GameInfo.RoleMgr.Base.KeepLogInKind;

        this.Title = this.GetTitleStr(this.mSection);

        this.DayCount = this.GetDayCount(this.mSection);
        // With no section or no days, mPrizeAry stays empty, but Update_Show is still called.
        if (this.mSection > 0 && this.mDayCount > 0)
        {
            int tStartIndex = this.GetDataIndex(this.mSection);
            if (tStartIndex == -1)
            {
                return;
            }


            // This copies mDayCount consecutive rows, so MaxIndex is expected to be at most 31,
            // the size of mPrizeAry.
            for (int i = 0; i < this.mDayCount; i++)
            {
                this.mPrizeAry[i] = GameInfo.DataMgr.Data_KeepLogInItem.GetDataByIndex(tStartIndex + i);
            }
        }

        this.Update_Show();
    }

    /// <summary>
    /// Rcvs the result.
    /// </summary>
    public void Rcv_Result()
    {
        // Replays the reveal, which re-reads KeepLogInCount, so a longer streak stamps the new day
        // and selects it.
        this.Update_Show();
    }

    /// <summary>
    /// Rcvs the request.
    /// </summary>
    /// <param name="vErr">The game object err.</param>
    public void Rcv_Request(byte vErr)
    {
        // A non-zero code indexes LOGINPRIZEMESSAGE to pick the message string. A code of 0 shows
        // nothing.
        if (vErr != 0)
        {
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.LOGINPRIZEMESSAGE[vErr]));
        }
    }

    #region Button Event
    private void Button_Back(object vObject)
    {
        this.mUIMgr.CloseUI(this.mUI);
    }

    private void Button_Request(object vObject)
    {
        // The request body is a single ushort 0.
        LanmeLor.Memory.ByteArrayBuffer tBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        tBuffer.WriteUShort(0);
        GameInfo.NetMgr.SendMessage((byte)eMSGSort.CIS_GROUP_SERVICE, (byte)eCIS_GROUP_SERVICE.Login_Prize_Request, tBuffer);
    }

    /// <summary>
    /// Slot kinds 0 to 3 map to ItemID1 to ItemID4 of day vIndex; any other kind gives 0. For
    /// example, GetItemID(2, 4) reads ItemID3 of the fifth day.
    /// </summary>
    private int GetItemID(int vKind, int vIndex)
    {
        int ret = 0;
        switch (vKind)
        {
            case 0:
                ret = this.mPrizeAry[vIndex].ItemID1;
                break;
            case 1:
                ret = this.mPrizeAry[vIndex].ItemID2;
                break;
            case 2:
                ret = this.mPrizeAry[vIndex].ItemID3;
                break;
            case 3:
                ret = this.mPrizeAry[vIndex].ItemID4;
                break;
            default:
                ret = 0;
                break;
        }

        return ret;
    }

    /// <summary>
    /// Uses the same slot mapping as GetItemID, reading ItemNum1 to ItemNum4.
    /// </summary>
    private int GetItemNum(int vKind, int vIndex)
    {
        int ret = 0;
        switch (vKind)
        {
            case 0:
                ret = this.mPrizeAry[vIndex].ItemNum1;
                break;
            case 1:
                ret = this.mPrizeAry[vIndex].ItemNum2;
                break;
            case 2:
                ret = this.mPrizeAry[vIndex].ItemNum3;
                break;
            case 3:
                ret = this.mPrizeAry[vIndex].ItemNum4;
                break;
            default:
                ret = 0;
                break;
        }

        return ret;
    }

    private void Button_Block(object vObject)
    {
        // The day index is either the int passed through OnUIClick in BuildUI or the value that
        // DelayShow passes directly.
        int zIndex = (int)vObject;

        // Blocks beyond the streak length have no prize row and ignore clicks.
        if (zIndex >= this.mDayCount)
            return;

        // Days before today are skipped. With KeepLogInCount 5, indices 0 to 3 return here, while
        // index 4 (today) and later indices pass.
        if (zIndex + 1 < GameInfo.RoleMgr.KeepLogInCount)
            return;

        if (this.mIsLoading)
        {
            return;
        }

        for (int i = 0; i < this.mGetIcon.Length; i++)
        {
            if (this.mGetIcon[i] != null)
            {
                this.mGetIcon[i].gameObject.SetActive(false);
            }
        }

        // Each slot's item record is looked up by ID for its name and icon, and the count label is
        // reset to white.
        rItemData[] ItemDataAry = new rItemData[mTotalPrzieNum];
        for (int i = 0; i < mTotalPrzieNum; i++)
        {
            ItemDataAry[i] = GameInfo.DataMgr.Data_ItemData.GetDataByKey(this.GetItemID(i, zIndex));
            if (this.mPValue[i] != null)
            {
                this.mPValue[i].text = this.GetItemNum(i, zIndex).ToString();
                this.mPValue[i].color = Color.white;
            }
            if (this.mPrizeName[i] != null)
            {
                this.mPrizeName[i].text = Const_Common.GetDataGameString(ItemDataAry[i].Name);
            }
        }

        this.Load(ItemDataAry);

        // mNowIndex starts at 0, so the first call recolours block 0 as the old selection.
        int zOldIdx = this.mNowIndex;
        this.mNowIndex = zIndex;
        byte zLoginIndex = (byte)(GameInfo.RoleMgr.KeepLogInCount - 1);

        if (this.mGetIcon != null)
        {
            for (int i = 0; i < this.mGetIcon.Length; i++)
            {
                if (this.mGetIcon[i] != null)
                {
                    this.mGetIcon[i].gameObject.SetActive(false);
                }
            }

            // Only one GetIcon is shown, in slot VIPLevel - 2, and only for today or earlier days.
            // VIPLevel 3 shows slot 1, and VIP levels below 2 show none.
            if (GameInfo.RoleMgr.VIPLevel - 2 >= 0 && zIndex <= zLoginIndex)
            {
                if (this.mGetIcon[GameInfo.RoleMgr.VIPLevel - 2] != null)
                {
                    this.mGetIcon[GameInfo.RoleMgr.VIPLevel - 2].gameObject.SetActive(true);
                }
            }
        }

        // The previous selection returns to white if it is a reached day, or to gray if it is a
        // future one. The new block then turns green. Tweens with a duration of 0 apply at once.
        if (zOldIdx < GameInfo.RoleMgr.KeepLogInCount)
        {
            TweenColor.Begin(this.mBlockAry[zOldIdx].gameObject, 0f, Color.white);
        }
        else
        {
            TweenColor.Begin(this.mBlockAry[zOldIdx].gameObject, 0f, Color.gray);
        }

        TweenColor.Begin(this.mBlockAry[this.mNowIndex].gameObject, 0f, Color.green);
    }

    private System.Collections.IEnumerator DelayShow()
    {
        // This is today's block index: KeepLogInCount 3 gives index 2.
        byte zLoginIndex = (byte)(GameInfo.RoleMgr.KeepLogInCount - 1);

        // Days before today get the finished sprite and a Clear mark. Today keeps the plain sprite
        // for now. Days not yet reached are grayed.
        for (int i = 0; i < this.mDayCount; i++)
        {
            if (i < GameInfo.RoleMgr.KeepLogInCount)
            {
                if (i < zLoginIndex)
                {
                    this.mBlockAry[i].spriteName = "date_back_non";
                    this.mClearAry[i].gameObject.SetActive(true);
                }
                else
                {
                    this.mBlockAry[i].spriteName = "date_back";
                }
            }
            else
            {
                this.mBlockAry[i].spriteName = "date_back";
                TweenColor.Begin(this.mBlockAry[i].gameObject, 0f, Color.gray);
            }
        }

        // When today is at least the third day, yesterday's block flashes green for one second.
        // Otherwise the same second is simply waited out.
        if (zLoginIndex > 1)
        {
            GameObject zObj = this.mBlockAry[zLoginIndex - 1].gameObject;
            TweenColor.Begin(zObj, 0f, Color.green);
            yield return new WaitForSeconds(1.0f);
            // Each wait can outlast the panel. The arrays cleared by CloseUI end the coroutine
            // here and after the later waits.
            if (this.mBlockAry == null || this.mClearAry == null)
            {
                yield break;
            }
            TweenColor.Begin(zObj, 0f, Color.white);
        }
        else
        {
            yield return new WaitForSeconds(1.0f);
        }

        if (this.mBlockAry == null || this.mClearAry == null)
        {
            yield break;
        }
        // Today's block turns finished. Its Clear mark appears 0.3 s later, scaling down from 20
        // to 1 over half a second.
        this.mBlockAry[zLoginIndex].spriteName = "date_back_non";
        yield return new WaitForSeconds(0.3f);

        if (this.mBlockAry == null || this.mClearAry == null)
        {
            yield break;
        }
        this.mClearAry[zLoginIndex].gameObject.SetActive(true);
        TweenScale.Begin(this.mClearAry[zLoginIndex].gameObject, 0f, new Vector3(20f, 20f, 20f));
        TweenScale.Begin(this.mClearAry[zLoginIndex].gameObject, 0.5f, new Vector3(1f, 1f, 1f));
        yield return new WaitForSeconds(0.3f);
        if (this.mBlockAry == null || this.mGetIcon == null || this.mPValue == null || this.mPrizeName == null)
        {
            yield break;
        }
        // Finally today is selected, which fills the prize slots and loads their icons.
        this.Button_Block((int)zLoginIndex);
    }

    private void Load(rItemData[] vData)
    {
        // A load already running makes this call do nothing; the new icons are not queued.
        if (this.mIsLoading)
        {
            return;
        }
        GameInfo.CoroutineMgr.StartCoroutine(this.LoadIcon(vData));
    }

    private System.Collections.IEnumerator LoadIcon(rItemData[] vData)
    {
        // The flag is cleared both at the normal end and at the early exit.
        this.mIsLoading = true;

        TResObject vObject = new TResObject();
        // Icons are read from the language-specific Lobby/Mats folder under persistentDataPath.
        string zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        for (int i = 0; i < mTotalPrzieNum; i++)
        {
            // Each slot's loading indicator is shown before its load and is hidden only when a
            // texture came back, so a failed load leaves it visible.
            if (this.mPLoading[i] != null)
            {
                this.mPLoading[i].gameObject.SetActive(true);
            }

            // Empty icons and materials are replaced in this array's copies of the item records.
            if (vData[i].Icon == null || vData[i].Icon == "" || vData[i].Icon == "None")
            {
                vData[i].Icon = "slot_00000";
            }

            if (vData[i].Mat == null || vData[i].Mat == "" || vData[i].Mat == "None")
            {
                vData[i].Mat = "Mat_Object";
            }

            // Loads run one after another and reuse vObject, so slot i's texture is taken before
            // the next iteration loads into it.
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(zPath, vData[i].Mat, vData[i].Icon, vObject), null);

            // If CloseUI ran during the load, these arrays are null; the loop then disposes
            // vObject and stops.
            if (this.mPLoading == null || this.mPrize == null)
            {
                vObject.Dispose();
                this.mIsLoading = false;
                yield break;
            }


            if (vObject.Obj != null)
            {
                if (this.mPrize[i] != null)
                {
                    this.mPrize[i].mainTexture = vObject.Obj as Texture;
                }
                if (this.mPLoading[i] != null)
                {
                    this.mPLoading[i].gameObject.SetActive(false);
                }
            }
        }

        vObject.Dispose();
        this.mIsLoading = false;
    }
    #endregion
}
