/*
 * Runs a recharge panel with four tabs, each selecting a payment kind. Start caches the tab
 * widgets and binds clicks, which needs the UI property already set, then starts InitData.
 * InitData fetches recharge rows from the web server and splits them into parallel arrays indexed
 * by kind, then selects tab 0. SetBtn shows one data panel by moving it to ShowUI while the others
 * sit at HideUI, and for kinds 1-3 fills six amount labels. Picking an amount makes SetBuyCoinBtn
 * build a signed query string and open it in the browser.
 */
using System.Collections;
using UnityEngine;
using System.Security.Cryptography;
using System;
using System.Linq;

public class OUIReCharge : MonoBehaviour
{
    private TUI_Base mUI;

    private BtnSize BigSize;
    private BtnSize SmallSize;
    private UIButton mVipBtn;
    private UISprite mVipSprite;
    private UIButton mChiBtn;
    private UISprite mChiSprite;
    private UIButton mInBtn;
    private UISprite mInSprite;
    private UIButton mWeiBtn;
    private UISprite mWeiSprite;
    private UILabel[] mSelectLable;
    private Byte mNowKind;
    #region static
    /// <summary>
    /// mTypeString is indexed by a row's Type, mtflagString by its Kind, and mIconString by the
    /// selected tab, so these lengths cap the values the server rows and tabs may use.
    /// </summary>
    public string[] mShopList = new string[] { "200", "200", "300", "500", "1000", "3000" };
    public string[] mTypeString = new string[] { "remit", "qrcode" };
    public string[] mtflagString = new string[] { "", "ALIPAY", "UNIPAY", "ALIPAY" };
    public Vector3 ShowUI = new Vector3(0, 0);
    /// <summary>
    /// Hidden panels are pushed far off-screen instead of being deactivated.
    /// </summary>
    public Vector3 HideUI = new Vector3(10000, 0);
    public string[] mIconString = new string[] { "", "Che", "In", "Che" };

    #endregion
    /// <summary>
    /// The arrays below run parallel to the rows: index j holds row j's six amounts, Type, Kind and
    /// IsOpen.
    /// </summary>
    public rALLRechargeData mRechargeData;
    public string[][] mRechageShopList;
    public Byte[] mRechargeType;
    public Byte[] mRechargeKind;
    public Byte[] mRechageSwitch;

    private GameObject mChargeData;
    private GameObject mVipData;

    private UISprite ChargeDataIcon;

    #region UI屬性
    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }
    public Byte NowKind
    {
        get { return mNowKind; }
        set { mNowKind = value; }
    }

    #endregion

    #region Func

    /// <summary>GameObject套用UI</summary>
    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
    }

    // Use this for initialization
    private void Start()
    {
        BigSize = new BtnSize(256, 80);
        SmallSize = new BtnSize(206, 70);
        //大小
        mVipBtn = transform.Find("ChargeItem/VipBtn").GetComponent<UIButton>();
        mVipSprite = transform.Find("ChargeItem/VipBtn/BG").GetComponent<UISprite>();
        mChiBtn = transform.Find("ChargeItem/ChiBtn").GetComponent<UIButton>();
        mChiSprite = transform.Find("ChargeItem/ChiBtn/BG").GetComponent<UISprite>();
        mInBtn = transform.Find("ChargeItem/InBtn").GetComponent<UIButton>();
        mInSprite = transform.Find("ChargeItem/InBtn/BG").GetComponent<UISprite>();
        mWeiBtn = transform.Find("ChargeItem/WeiBtn").GetComponent<UIButton>();
        mWeiSprite = transform.Find("ChargeItem/WeiBtn/BG").GetComponent<UISprite>();

        mChargeData = transform.Find("ChargeData").gameObject;
        mVipData = transform.Find("VipData").gameObject;

        ChargeDataIcon = transform.Find("ChargeData/Icon").GetComponent<UISprite>();

        mUI.OnUIClick("Panel_Recharge/ChargeItem/VipBtn", SetBtn, (byte)0);
        mUI.OnUIClick("Panel_Recharge/ChargeItem/ChiBtn", SetBtn, (byte)1);
        mUI.OnUIClick("Panel_Recharge/ChargeItem/InBtn", SetBtn, (byte)2);
        mUI.OnUIClick("Panel_Recharge/ChargeItem/WeiBtn", SetBtn, (byte)3);

        mSelectLable = new UILabel[6];

        for (int i = 0; i < 6; i++)
        {
            mSelectLable[i] = transform.Find("ChargeData/SelectItem/" + i.ToString() + "/BG/Label").GetComponent<UILabel>();
            mSelectLable[i].text = "";
            mUI.OnUIClick("Panel_Recharge/ChargeData/SelectItem/" + i.ToString(), SetBuyCoinBtn, (byte)i);
        }

        // The VIP panel has one item; it calls SetBuyCoinBtn with index 0, which reads amount 0 of
        // the selected kind's row.
        for (int i = 0; i < 1; i++)
        {
            mUI.OnUIClick("Panel_Recharge/VipData/SelectItem/" + i.ToString(), SetBuyCoinBtn, (byte)i);
        }

        //判斷內容為充值
        mUI.OnUIClick("Panel_Recharge/ChargeData/VipBtn", SetBtn ,(byte)0);
        StartCoroutine(InitData());
    }

    private IEnumerator InitData()
    {
        TResObject nObject = new TResObject();
        string url = "";
        //判別加值賬戶
        url = string.Format("http://{0}/CAdmin/Model/M_RechargeData.aspx?Kind=0", GameInfo.RoleMgr.WebIP);            //  設定連線網址
        // Waits for the POST to finish. On error, every array stays null; tab 0 still works
        // because SetBtn returns before reading rows, but tabs 1-3 and purchases then throw.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(url, nObject));

        if (nObject.IsErr == false)
        {
            //反解序列圖
            mRechargeData = Tools.DeserializeObject<rALLRechargeData>(nObject.Text);

            int Length = mRechargeData.rows.Length;
            mRechageShopList = new string[Length][];
            mRechargeType = new Byte[Length];
            mRechargeKind = new Byte[Length];
            mRechageSwitch = new Byte[Length];

            for (int j = 0; j < Length; j++)
            {
                mRechageShopList[j] = new string[6];
                mRechageShopList[j][0] = mRechargeData.rows[j].Value1.ToString();
                mRechageShopList[j][1] = mRechargeData.rows[j].Value2.ToString();
                mRechageShopList[j][2] = mRechargeData.rows[j].Value3.ToString();
                mRechageShopList[j][3] = mRechargeData.rows[j].Value4.ToString();
                mRechageShopList[j][4] = mRechargeData.rows[j].Value5.ToString();
                mRechageShopList[j][5] = mRechargeData.rows[j].Value6.ToString();
                mRechargeType[j] = mRechargeData.rows[j].Type;
                mRechargeKind[j] = mRechargeData.rows[j].Kind;
                mRechageSwitch[j] = mRechargeData.rows[j].IsOpen;
            }
        }
        // Runs whether or not the request succeeded, so the VIP tab is always selected first.
        SetBtn(Convert.ToByte(0));
    }

    /// <summary>代理點選下方分洋後進來的函式</summary>
    private void SetBuyCoinBtn(object iObject)
    {
        // iType is the amount slot (0-5) in the current kind's row, and mNowKind picks the row.
        Byte iType = (Byte)iObject;

        DateTime vTime = DateTime.Now;
        vTime = vTime.ToUniversalTime();
        // Subtracts the tick count of the Unix epoch and divides by 10,000,000 ticks per second,
        // giving whole Unix seconds. The division is integer division on long, so it truncates
        // before the result becomes a double.
        double timestamp = (vTime.Ticks - 621355968000000000) / 10000000;
        string cid = "YOUR_MERCHANT_ID";
        string uid = GameInfo.RoleMgr.PlayerID.ToString();
        string time = timestamp.ToString();
        string amount = mRechageShopList[mNowKind][iType];
        // The order id is "IN_", the merchant id, local time in yyyyMMddHHmmss form, and four
        // random letters.
        string order_id = string.Format("IN_{0}_{1}{2}", cid, DateTime.Now.ToString("yyyyMMddHHmmss"), GenerateRandomString(4));

        // Takes the first IPv4 address listed for the host name; if none exists the value is null,
        // and String.Concat then writes an empty ip field.
        System.Net.IPAddress ip = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList.Where(i => i.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).FirstOrDefault();

        //PHP欄位
        string orders = String.Concat(new object[]{"cid=",cid,
                            "&uid=",uid,
                            "&time=",time,
                            "&amount=",amount,
                            "&order_id=",order_id,
                            "&ip=",ip});

        ///密鑰在商戶註冊時提供，可以在商戶後台登錄下進行修改。
        string sign = Const_Common.CreateSign(orders, "YOUR_SIGN_KEY");
        Debug.Log(sign);
        string str = orders + "&sign=" + sign;
        Debug.Log(str);
        string url1 = "https://www.dsdfpay.com/dsdf/customer_pay/init_din?"+ str;
        Debug.Log(url1);

        //物理連結
        if (mRechargeKind[mNowKind] != 0)
        {
            string type = mTypeString[mRechargeType[NowKind]];
            string str1 = url1 + "&type=" + type;
            string tflag = mtflagString[mRechargeKind[NowKind]];
            string str2 = str1 + "&tflag=" + tflag;
            Debug.Log(str2);
            Tools.openWeb(str2);
        }
        else
        {
            Tools.openWeb(url1);
        }
    }

    /// <summary>亂數產生器</summary>
    private string GenerateRandomString(int length)
    {
        string result = string.Empty;
        System.Random random = new System.Random(Guid.NewGuid().GetHashCode());

        for (int i = 0; i < length; i++)
        {
            // Each character is uppercase or lowercase with even odds. Next excludes its upper
            // bound, so uppercase covers 'A'-'Z' and lowercase 'a'-'y'.
            int option = random.Next(0, 2);
            switch (option)
            {
                case 0:
                    result += ((char)random.Next(0x41, 0x5b)).ToString(); //大寫字母
                    break;
                case 1:
                    result += ((char)random.Next(0x61, 0x7a)).ToString(); //小寫字母
                    break;
            }
        }

        return result;
    }



    /// <summary>
    /// Resets all four tabs to the unselected sprite and small size, hides both panels, then
    /// enlarges the chosen tab and shows its panel.
    /// </summary>
    private void SetBtn(object iObject)
    {
        Byte iType = (Byte)iObject;
        NowKind = iType;
        //所有取消
        mVipBtn.normalSprite = "VIPB";
        mChiBtn.normalSprite = "CheB";
        mInBtn.normalSprite = "InB";
        mWeiBtn.normalSprite = "Che2B";

        //大小
        mVipSprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mVipSprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mChiSprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mChiSprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mInSprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mInSprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mWeiSprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mWeiSprite.GetComponent<UIWidget>().height = SmallSize.SizeY;

        //所有移動
        mChargeData.transform.localPosition = HideUI;
        mVipData.transform.localPosition = HideUI;
        switch (iType)
        {
            case 0:
                //vip
                mVipBtn.normalSprite = "VIPA";
                mVipSprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mVipSprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mVipData.transform.localPosition = ShowUI;
                // The VIP tab returns early so it never reads recharge rows; tabs 1-3 fall through
                // to SetSelectItemData.
                return;
            case 1:
                //華
                mChiBtn.normalSprite = "CheA";
                mChiSprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mChiSprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mChargeData.transform.localPosition = ShowUI;
                break;
            case 2:
                //因,銀行
                mInBtn.normalSprite = "InA";
                mInSprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mInSprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mChargeData.transform.localPosition = ShowUI;
                break;
            case 3:
                //微
                mWeiBtn.normalSprite = "Che2A";
                mWeiSprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mWeiSprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mChargeData.transform.localPosition = ShowUI;
                break;
            default:
                break;
        }
        SetSelectItemData();
    }

    private void SetSelectItemData()
    {
        for (int i = 0; i < 6; i++)
        {
            // Needs the row at NowKind to exist, so the server must return at least as many rows
            // as the highest tab index used.
            mSelectLable[i].text = mRechageShopList[NowKind][i];
        }

        ChargeDataIcon.spriteName = mIconString[NowKind];
    }

    #endregion

    #region Class
    /// <summary>
    /// A width and height pair: selected tabs use 256x80, unselected tabs 206x70.
    /// </summary>
    public class BtnSize
    {
        public int SizeX;
        public int SizeY;
        public BtnSize(int iSizeX, int iSizeY)
        {
            SizeX = iSizeX;
            SizeY = iSizeY;
        }
    }
    #endregion
}
