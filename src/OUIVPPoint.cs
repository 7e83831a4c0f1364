/*
 * Shows the player's VP point counter on a game screen and opens the golden shop when clicked. The
 * owner must set UI before Start, because Start registers the click through it. Update polls the
 * role's game kind. When the kind changes, SetGameKind moves this object to a per-game position
 * and shows the counter only inside the current activity window. Any kind without a listed
 * position hides it.
 */
using UnityEngine;

public class OUIVPPoint : MonoBehaviour
{
    private TUI_Base mUI = null;

    private int mGameKind = 0;
    private GameObject mObj = null;
    private UILabel mVPPoint = null;
    /// <summary>
    /// Stored as a double but always truncated to a whole number through a long cast.
    /// </summary>
    private double mPointNum = 0f;
    private Vector3 mObjPos = Vector3.zero;

    public TUI_Base UI
    {
        set
        {
            SetUI(value);
        }
        get
        {
            return mUI;
        }
    }

    public int GameKind
    {
        set
        {
            SetGameKind(value);
        }
        get
        {
            return mGameKind;
        }
    }

    public double PointNum
    {
        set
        {
            SetPoint(value);
        }
        get
        {
            return mPointNum;
        }
    }

    void Awake()
    {
        // The Point child is cached here, and Start finds its Value label and hides it until a
        // game kind change decides visibility.
        mObj = transform.Find("Point").gameObject;
    }

	// Use this for initialization
	void Start ()
    {
        mVPPoint = mObj.transform.Find("Value").GetComponent<UILabel>();
        mPointNum = (long)GameInfo.RoleMgr.Base.ViewProduct;

        if (mVPPoint != null)
            mVPPoint.text = mPointNum.ToString();

        mUI.OnUIClick("Panel_VPPoint/Point", OpenProduct);
        mObj.SetActive(false);
    }
	
	// Update is called once per frame
	void Update ()
    {
	    // mGameKind starts at 0, so the first frame with a different role game kind triggers
	    // positioning.
	    if(GameInfo.RoleMgr.GameKind != GameKind)
            GameKind = GameInfo.RoleMgr.GameKind;
	}

    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
    }

    private void SetPoint(double vValue)
    {
        // The fraction is dropped before display, so 12.9 shows as 12.
        mPointNum = (long)vValue;

        if(mVPPoint != null)
            mVPPoint.text = mPointNum.ToString();
    }

    private bool CheckShowObj()
    {
        rActivity vData;

        // If VIP activity 1 is not running, the normal activity record is read by key. Otherwise
        // the VIP record is read by its act number.
        if(!TActivityMgr.IsInActivity_ByActID((byte)eJLBActID.AID_VipAct1))
            vData = GameInfo.DataMgr.Data_Activity.GetDataByKey((byte)eJLBActivity.NormalActivity);
        else
            vData = GameInfo.DataMgr.Data_Activity.GetDataByActNum((byte)eJLBActID.AID_VipAct1);

        // The int cast drops the start's fractional time of day while the end keeps it, and both
        // ends are inclusive. For example, a start of 100.75 opens at 100.0.
        double vStartTime = (int)TActivityMgr.GetStartTime(vData);
        double vEndTime = TActivityMgr.GetEndTime(vData);

        if(GameInfo.GameMgr.ServerTime.ToOADate() < vStartTime)
            return false;

        if(GameInfo.GameMgr.ServerTime.ToOADate() > vEndTime)
            return false;

        return true;
    }

    private void SetGameKind(int vValue)
    {
        mGameKind = vValue;

        if(mObj == null)
            return;

        // Several lottery kinds share the same coordinates. The default branch hides the counter
        // and returns without moving anything.
        switch(mGameKind)
        {
            case Const_Lottery.GKC_BALL:
                mObjPos = new Vector3(-360f, 115f, 0f);
                break;

            case Const_Lottery.GKC_ROULETTE:
                mObjPos = new Vector3(-360f, 115f, 0f);
                break;

            case Const_Lottery.GKC_CLASSIC:
                mObjPos = new Vector3(-360f, 115f, 0f);
                break;

            case Const_Lottery.GKC_LINE_100:
                mObjPos = new Vector3(-360f, 115f, 0f);
                break;

            case Const_Lottery.GKC_WEEK:
                mObjPos = new Vector3(-366f, 103f, 0f);
                break;

            case Const_Lottery.GKC_FISH:
                mObjPos = new Vector3(-363f, 45f, 0f);
                break;

            case Const_Lottery.GKC_PACMAN:
                mObjPos = new Vector3(-363f, 163f, 0f);
                break;

            case Const_Lottery.GKC_CARBAO:
                mObjPos = new Vector3(52f, 255f, 0f);
                break;

            case Const_Lottery.GKC_RTK:
                mObjPos = new Vector3(-363f, 115f, 0f);
                break;

            case Const_Lottery.GKC_TSOZ:
                mObjPos = new Vector3(-380f, 145f, 0f);
                break;

            case Const_Lottery.GKC_WOLF:
                mObjPos = new Vector3(-363f, 115f, 0f);
                break;

            case Const_Lottery.GKC_CARREER:
                mObjPos = new Vector3(-365f, 10f, 0f);
                break;

            case Const_Lottery.GKC_NEW_2017:
                mObjPos = new Vector3( -376f, 107f, 0f );
                break;

            case Const_Lottery.GKC_MONSTER:
                mObjPos = new Vector3( -376f, 107f, 0f );
                break;
            default:
                mObj.SetActive(false);
                return;
        }
        // Visibility is decided after the position is chosen, and it is this object's transform
        // that moves, not mObj.
        mObj.SetActive(CheckShowObj());

        transform.localPosition = mObjPos;
    }

    private void OpenProduct(object vObject)
    {
        // Opens the shop on the golden type with no product filter.
        GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Shop, new rUI_Shop((int)eShopType.Golden, (int)eShopProdType.None));
    }
}
