/*
 * Drives the VIP panel of the user info UI. Awake looks up the panel's widgets once, wires its
 * buttons to open the shop or a VIP detail view, and starts with the error container shown and the
 * VIP container hidden. Each frame, Update swaps those containers and pulses the frame's alpha.
 * Once stored-value data exists, Update also refreshes the progress labels toward the next level.
 * Init places the frame marker and level icons from the role's VIP level and chooses between a
 * store prompt and the progress block; Update reruns it every ten seconds.
 */
using UnityEngine;

public class OUIVip : MonoBehaviour
{
    TUI_UserInfo mUI;
    GameObject mContainer_Error;
    GameObject mContainer_Vip;

    UISprite mNowVipLevel;
    UISprite mNextVipLevel;
    UISprite mVipFrame;
    GameObject mGotoStored;
    GameObject mStoredData;
    UILabel mBetValue;
    UILabel mMoneyValue;

    /// <summary>
    /// Countdown to the next timed Init call. It starts at 10, so the first timed refresh comes ten
    /// seconds after updating begins.
    /// </summary>
    float mUpdateSec = 10.0f;

    /// <summary>
    /// Indexed by VIP level minus one, so level 1 puts the frame at x -230 and level 5 at x 320.
    /// </summary>
    float[] mVipFramePosx = { -230f, -90f, 50f, 190f, 320f };//VipFrame的位置

    /// <summary>
    /// Seconds left before the next alpha step of the frame pulse; it is reset to 0.05 after every
    /// step.
    /// </summary>
    float mVipFrameTimer = 0.05f;
    float mVipFrameAlpha = 1.0f;
    /// <summary>
    /// Starting in Dark means the first steps fade the fully opaque frame downward.
    /// </summary>
    eShineKind mVipFrameKind = eShineKind.Dark;

    void Awake()
    {
        mUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);

        mContainer_Error = mUI.FindChild("Panel_UserInfo/Panel_Vip/Container_Error"); mContainer_Error.SetActive(false);
        mContainer_Vip = mUI.FindChild("Panel_UserInfo/Panel_Vip/Container_Vip"); mContainer_Vip.SetActive(false);

        // Transform.Find also reaches inactive children, so these lookups work even though
        // Container_Vip was just deactivated.
        mNowVipLevel = mContainer_Vip.transform.Find("Level/NowLevel").GetComponent<UISprite>();
        mNextVipLevel = mContainer_Vip.transform.Find("Level/NextLevel").GetComponent<UISprite>();

        mVipFrame = mContainer_Vip.transform.Find("VipFrame").GetComponent<UISprite>();

        mGotoStored = mContainer_Vip.transform.Find("GotoStored").gameObject;
        mStoredData = mContainer_Vip.transform.Find("StoredData").gameObject;
        mBetValue = mStoredData.transform.Find("Value1").GetComponent<UILabel>();
        mMoneyValue = mStoredData.transform.Find("Value").GetComponent<UILabel>();

        mUI.OnUIClick("Panel_UserInfo/Panel_Vip/Container_Vip/Button_LevelUp", Button_OpenShop);
        mUI.OnUIClick("Panel_UserInfo/Panel_Vip/Container_Vip/Button_Buy", Button_GuideVIP);
		mUI.OnUIClick("Panel_UserInfo/Panel_Vip/Container_Vip/GotoStored/Background", Button_OpenShop);

        Initial();
    }

    /// <summary>
    /// Leaves the store prompt and the progress block both inactive, so the first Init call
    /// activates exactly one of them.
    /// </summary>
    void Initial()
    {
        mContainer_Error.SetActive(true);
        mContainer_Vip.SetActive(false);
        mGotoStored.SetActive(false);
        mStoredData.SetActive(false);
    }

    void Start()
    {

    }

    public void Init()
    {
        // Icons are indexed by the level itself, while the frame position table is offset by one.
        mNowVipLevel.spriteName = Const_Common.VIPLEVELICON[GameInfo.RoleMgr.VIPLevel];
        if (mVipFrame != null)
        {
            mVipFrame.transform.localPosition = new Vector3(mVipFramePosx[GameInfo.RoleMgr.VIPLevel-1], 75f,0);
        }
        // Level 5 has no next level, so its icon is hidden; at level 3 the next icon is
        // VIPLEVELICON[4].
        if (GameInfo.RoleMgr.VIPLevel != 5)
        {
            mNextVipLevel.gameObject.SetActive(true);
            mNextVipLevel.spriteName = Const_Common.VIPLEVELICON[GameInfo.RoleMgr.VIPLevel + 1];
        }
        else
        {
            mNextVipLevel.gameObject.SetActive(false);
        }
        

        // Levels 1 and below get the store prompt, and higher levels get the progress labels. The
        // activeSelf check toggles only when the wanted object is off, and it switches the other
        // one off at the same time.
        if (GameInfo.RoleMgr.VIPLevel <= 1)
        {
            if (!mGotoStored.activeSelf)
            {
                mGotoStored.SetActive(true);
                mStoredData.SetActive(false);
            }
        }
        else
        {
            if (!mStoredData.activeSelf)
            {
                mGotoStored.SetActive(false);
                mStoredData.SetActive(true);
            }
        }
    }

    void Update()
    {
        // When the countdown runs out, Init runs and the ten-second wait restarts.
        if (mUpdateSec > 0.0f)
        {
            mUpdateSec -= Time.deltaTime;
        }
        else
        {
            mUpdateSec = 10.0f;
            Init();
        }

        // The pulse runs every frame, whether or not VIP data has arrived.
        VipFrameShine();

        if (CheckIsError())
            return;
        // Without stored-value data from the role, the progress labels keep their current text.
        if (GameInfo.RoleMgr.OD.VIPStoredValue == null)
            return;
        SetUpVipData();
        int iStorVIPLevel = 0;
        int iChipVIPLevel = 2;
        int iMarkVIPLevel = 2;
        int iStoredPoint = GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1];
        int iPointPoints = GameInfo.RoleMgr.OD.VIPStoredValue.Points[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1];
        for (int i = 0; i < GameInfo.DataMgr.Data_ShowMeMoney.GetCount(); i++)
        {
            rShowMeMoney data = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(i);
            if (iStoredPoint >= data.StoredPoint)
            {
                if (data.ID > iStorVIPLevel)
                    iStorVIPLevel = data.ID;

                if (data.ID > iChipVIPLevel)
                    iChipVIPLevel = data.ID;
            }
            if (iPointPoints >= data.GamePoints)
            {
                if (data.ID > iStorVIPLevel)
                    iStorVIPLevel = data.ID;

                if (data.ID > iMarkVIPLevel)
                    iMarkVIPLevel = data.ID;
            }
        }
        int MaxViplvl = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.DataMgr.Data_ShowMeMoney.GetCount() - 1).ID;
        if (iChipVIPLevel == MaxViplvl)
            iChipVIPLevel -= 1;

        MaxViplvl = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.DataMgr.Data_ShowMeMoney.GetCount() - 1).ID;
        if (iMarkVIPLevel == MaxViplvl)
            iMarkVIPLevel -= 1;
    }



    /// <summary>
    /// Shows the VIP container in place of the error container on every call. Its result is always
    /// false, so it never stops Update.
    /// </summary>
    bool CheckIsError()
    {
        mContainer_Error.SetActive(false);
        mContainer_Vip.SetActive(true);
        return false;
    }

    void Button_OpenShop(object vObject)
    {
        GameInfo.GameMgr.OpenShop();
    }

    /// <summary>
    /// Joins three data strings by ID into one hint and shows it in the message UI.
    /// </summary>
    void Button_Detial(object vObject)
    {
        string _HintStr = string.Empty;
        _HintStr = Const_Common.GetDataString(45051) + Const_Common.GetDataString(45052) + Const_Common.GetDataString(45053);
        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", _HintStr, null));
    }

    void Button_GuideVIP(object vObject)
    {
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.VIPDetail);
    }

    /// <summary>
    /// Steps the alpha by 0.1 every 0.05 seconds, bouncing between 0 and 1, so one direction takes
    /// about ten steps (roughly half a second). Clamping at each end absorbs float drift from the
    /// repeated 0.1 steps.
    /// </summary>
    void VipFrameShine()
    {
        if (mVipFrame == null)
            return;
        if(mVipFrameTimer > 0.0f)
        {
            mVipFrameTimer -= Time.deltaTime;
            return;
        }
        switch (mVipFrameKind)
        {
            case eShineKind.Shine:
                mVipFrameAlpha += 0.1f;
                if (mVipFrameAlpha >= 1.0f)
                {
                    mVipFrameAlpha = 1.0f;
                    mVipFrameKind = eShineKind.Dark;
                }
                break;
            case eShineKind.Dark:
                mVipFrameAlpha -= 0.1f;
                if (mVipFrameAlpha <= 0.0f)
                {
                    mVipFrameAlpha = 0.0f;
                    mVipFrameKind = eShineKind.Shine;
                }
                break;
        }

        // Only alpha changes; the RGB values are carried over from the current color.
        mVipFrame.color = new Color(mVipFrame.color.r, mVipFrame.color.g, mVipFrame.color.b, mVipFrameAlpha);

        mVipFrameTimer = 0.05f;
    }

    void SetUpVipData()
    {
        if (mBetValue == null)
            return;
        if (mMoneyValue == null)
            return;
        // Level 5 and above have no next target, so the labels keep their last text.
        if (GameInfo.RoleMgr.VIPLevel >= 5)
            return;
        // Targets come from the row at index VIPLevel + 1: GamePoints for the bet label and
        // StoredPoint for the money label.
        rShowMeMoney data = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.RoleMgr.VIPLevel + 1);
        int iBetValue = data.GamePoints;
        int iMoneyValue = data.StoredPoint;
        // Each total is the sum of the first two slots of the role's arrays.
        int iStoredPoint = GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1];
        int iChipPoint = GameInfo.RoleMgr.OD.VIPStoredValue.Points[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1];
        // Current values are capped at the target, so 1500 points against a target of 1000 reads
        // "1000 / 1000".
        if (iChipPoint > iBetValue)
        {
            iChipPoint = iBetValue;
        }
        if (iStoredPoint > iMoneyValue)
        {
            iStoredPoint = iMoneyValue;
        }
        mBetValue.text = string.Format("{0} / {1}", iChipPoint, iBetValue);
        mMoneyValue.text = string.Format("{0} / {1}", iStoredPoint, iMoneyValue);
    }
}
