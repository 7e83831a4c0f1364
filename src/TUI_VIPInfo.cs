/*
 * Shows a table of VIP benefits. BuildUI loads the Panel_VipInfo prefab from the lobby bundle and
 * attaches it. Init then binds the label arrays, and InitData fills them from Const_Common strings
 * and Data_ShowMeMoney rows. Each member tier reads one row by key into its own column of labels,
 * and large amounts are shortened by GetNewString. After loading, the Cone marker moves along x to
 * the column for the player's VIP level, and CloseUI releases every reference before the base
 * close runs.
 */
using System.Collections;
using UnityEngine;

public class TUI_VIPInfo : TUI_Base
{
    #region UI Variables
    private GameObject mPanel_VipInfo = null;
    #endregion

    #region UI Components
    /// <summary>
    /// Column of service names, filled from consecutive string ids.
    /// </summary>
    private UILabel[] ServiceItems;
    /// <summary>
    /// One column per tier, seven labels each, filled from the Data_ShowMeMoney row for that tier.
    /// </summary>
    private UILabel[] NormalMember;
    private UILabel[] SilverMember;
    private UILabel[] GoldMember;
    private UILabel[] DiamondMember;
    #endregion

    #region UI Logic Variables
    private GameObject mCone;
    /// <summary>
    /// X positions for the Cone, one per column; GetVipPos always returns an index from 0 to 4 into
    /// this array.
    /// </summary>
    private float[] mPos = new float[5] { -144, -28, 87, 202.5f, 319 };
    #endregion

    #region Override Functions
    public TUI_VIPInfo(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {

    }

    public override void CloseUI()
    {
        mPanel_VipInfo = null;

        // Only the entries are cleared; the next Init replaces the arrays themselves.
        for (int i = 0; i < ServiceItems.Length; ++i)
        {
            ServiceItems[i] = null;
        }

        for (int i = 0; i < NormalMember.Length; ++i)
        {
            NormalMember[i] = null;
        }

        for (int i = 0; i < SilverMember.Length; ++i)
        {
            SilverMember[i] = null;
        }

        for (int i = 0; i < GoldMember.Length; ++i)
        {
            GoldMember[i] = null;
        }

        for (int i = 0; i < DiamondMember.Length; ++i)
        {
            DiamondMember[i] = null;
        }

        mCone = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
        string vBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_VipInfo", vObject, false, true));
        mPanel_VipInfo = vObject.Obj as GameObject;

        if (mPanel_VipInfo != null)
        {
            AddToBone(mPanel_VipInfo);
            Init();

            OnUIClick("Panel_VipInfo/Button_Back", Button_Back);
            OnUIClick("Panel_VipInfo/Button_Buy", Button_Buy);

            // Runs only when the panel loaded, since the fill-ins need Init to have run.
            InitData();
        }

        // Depth, hiding the loading screen and disposing the load handle run whether or not the
        // panel loaded.
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();

        // mCone stays null when the panel failed to load, because Init never ran.
        if (mCone == null)
        {
            yield break;
        }

        // Only x changes, so y and z keep the prefab's values; for example, VIP level 3 gives
        // index 2, so x becomes 87.
        float vPosX = mPos[GetVipPos()];
        float vPosY = mCone.transform.localPosition.y;
        float vPosZ = mCone.transform.localPosition.z;
        mCone.transform.localPosition = new Vector3(vPosX, vPosY, vPosZ);
    }
    #endregion

    #region Init
    private void Init()
    {
        ServiceItems = new UILabel[8];
        NormalMember = new UILabel[7];
        SilverMember = new UILabel[7];
        GoldMember = new UILabel[7];
        DiamondMember = new UILabel[7];

        for (int i = 0; i < ServiceItems.Length; ++i)
        {
            // The path is Item_0 plus i+1, which gives Item_01 to Item_08.
            ServiceItems[i] = FindChild("Panel_VipInfo/Content/ServiceItems/Item_0" + (i + 1)).GetComponent<UILabel>();
        }


        // vArray runs from 2 to 8, so index i of each tier column binds child Item_0(i+2), and
        // Item_01 of those columns is not bound.
        for (int i = 0; i < 7; i++)
        {
            string vArray = (i + 2).ToString();
            NormalMember[i] = FindChild("Panel_VipInfo/Content/NormalMember/Item_0" + vArray).GetComponent<UILabel>();
            SilverMember[i] = FindChild("Panel_VipInfo/Content/SilverMember/Item_0" + vArray).GetComponent<UILabel>();
            GoldMember[i] = FindChild("Panel_VipInfo/Content/GoldMember/Item_0" + vArray).GetComponent<UILabel>();
            DiamondMember[i] = FindChild("Panel_VipInfo/Content/DiamondMember/Item_0" + vArray).GetComponent<UILabel>();
        }

        mCone = FindChild("Panel_VipInfo/Cone");

        // The sprite name is member followed by the current language string, so each language
        // needs a matching sprite.
        FindChild("Panel_VipInfo/Background/Background3").GetComponent<UISprite>().spriteName = "member" + GameInfo.RoleMgr.LanguageString;
        FindChild("Panel_VipInfo/Button_Buy/Value").GetComponent<UILabel>().text = Const_Common.GetDataString(45844);
    }

    private void InitData()
    {
        SetServiceItems();
        SetNomalMember();
        SetSilverMember();
        SetGoldMember();
        SetDiamondMember();
    }

    /// <summary>
    /// Clamps the VIP level into an mPos index: 1 or below gives 0, 5 or above gives 4, and levels
    /// 2 to 4 give 1 to 3.
    /// </summary>
    private int GetVipPos()
    {
        if (GameInfo.RoleMgr.VIPLevel <= 1)
        {
            return 0;
        }
        else if (GameInfo.RoleMgr.VIPLevel >= 5)
        {
            return 4;
        }
        else
        {
            return GameInfo.RoleMgr.VIPLevel - 1;
        }
    }

    private void SetServiceItems()
    {
        for (int i = 0; i < ServiceItems.Length; ++i)
        {
            // Label i shows string id 45834 + i, so the eight labels use eight consecutive ids.
            ServiceItems[i].text = Const_Common.GetDataString(45834 + i);
        }
    }

    private void SetNomalMember()
    {
        // Row key 2 feeds the normal column, and silver, gold and diamond use keys 3, 4 and 5.
        // Only indices 2 to 6 are written here, so labels 0 and 1 keep the prefab's text.
        rShowMeMoney vRewad = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(2);
        NormalMember[2].text = GetNewString(vRewad.TransferMoney);
        // Tax gets a percent sign and SaveTableTime is shown as a plain number; neither goes
        // through GetNewString.
        NormalMember[3].text = vRewad.Tax + "%";
        NormalMember[4].text = vRewad.SaveTableTime.ToString();
        NormalMember[5].text = GetNewString(vRewad.MonthMoney);
        NormalMember[6].text = GetNewString(vRewad.MonthMoney_B);

    }

    private void SetSilverMember()
    {
        rShowMeMoney vRewad = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(3);
        SilverMember[0].text = GetNewString(vRewad.StoredPoint);
        SilverMember[1].text = GetNewString(vRewad.GamePoints);
        SilverMember[2].text = GetNewString(vRewad.TransferMoney);
        SilverMember[3].text = vRewad.Tax + "%";
        SilverMember[4].text = vRewad.SaveTableTime.ToString();
        SilverMember[5].text = GetNewString(vRewad.MonthMoney);
        SilverMember[6].text = GetNewString(vRewad.MonthMoney_B);

    }

    private void SetGoldMember()
    {
        rShowMeMoney vRewad = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(4);
        GoldMember[0].text = GetNewString(vRewad.StoredPoint);
        GoldMember[1].text = GetNewString(vRewad.GamePoints);
        GoldMember[2].text = GetNewString(vRewad.TransferMoney);
        GoldMember[3].text = vRewad.Tax + "%";
        GoldMember[4].text = vRewad.SaveTableTime.ToString();
        GoldMember[5].text = GetNewString(vRewad.MonthMoney);
        GoldMember[6].text = GetNewString(vRewad.MonthMoney_B);
    }

    private void SetDiamondMember()
    {
        // Index 2 is not written for this tier, so that label keeps the prefab's text.
        rShowMeMoney vRewad = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(5);
        DiamondMember[0].text = GetNewString(vRewad.StoredPoint);
        DiamondMember[1].text = GetNewString(vRewad.GamePoints);
        DiamondMember[3].text = vRewad.Tax + "%";
        DiamondMember[4].text = vRewad.SaveTableTime.ToString();
        DiamondMember[5].text = GetNewString(vRewad.MonthMoney);
        DiamondMember[6].text = GetNewString(vRewad.MonthMoney_B);
    }

    private string GetNewString(int vMoney)
    {
        // Amounts under 10000, negatives included, print unchanged.
        if (vMoney < 10000)
        {
            return vMoney.ToString();
        }

        string vTemp = string.Empty;
        if (GameInfo.LangKind == 1)
        {
            // Integer division truncates before Mathf.Floor sees the value: 25000 becomes 2萬 here
            // and 25K in the other branch.
            vTemp = Mathf.Floor(vMoney / 10000).ToString() + "萬";
        }
        else
        {
            vTemp = Mathf.Floor(vMoney / 1000).ToString() + "K";
        }

        return vTemp;
    }

    #endregion

    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    private void Button_Buy(object vObject)
    {
        // This UI closes before the shop opens, and OpenShop receives null.
        mUIMgr.CloseUI(mUI);
        GameInfo.GameMgr.OpenShop(null);
    }
}
