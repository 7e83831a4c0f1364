/*
 * Holds one room entry on the select-room screen. Awake caches the entry's child widgets by fixed
 * paths and registers a click handler with the select-room UI. The LimitMinCoin and BaseBet
 * setters store the value and write it into the matching label. SetUI picks textures and positions
 * by the current game kind and by the entry's ID. A click sends a select-room request whose
 * payload is the room kind.
 */
using UnityEngine;
using LanmeLor.Memory;

public class OUISelectRoomInfo : MonoBehaviour
{
    TUI_SelectRoom mUI = null;
    /// <summary>
    /// Sent as the single payload byte of the select-room request.
    /// </summary>
    byte mRoomKind;// 1初 2中 3 高
    /// <summary>
    /// Set by OUISelectRoom to the room's index in the list; SetUI builds texture keys such as
    /// "Name" plus this value.
    /// </summary>
    int mID;
    int mLimitMinCoinValue;
    int mBaseBetValue;
    int mMaxBetValue;
    int mLimitMaxCoinValue;
    UILabel mLimitMinCoin = null;
    UILabel mBaseBet = null;
    UITexture mBackground = null;
    UITexture mTitle = null;
    UITexture mCenter = null;
    UITexture mMask = null;
    UITexture mTitleBG = null;

    #region Property
    public byte RoomKind
    {
        get { return mRoomKind; }
        set { mRoomKind = value; }
    }
    public int ID { set { mID = value; } }
    public int LimitMinCoin
    {
        get { return mLimitMinCoinValue; }
        set { SetLimitMinCoin(value); }
    }
    public int BaseBet
    {
        get { return mBaseBetValue; }
        set { SetBaseBet(value); }
    }
    public int MaxBet
    {
        get { return mMaxBetValue; }
        set { mMaxBetValue = value; }
    }
    public int LimitMaxCoinValue
    {
        get { return mLimitMaxCoinValue; }
        set { mLimitMaxCoinValue = value; }
    }
    public UITexture Background
    {
        set { mBackground = value; }
    }
    public UITexture Title
    {
        set { mTitle = value; }
    }
    #endregion Property

    /// <summary>
    /// The prefab must contain Condition/Value, Condition/BaseValue, Condition/Mask, RoomName with
    /// a Background child, and CenterBackground, and must carry a UITexture itself.
    /// </summary>
    void Awake()
    {
        mUI = (TUI_SelectRoom)GameInfo.UIMgr.GetUI(eUI.SelectRoom);

        mLimitMinCoin = transform.Find("Condition/Value").GetComponent<UILabel>();
        mBaseBet = transform.Find("Condition/BaseValue").GetComponent<UILabel>();
        mBackground = GetComponent<UITexture>();
        mTitle = transform.Find("RoomName").GetComponent<UITexture>();
        mTitleBG = mTitle.transform.Find("Background").GetComponent<UITexture>();
        mCenter = transform.Find("CenterBackground").GetComponent<UITexture>();
        mMask = transform.Find("Condition/Mask").GetComponent<UITexture>();

        mUI.OnUIClick(gameObject, Button_SelectRoom);
    }

    #region Function

    /// <summary>
    /// Stores the value even when the label has not been found yet, then shows it with the entry
    /// prefix, so 500 reads "准入:500".
    /// </summary>
    private void SetLimitMinCoin(int vCoin)
    {
        mLimitMinCoinValue = vCoin;
        if (mLimitMinCoin != null)
        {
            mLimitMinCoin.text = "准入:" +mLimitMinCoinValue.ToString();
        }
    }

    /// <summary>
    /// Follows the same pattern with the base-bet prefix, so 10 reads "底注:10".
    /// </summary>
    private void SetBaseBet(int vBaseBet)
    {
        mBaseBetValue = vBaseBet;
        if (mBaseBet != null)
        {
            mBaseBet.text = "底注:" + mBaseBetValue.ToString();
        }
    }
    /// <summary>
    /// Writes mRoomKind as the only byte and picks the message type and subtype for the current
    /// game kind. For any other kind both stay 0, and the empty buffer is still sent.
    /// </summary>
    private void Button_SelectRoom(object vObject)
    {
        byte bType = 0;
        byte bSubType = 0;
        ByteArrayBuffer mObj = new ByteArrayBuffer();

        switch ((EGameKind)mUI.GameKind)
        {
            case EGameKind.HorseRace:
                mObj.WriteByte(mRoomKind);
                bType = (byte)EMsgKindOfConfig.MsgConfig_THorseRslt_SelectRoom;
                bSubType = (byte)EMsgKindOfConfig.MsgConfig_THorseRslt_SelectRoom_Request;
                break;
            case EGameKind.BrocadeGod:
                mObj.WriteByte(mRoomKind);
                bType = (byte)EMsgKindOfConfig.MsgConfig_TGBCowRslt_SelectRoom;
                bSubType = (byte)EMsgKindOfConfig.MsgConfig_TGBCowRslt_SelectRoom_Request;
                break;
            case EGameKind.PushDoll:
                mObj.WriteByte(mRoomKind);
                bType = (byte)EMsgKindOfConfig.MsgConfig_TPushDollRslt_SelectRoom;
                bSubType = (byte)EMsgKindOfConfig.MsgConfig_TPushDollRslt_SelectRoom_Request;
                break;
            default:
                break;
        }


        GameInfo.NetMgr.SendMessage(bType, bSubType, mObj);
    }

    /// <summary>
    /// Relies on the widgets found in Awake and on mID being set. The two labels sit at the same
    /// spots for every kind; everything else depends on the kind.
    /// </summary>
    public void SetUI()
    {
        mLimitMinCoin.transform.localPosition = new Vector3(0f, -117f, 0f);
        mBaseBet.transform.localPosition = new Vector3(-110f, -117f, 0f);

        switch ((EGameKind)mUI.GameKind)
        {
            case EGameKind.HorseRace:
                mTitle.mainTexture = mUI.GetTexture("Name" + mID.ToString());
                mTitle.transform.localPosition = new Vector3(0f, 110f, 0f);
                mTitleBG.mainTexture = mUI.GetTexture("NameFrame" + mID.ToString());
                mMask.mainTexture = mUI.GetTexture("Mask");
                mMask.MakePixelPerfect();
                mMask.transform.localPosition = new Vector3(0f, -120f, 0f);
                mCenter.mainTexture = mUI.GetTexture("Center");
                mCenter.MakePixelPerfect();
                break;
            case EGameKind.BrocadeGod:
                // Only BrocadeGod replaces the entry's own background, whereas PushDoll puts its
                // "Room" texture in the center widget.
                mBackground.mainTexture = mUI.GetTexture("Room" + mID.ToString());
                mTitle.mainTexture = mUI.GetTexture("Name" + mID.ToString());
                mTitle.transform.localPosition = new Vector3(0f, 110f, 0f);
                mMask.mainTexture = mUI.GetTexture("Mask");
                mMask.MakePixelPerfect();
                mMask.transform.localPosition = new Vector3(0f, -120f, 0f);
                mCenter.mainTexture = mUI.GetTexture("Center");
                mCenter.MakePixelPerfect();
                mCenter.height = 175;
                break;
            case EGameKind.PushDoll:
                mTitle.mainTexture = mUI.GetTexture("Name" + mID.ToString());
                mTitle.transform.localPosition = new Vector3(0f, 110f, 0f);
                mMask.mainTexture = mUI.GetTexture("Mask");
                mMask.MakePixelPerfect();
                // MakePixelPerfect resizes the widget to its texture, so size overrides such as
                // this width and the BrocadeGod center height of 175 must come after it.
                mMask.width = 315;
                mMask.transform.localPosition = new Vector3(0f, -120f, 0f);
                mCenter.mainTexture = mUI.GetTexture("Room" + mID.ToString());
                mCenter.MakePixelPerfect();
                break;
            default:

                break;
        }
    }
    #endregion Function
}
