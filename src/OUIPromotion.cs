/*
 * Runs a tabbed promotion panel that fills grids of NGUI labels with JSON data fetched from the
 * game's web host, and shows a QR code of the player's promotion link. Start caches every widget
 * by path and wires clicks through mUI, so UI must be assigned before Start runs. It then starts
 * the first fetch and the short-link lookup, and selects tab 0. Each tab click goes SetBtn →
 * GetData, which either starts RequestWebData or redraws from the cached result. RequestWebData
 * stores the parsed result, stamps the fetch time in DataContorl and calls the matching Set*
 * method. Performance data comes in two steps: a kind-1 reply triggers a kind-4 request.
 */
using System.Collections;
using System;
using System.IO;
using System.Text;
using ZXing;
using UnityEngine;
using UnityEngine.Networking;
public class OUIPromotion:MonoBehaviour
{
    /// <summary>
    /// Plain X/Y integer pair, used for the two tab sizes and also for the parking position of
    /// hidden pages.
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
    /// <summary>
    /// Click router that Start registers every button with. The setter stores it through SetUI, and
    /// Start dereferences it at once.
    /// </summary>
    private TUI_Base mUI;
    public TUI_Base UI
    {
        get
        {
            return mUI;
        }
        set
        {
            SetUI(value);
        }
    }

    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
    }
    private BtnSize BigSize, SmallSize, UIPos;
    void Start()
    {
        // Width/height in pixels: the selected tab's background uses BigSize (256x80) and every
        // other tab uses SmallSize (206x70).
        BigSize = new BtnSize(256, 80);
        SmallSize = new BtnSize(206, 70);
        // Local position that SetBtn moves every unselected page to. The selected page goes to
        // Vector2.one instead.
        UIPos = new BtnSize(0, 10000);
        mPromotionBtn = transform.Find("BtnList/PromotionBtn").GetComponent<UIButton>();
        mPrmotionSprite = transform.Find("BtnList/PromotionBtn/BackGround").GetComponent<UISprite>();
        mDirectlyBtn = transform.Find("BtnList/DirectlyBtn").GetComponent<UIButton>();
        mDirectlySprite = transform.Find("BtnList/DirectlyBtn/BackGround").GetComponent<UISprite>();
        mPerformanceBtn = transform.Find("BtnList/PerformanceBtn").GetComponent<UIButton>();
        mPerformanceSprite = transform.Find("BtnList/PerformanceBtn/BackGround").GetComponent<UISprite>();
        mAwardBtn = transform.Find("BtnList/AwardBtn").GetComponent<UIButton>();
        mAwardSprite = transform.Find("BtnList/AwardBtn/BackGround").GetComponent<UISprite>();
        mTakeBtn = transform.Find("BtnList/TakeBtn").GetComponent<UIButton>();
        mTakeSprite = transform.Find("BtnList/TakeBtn/BackGround").GetComponent<UISprite>();
        mGetMoneyBtn = transform.Find("BtnList/GetMoneyBtn").GetComponent<UIButton>();
        mGetMoneySprite = transform.Find("BtnList/GetMoneyBtn/BackGround").GetComponent<UISprite>();
        mGetMoneyTexture = transform.Find("PageList/GetMoneyList/BackGround").GetComponent<UITexture>();
        mPromotionList = transform.Find("PageList/PromotionList").gameObject;
        mDirectlyList = transform.Find("PageList/DirectlyList").gameObject;
        mPerformanceList = transform.Find("PageList/PerformanceList").gameObject;
        mAwardList = transform.Find("PageList/AwardList").gameObject;
        mTakeList = transform.Find("PageList/TakeList").gameObject;
        mGetMoneyList = transform.Find("PageList/GetMoneyList").gameObject;

        mPromotionLinkLabel = mPromotionList.transform.Find("Link/Label").GetComponent<UILabel>();
        mPromotionLinkLabel.text = "";
        mDirectListSearchLabel = mDirectlyList.transform.Find("SearchBtn/Input/Label").GetComponent<UILabel>();
        // The byte tag passed here reaches SetBtn as its object argument and picks the switch
        // case: 0 Promotion, 1 Directly, 2 Performance, 3 Award, 4 Take, 5 GetMoney.
        mUI.OnUIClick("Panel_Promotion/BtnList/PromotionBtn", SetBtn, (byte)0);
        mUI.OnUIClick("Panel_Promotion/BtnList/DirectlyBtn", SetBtn, (byte)1);
        mUI.OnUIClick("Panel_Promotion/BtnList/PerformanceBtn", SetBtn, (byte)2);
        mUI.OnUIClick("Panel_Promotion/BtnList/AwardBtn", SetBtn, (byte)3);
        mUI.OnUIClick("Panel_Promotion/BtnList/TakeBtn", SetBtn, (byte)4);
        mUI.OnUIClick("Panel_Promotion/BtnList/GetMoneyBtn", SetBtn, (byte)5);
        mUI.OnUIClick("Panel_Promotion/PageList/PromotionList/CopyBtn", Button_Copy, null);
        mUI.OnUIClick("Panel_Promotion/PageList/DirectlyList/SearchBtn/Btn", Button_Search, null);
        mUI.OnUIClick("Panel_Promotion/PageList/PromotionList/ShareBtn", Button_Share, null);
        QrCodeTexture = transform.Find("PageList/PromotionList/QrCodeTexture").GetComponent<UITexture>();
        PromotionTexture = transform.Find("PageList/PromotionList/Promotion").GetComponent<UITexture>();
        //自己的玩家ID
        mPlayerID = GameInfo.RoleMgr.PlayerID;
        mCopyPromption = transform.Find("PageList/PromotionList/MyID/Info/ID").GetComponent<UILabel>();
        mCopyPromption.text = mPlayerID.ToString();
        mUI.OnUIClick("Panel_Promotion/PageList/PromotionList/MyID/CopyID", Button_CopyID, null);
        // The label grids are sized to the scene's child names: 6 promotion fields, a 7x5 award
        // table, an 8x7 referral table, a 7x4 performance table and 4 performance totals.
        PlayerHourLabel = new UILabel[6];
        for (int a = 0; a < 6; a++)
        {
            PlayerHourLabel[a] = transform.Find("PageList/PromotionList/LabelList/" + a.ToString()).GetComponent<UILabel>();
        }
        PlayedWeelLabel = new UILabel[7][];
        for (int a = 0; a < 7; a++)
        {
            PlayedWeelLabel[a] = new UILabel[5];
            for (int b = 0; b < 5; b++)
            {
                PlayedWeelLabel[a][b] = transform.Find("PageList/AwardList/LabelList/" + a.ToString() + "/" + b.ToString()).GetComponent<UILabel>();
            }
        }
        played_ReferrLabel = new UILabel[8][];
        for (int a = 0; a < 8; a++)
        {
            played_ReferrLabel[a] = new UILabel[7];
            for (int b = 0; b < 7; b++)
            {
                played_ReferrLabel[a][b] = transform.Find("PageList/DirectlyList/LabelList/" + a.ToString() + "/" + b.ToString()).GetComponent<UILabel>();
            }
        }
        playerhourbotlabel = new UILabel[7][];
        for (int a = 0; a < 7; a++)
        {
            playerhourbotlabel[a] = new UILabel[4];
            for (int b = 0; b < 4; b++)
            {
                playerhourbotlabel[a][b] = transform.Find("PageList/PerformanceList/LabelList_B/" + a.ToString() + "/" + b.ToString()).GetComponent<UILabel>();
            }
        }
        playedhourtoplabel = new UILabel[4];
        for (int a = 0; a < 4; a++)
        {
            playedhourtoplabel[a] = transform.Find("PageList/PerformanceList/LabelList_A/" + a.ToString()).GetComponent<UILabel>();
        }
        // Empty result holders, so the Set* and GetData paths have an object to read before any
        // reply arrives; the referral Data array stays null until a kind-2 reply.
        DataContorl = new GetDataControl();
        mRefferData = new RefferDayData();
        mPlayedWeekResult = new playedscore_weekReslt();
        mPlayeddayResult = new PlayeddayResult_Week();
        mPlayeddayResult_Bot = new PlayeddayResult();
        mPlayerhoutResult = new PlayerhourData();
        // Starts the kind-0 fetch (promotion summary) directly. SetBtn(0) below also asks for it
        // through GetData.
        StartCoroutine(RequestWebData((int)ePromotionData.eplayedscore_hour, mPlayerID));
        // Runs the cached-or-fetched short-link lookup that ends in SetQrCode.
        StartCoroutine(GetPromotionCode());
        // Selects the Promotion tab. This must come after the label arrays and DataContorl above
        // exist, because SetBtn triggers GetData.
        SetBtn((byte)0);
        mNowPageLabel = transform.Find("PageList/DirectlyList/ChangeList/List/NowPage").GetComponent<UILabel>();
        mNowPageLabel.text = "1";
        mTotalPageLabel = transform.Find("PageList/DirectlyList/ChangeList/List/TotalPage").GetComponent<UILabel>();
        mTotalPageLabel.text = "1";
        // RightBtn sends 0, which SetPage treats as a step back, and LeftBtn sends 1, which it
        // treats as a step forward.
        mUI.OnUIClick("Panel_Promotion/PageList/DirectlyList/ChangeList/RightBtn", SetPage, (byte)(0));
        mUI.OnUIClick("Panel_Promotion/PageList/DirectlyList/ChangeList/LeftBtn", SetPage, (byte)(1));
    }
    private UIButton mPromotionBtn;
    private UISprite mPrmotionSprite;
    private UIButton mDirectlyBtn;
    private UISprite mDirectlySprite;
    private UIButton mPerformanceBtn;
    private UISprite mPerformanceSprite;
    private UIButton mAwardBtn;
    private UISprite mAwardSprite;
    private UIButton mTakeBtn;
    private UISprite mTakeSprite;
    private UIButton mGetMoneyBtn;
    private UISprite mGetMoneySprite;
    private UITexture mGetMoneyTexture;
    /// <summary>
    /// Page roots for the six tabs. Only the selected one sits at Vector2.one.
    /// </summary>
    private GameObject mPromotionList, mDirectlyList, mPerformanceList, mAwardList, mTakeList, mGetMoneyList;
    /// <summary>
    /// Stays null until SetQrCode succeeds once, and Button_Share returns early while it is null.
    /// </summary>
    private Texture2D QrCode;
    private string QrCodeString;
    private UITexture QrCodeTexture, PromotionTexture;
    private UILabel mPromotionLinkLabel, mDirectListSearchLabel;
    private UILabel mCopyPromption;
    /// <summary>
    /// Holds the last fetch time per data kind as OLE Automation dates, which GetData compares with
    /// server time.
    /// </summary>
    private GetDataControl DataContorl;

    private PlayerhourData mPlayerhoutResult;

    private UILabel[] PlayerHourLabel;
    private UILabel[][] played_ReferrLabel;

    private RefferDayData mRefferData;
    /// <summary>
    /// mNowPage is 1-based once SetRefferDayData has run and 0 before. mTotalPage is the referral
    /// page count derived from 7 entries per page.
    /// </summary>
    private int mNowPage, mTotalPage;
    private UILabel mNowPageLabel;
    private UILabel mTotalPageLabel;

    private UILabel[][] playerhourbotlabel;
    private UILabel[] playedhourtoplabel;
    private PlayeddayResult_Week mPlayeddayResult;
    private PlayeddayResult mPlayeddayResult_Bot;

    private UILabel[][] PlayedWeelLabel;
    private playedscore_weekReslt mPlayedWeekResult;

    private int mPlayerID;

    /// <summary>
    /// 设定當前請求檢視的資料欄位
    /// </summary>
    private void SetPage(object iObject)
    {
        // 0 moves back one page, but not below 1. 1 moves forward one page, but not past
        // mTotalPage. Any other tag only redraws.
        byte a = (byte)iObject;
        switch (a)
        {
            case (0):
                if (mNowPage > 1)
                {
                    mNowPage--;
                }
                break;
            case (1):
                if (mNowPage + 1 <= mTotalPage)
                {
                    mNowPage++;
                }
                break;
        }
        // The page number label and the rows are refreshed for the current page.
        mNowPageLabel.text = mNowPage.ToString();
        // No referral reply yet (Data is still null from construction), so only the page number
        // was updated.
        if (mRefferData.Data == null)
        {
            return;
        }
        // There are eight label rows but pages advance by seven entries, so the first index on a
        // page is (page-1)*7. Example with 10 entries on page 2: rows 0..7 map to indices 7..14,
        // so rows 0-2 show entries 7-9 and rows 3-7 are blanked.
        for (int r = 0; r < played_ReferrLabel.Length; r++)
        {
            int i = r + (mNowPage - 1) * 7;
            bool has = i >= 0 && i < mRefferData.Data.Length;
            played_ReferrLabel[r][0].text = has ? mRefferData.Data[i].PlayerID.ToString() : "";
            played_ReferrLabel[r][1].text = has ? mRefferData.Data[i].Nickname : "";
            played_ReferrLabel[r][2].text = has ? mRefferData.Data[i].TeamScore_Week.ToString() : "";
            played_ReferrLabel[r][3].text = has ? mRefferData.Data[i].PersonScore_Week.ToString() : "";
            played_ReferrLabel[r][4].text = has ? mRefferData.Data[i].TeamPlayerCount.ToString() : "";
            played_ReferrLabel[r][5].text = has ? mRefferData.Data[i].SubPlayerCount.ToString() : "";
            played_ReferrLabel[r][6].text = "";
        }
    }

    private void SetQrCode(string iString)
    {
        // A new 256x256 texture is created for each call. Its width and height are also the QR
        // encoder's output size, so the pixel array matches the texture.
        QrCode = new Texture2D(256, 256);
        QrCodeString = iString;
        // The raw link is shown in the label and is what Button_Copy puts on the clipboard.
        mPromotionLinkLabel.text = iString;
        Color32[] a = useEncode(QrCodeString, QrCode.width, QrCode.height);
        QrCode.SetPixels32(a);
        QrCode.Apply();
        // A null pixel array shows the fallback PromotionTexture. Otherwise the QR texture is
        // shown and bound.
        if (a == null)
        {
            QrCodeTexture.gameObject.SetActive(false);
            PromotionTexture.gameObject.SetActive(true);
        }
        else
        {
            QrCodeTexture.gameObject.SetActive(true);
            PromotionTexture.gameObject.SetActive(false);
            QrCodeTexture.mainTexture = QrCode;
        }
    }
    //生成QRCode
    private Color32[] useEncode(string textForEncoding, int width, int height)
    {
        // ZXing's Unity BarcodeWriter renders a QR matrix of the requested size straight to
        // Color32 pixels.
        var writer = new BarcodeWriter
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new ZXing.QrCode.QrCodeEncodingOptions
            {
                Height = height,
                Width = width
            }
        };
        return writer.Write(textForEncoding);
    }
    /// <summary>
    /// 请求网页數據
    /// </summary>
    IEnumerator RequestWebData(int iKind, int iPlayerID)
    {
        TResObject vObject = new TResObject();
        string ReqUrl = string.Empty;
        // Kind is the ePromotionData value as an int, so the server and the branch below agree on
        // 0..4.
        ReqUrl = string.Format("http://{0}/CAdmin/Model/M_playedscore.aspx?Kind={1}&PlayerID={2}", GameInfo.RoleMgr.WebIP, iKind, iPlayerID);
        // Runs the request on the shared coroutine manager and resumes once Tools.Poster has
        // filled vObject.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(ReqUrl, vObject));
        if (!vObject.IsErr)
        {

            // Each kind replaces its result field with the parsed JSON. Kinds 0-3 also stamp the
            // fetch time for GetData's cache check, and each kind redraws its table.
            if (iKind == 0)
            {
                mPlayerhoutResult = Tools.DeserializeObject<PlayerhourData>(vObject.Text);
                DataContorl.GetPromotionData = GameInfo.GameMgr.ServerTime.ToOADate();
                SetPromotionData();
            }
            else if (iKind == 1)
            {
                mPlayeddayResult = Tools.DeserializeObject<PlayeddayResult_Week>(vObject.Text);
                DataContorl.GetPlaydaydata = GameInfo.GameMgr.ServerTime.ToOADate();
                Setplayedscore_day();
                // A day-summary reply chains into the ePerformance request, so the lower
                // performance table always loads after the totals.
                GetData((int)ePromotionData.ePerformance);
            }
            else if (iKind == 2)
            {
                mRefferData = Tools.DeserializeObject<RefferDayData>(vObject.Text);
                DataContorl.GetRefferDayDataTime = GameInfo.GameMgr.ServerTime.ToOADate();
                SetRefferDayData();
            }
            else if (iKind == 3)
            {
                mPlayedWeekResult = Tools.DeserializeObject<playedscore_weekReslt>(vObject.Text);
                DataContorl.GetPlayweekdata = GameInfo.GameMgr.ServerTime.ToOADate();
                SetPromotionPlayedWeek();
            }
            else if (iKind == 4)
            {
                mPlayeddayResult_Bot = Tools.DeserializeObject<PlayeddayResult>(vObject.Text);
                SetPerformance_Bot();
            }
        }
        else { GameInfo.BubbleMsgMgr.AddMsg("Server No Response", "[FFFF00]", 1.0f); }
        // Runs on both the success and the error path.
        vObject.Dispose();
    }
    /// <summary>
    /// 推廣資料
    /// </summary>
    void SetPromotionData()
    {
        //Web端只匯出數據[0]資料，其餘為VIP欄位，固作此調整
        if (mPlayerhoutResult.Result.Result != 0)
        {
            PlayerHourLabel[0].text = "";
            PlayerHourLabel[1].text = GameInfo.RoleMgr.PlayerID.ToString();
            PlayerHourLabel[2].text = "";
            PlayerHourLabel[3].text = "";
            PlayerHourLabel[4].text = "";
            PlayerHourLabel[5].text = "";
        }
        else
        {
            // Only the first record is displayed, whatever the length of Data.
            PlayerHourLabel[0].text = mPlayerhoutResult.Data[0].ID.ToString();
            PlayerHourLabel[1].text = mPlayerhoutResult.Data[0].PlayerID.ToString();
            PlayerHourLabel[2].text = mPlayerhoutResult.Data[0].TeamPlayerCount.ToString();
            PlayerHourLabel[3].text = mPlayerhoutResult.Data[0].SubPlayerCount.ToString();
            PlayerHourLabel[4].text = mPlayerhoutResult.Data[0].AddPlayerCount.ToString();
            PlayerHourLabel[5].text = mPlayerhoutResult.Data[0].PlayingCount.ToString();
        }
    }
    void Setplayedscore_day()
    {
        //方式已解析過的json 插入資料
        if (mPlayeddayResult.Result.Result != 0)
        {
            return;
        }
        // The first total is team plus personal weekly score. Example: team 120 and personal 30
        // show 150.
        playedhourtoplabel[0].text = (mPlayeddayResult.Data[0].TeamScore_Week + mPlayeddayResult.Data[0].PersonScore_Week).ToString();
        playedhourtoplabel[1].text = mPlayeddayResult.Data[0].TeamScore_Week.ToString();
        playedhourtoplabel[2].text = mPlayeddayResult.Data[0].PersonScore_Week.ToString();
        playedhourtoplabel[3].text = mPlayeddayResult.Data[0].PrizeMoney.ToString();
    }
    /// <summary>
    /// 推廣表演按鈕底下明細
    /// </summary>
    void SetPerformance_Bot()
    {
        //無資料 null
        for (int a = 0; a < playerhourbotlabel.Length; a++)
        {
            // The null and status checks run on every iteration but only matter on the first. A
            // failed reply leaves all rows as they were.
            if (mPlayeddayResult_Bot == null)
            {
                return;
            }
            else if (mPlayeddayResult_Bot.Result.Result != 0)
            {
                return;
            }
            else if (a >= mPlayeddayResult_Bot.Data.Length)
            {
                break;
            }
            // RecTime is parsed with DateTime.Parse under the current culture and shown as a date
            // only.
            playerhourbotlabel[a][0].text = DateTime.Parse(mPlayeddayResult_Bot.Data[a].RecTime).ToString("yyyy-MM-dd");
            playerhourbotlabel[a][1].text = (mPlayeddayResult_Bot.Data[a].TeamScore_Day + mPlayeddayResult_Bot.Data[a].PersonScore_Day).ToString();
            playerhourbotlabel[a][2].text = (mPlayeddayResult_Bot.Data[a].TeamScore_Day).ToString();
            playerhourbotlabel[a][3].text = (mPlayeddayResult_Bot.Data[a].PersonScore_Day).ToString();
        }
    }
    /// <summary>
    /// 推廣獎勵頁面
    /// </summary>
    void SetPromotionPlayedWeek()
    {
        // Fills up to 7 weekly rows with no status check. Rows past the end of Data keep their
        // earlier text.
        for (int a = 0; a < PlayedWeelLabel.Length; a++)
        {
            if (a >= mPlayedWeekResult.Data.Length)
            {
                break;
            }
            PlayedWeelLabel[a][0].text = DateTime.Parse(mPlayedWeekResult.Data[a].RecTime).ToString("yyyy-MM-dd");
            // Column 1 is the week's total (personal + team). Example: personal 40 and team 60
            // show 100.
            PlayedWeelLabel[a][1].text = (mPlayedWeekResult.Data[a].PersonScore_Week + mPlayedWeekResult.Data[a].TeamScore_Week).ToString();
            PlayedWeelLabel[a][2].text = mPlayedWeekResult.Data[a].TeamScore_Week.ToString();
            PlayedWeelLabel[a][3].text = mPlayedWeekResult.Data[a].PersonScore_Week.ToString();
            PlayedWeelLabel[a][4].text = mPlayedWeekResult.Data[a].PrizeMoney.ToString();
        }
    }
    /// <summary>
    /// 推广-直属玩家的数据结构
    /// </summary>
    void SetRefferDayData()
    {
        // Page count at 7 entries per page, rounded up. Example: 15 entries give (15-1)/7+1 = 3
        // pages, and 0 to 7 entries give 1 page.
        if (mRefferData.Data.Length <= 7)
        {
            mTotalPage = 1;
        }
        else
        {
            mTotalPage = (mRefferData.Data.Length - 1) / 7 + 1;
        }
        // Each reply resets the view to page 1 before any rows are written, so the page labels
        // update even when the status check below returns.
        mNowPage = 1;
        mNowPageLabel.text = mNowPage.ToString();
        mTotalPageLabel.text = mTotalPage.ToString();
        if (mRefferData.Result.Result != 0)
        {
            return;
        }
        // With mNowPage fixed at 1 the offset is 0, so rows 0..7 take entries 0..7. Rows past the
        // end of Data keep their old text.
        for (int a = 0; a < played_ReferrLabel.Length; a++)//直属玩家的数据结构
        {
            if (a >= mRefferData.Data.Length)
            {
                break;
            }
            played_ReferrLabel[a][0].text = mRefferData.Data[a +(mNowPage - 1) * 7].PlayerID.ToString();
            played_ReferrLabel[a][1].text = mRefferData.Data[a + (mNowPage - 1) * 7].Nickname;
            played_ReferrLabel[a][2].text = mRefferData.Data[a + (mNowPage - 1) * 7].TeamScore_Week.ToString();
            played_ReferrLabel[a][3].text = mRefferData.Data[a + (mNowPage - 1) * 7].PersonScore_Week.ToString();
            played_ReferrLabel[a][4].text = mRefferData.Data[a + (mNowPage - 1) * 7].TeamPlayerCount.ToString();
            played_ReferrLabel[a][5].text = mRefferData.Data[a + (mNowPage - 1) * 7].SubPlayerCount.ToString();
            played_ReferrLabel[a][6].text = "";
        }
    }

    /// <summary>
    /// Search result view: clears all eight rows and writes the single matched entry into row 0.
    /// SetPage or a new reply restores the paged list.
    /// </summary>
    void SetRefferDayData(playedscore_Referrerday iData)
    {
        for (int a = 0; a < played_ReferrLabel.Length; a++)
        {
            played_ReferrLabel[a][0].text = "";
            played_ReferrLabel[a][1].text = "";
            played_ReferrLabel[a][2].text = "";
            played_ReferrLabel[a][3].text = "";
            played_ReferrLabel[a][4].text = "";
            played_ReferrLabel[a][5].text = "";
            played_ReferrLabel[a][6].text = "";
        }
        for (int a = 0; a < 1; a++)
        {
            played_ReferrLabel[a][0].text = iData.PlayerID.ToString();
            played_ReferrLabel[a][1].text = iData.Nickname;
            played_ReferrLabel[a][2].text = iData.TeamScore_Week.ToString();
            played_ReferrLabel[a][3].text = iData.PersonScore_Week.ToString();
            played_ReferrLabel[a][4].text = iData.TeamPlayerCount.ToString();
            played_ReferrLabel[a][5].text = iData.SubPlayerCount.ToString();
            played_ReferrLabel[a][6].text = "";
        }
    }
    /// <summary>
    /// 取得網頁資料
    /// </summary>
    void GetData(int iKind)
    {
        if (iKind == (int)ePromotionData.eplayedscore_hour)
        {
            // The stamp is compared with server time plus one minute. A stamp at or before that
            // moment starts a new request, while a later stamp redraws from the stored result. The
            // initial stamp of 0 is always below, so the first visit fetches.
            if (DataContorl.GetPromotionData <= GameInfo.GameMgr.ServerTime.AddMinutes(1.0).ToOADate())
            {
                StartCoroutine(RequestWebData(iKind, mPlayerID));
            }
            else
            {
                SetPromotionData();
            }
        }
        else if (iKind == (int)ePromotionData.eplayedscore_day)
        {
            if (DataContorl.GetPlaydaydata <= GameInfo.GameMgr.ServerTime.AddMinutes(1.0).ToOADate())
            {
                StartCoroutine(RequestWebData(iKind, mPlayerID));
            }
            else
            {
                Setplayedscore_day();
            }
        }
        else if (iKind == (int)ePromotionData.erefferday)
        {
            if (DataContorl.GetRefferDayDataTime <= GameInfo.GameMgr.ServerTime.AddMinutes(1.0).ToOADate())
            {
                // The referral list is requested only if the last promotion-summary reply reported
                // success (Result 0). Otherwise the tab is left unchanged.
                if (mPlayerhoutResult.Result.Result != 0)
                {
                    return;
                }
                StartCoroutine(RequestWebData(iKind, mPlayerID));
            }
            else
            {
                SetRefferDayData();
            }
        }
        else if (iKind == (int)ePromotionData.eplayedscore_week)
        {
            if (DataContorl.GetPlayweekdata <= GameInfo.GameMgr.ServerTime.AddMinutes(1.0).ToOADate())
            {
                StartCoroutine(RequestWebData(iKind, mPlayerID));
            }
            else
            {
                SetPromotionPlayedWeek();
            }
        }
        else if (iKind == (int)ePromotionData.ePerformance)
        {
            // The performance request has no stored stamp, so it is sent on every call. It is
            // normally reached through the kind-1 reply chain rather than through a tab.
            StartCoroutine(RequestWebData(iKind, mPlayerID));
        }
    }

    /// <summary>
    /// The order matters: the numeric values 0..4 are sent as the Kind query value and matched by
    /// RequestWebData's branches.
    /// </summary>
    public enum ePromotionData
    {
        eplayedscore_hour, eplayedscore_day, erefferday, eplayedscore_week, ePerformance
    }
    /// <summary>
    /// 设置当前面板按钮样式
    /// </summary>
    private void SetBtn(object iObject)
    {
        // Every tab is first reset to its "B" sprite and small size, and every page to the parking
        // position. The switch then promotes only the chosen tab, so exactly one page sits at
        // Vector2.one.
        byte a = (byte)iObject;
        mPromotionBtn.normalSprite = "PromotionBtnB";
        mDirectlyBtn.normalSprite = "DirectlyBtnB";
        mPerformanceBtn.normalSprite = "PerformanceBtnB";
        mAwardBtn.normalSprite = "AwardBtnB";
        mTakeBtn.normalSprite = "TakeBtnB";
        mGetMoneyBtn.normalSprite = "GetMoneyBtnB";
        mPrmotionSprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mPrmotionSprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mDirectlySprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mDirectlySprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mPerformanceSprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mPerformanceSprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mAwardSprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mAwardSprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mTakeSprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mTakeSprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mGetMoneySprite.GetComponent<UIWidget>().width = SmallSize.SizeX;
        mGetMoneySprite.GetComponent<UIWidget>().height = SmallSize.SizeY;
        mPromotionList.transform.localPosition = new Vector2(UIPos.SizeX, UIPos.SizeY);
        mDirectlyList.transform.localPosition = new Vector2(UIPos.SizeX, UIPos.SizeY);
        mPerformanceList.transform.localPosition = new Vector2(UIPos.SizeX, UIPos.SizeY);
        mAwardList.transform.localPosition = new Vector2(UIPos.SizeX, UIPos.SizeY);
        mTakeList.transform.localPosition = new Vector2(UIPos.SizeX, UIPos.SizeY);
        mGetMoneyList.transform.localPosition = new Vector2(UIPos.SizeX, UIPos.SizeY);
        switch (a)
        {
            case 0:
                mPromotionBtn.normalSprite = "PromotionBtnA";
                mPrmotionSprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mPrmotionSprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mPromotionList.transform.localPosition = Vector2.one;
                GetData((int)ePromotionData.eplayedscore_hour);
                break;
            case 1:
                mDirectlyBtn.normalSprite = "DirectlyBtnA";
                mDirectlySprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mDirectlySprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mDirectlyList.transform.localPosition = Vector2.one;
                GetData((int)ePromotionData.erefferday);
                break;
            case 2:
                mPerformanceBtn.normalSprite = "PerformanceBtnA";
                mPerformanceSprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mPerformanceSprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mPerformanceList.transform.localPosition = Vector2.one;
                GetData((int)ePromotionData.eplayedscore_day);
                break;
            case 3:
                mAwardBtn.normalSprite = "AwardBtnA";
                mAwardSprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mAwardSprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mAwardList.transform.localPosition = Vector2.one;
                GetData((int)ePromotionData.eplayedscore_week);
                break;
            case 4:
                mTakeBtn.normalSprite = "TakeBtnA";
                mTakeSprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mTakeSprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                // The Take and GetMoney tabs only switch pages and load no web data.
                mTakeList.transform.localPosition = Vector2.one;
                break;
            case 5:
                mGetMoneyBtn.normalSprite = "GetMoneyBtnA";
                mGetMoneySprite.GetComponent<UIWidget>().width = BigSize.SizeX;
                mGetMoneySprite.GetComponent<UIWidget>().height = BigSize.SizeY;
                mGetMoneyList.transform.localPosition = Vector2.one;
                break;
            default:
                break;
        }
    }
    void Button_Share(object vObject)
    {
        if (QrCode == null)
        {
            return;
        }
        // The PNG is encoded from whatever QR texture SetQrCode last built.
        byte[] imagedata = QrCode.EncodeToPNG();
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the file goes under a fixed DCIM folder on shared storage, which is
            // created on first use.
            string dateFolder = "storage/emulated/0/DCIM/GameQrcode/";
            if (!Directory.Exists(dateFolder))
            {
                Directory.CreateDirectory(dateFolder);
            }
            File.WriteAllBytes(@dateFolder + "/QRCODE.png", imagedata);
            GameInfo.BubbleMsgMgr.AddMsg("Qrcode复制至手机相册完成", "[FFFF00]", 1.0f);
        }
        else if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            File.WriteAllBytes(@Application.persistentDataPath + "/QRCODE.png", imagedata);
            GameInfo.BubbleMsgMgr.AddMsg("Qrcode复制至手机相册完成", "[FFFF00]", 1.0f);
        }
    }
    void Button_Copy(object vObject)
    {
        GameInfo.DebugMsg(mPromotionLinkLabel.text);
        // The clipboard is written, and the message shown, only when it does not already hold the
        // link. Button_CopyID below shows its message either way.
        if (UniClipboard.GetText() != mPromotionLinkLabel.text)
        {
            UniClipboard.SetText(mPromotionLinkLabel.text);
            GameInfo.BubbleMsgMgr.AddMsg("复制完成", "[FFFF00]", 1.0f);
        }
    }
    void Button_CopyID(object vObject)
    {
        GameInfo.DebugMsg(mCopyPromption.text);
        GameInfo.BubbleMsgMgr.AddMsg("复制完成", "[FFFF00]", 1.0f);
        if (UniClipboard.GetText() != mCopyPromption.text)
        {
            UniClipboard.SetText(mCopyPromption.text);
        }

    }
    void Button_Search(object vObject)
    {
        string textdata = mDirectListSearchLabel.text;
        // An empty search box re-runs the normal referral fetch/redraw, and then still searches
        // the current data (an empty term is matched as an ID).
        if (textdata == "")
        {
            GetData((int)ePromotionData.erefferday);
        }
        playedscore_Referrerday mtempdata = null;
        if (mRefferData.Data == null)
        {
            return;
        }
        // Takes the first entry whose PlayerID equals the parsed search text. The allocation above
        // is replaced by that reference, so the overload shows the stored entry itself.
        foreach (var data in mRefferData.Data)
        {
            if (data.PlayerID == textdata.ToInt())
            {
                mtempdata = new playedscore_Referrerday();
                mtempdata = data;
                break;
            }
        }
        // No match leaves the table as it was.
        if (mtempdata != null)
        {
            SetRefferDayData(mtempdata);
        }
    }
    /// <summary>
    /// JSON reply shape for kind 0. Result carries the status that every Set* method checks against
    /// 0, and only Data[0] is read.
    /// </summary>
    public class PlayerhourData
    {
        public rResult Result;
        public playedscore_hour[] Data;
    }
    public struct playedscore_hour
    {
        public int ID;//使用者ID
        public int PlayerID;//遊戲人
        public int TeamPlayerCount;
        public int SubPlayerCount;
        public ushort AddPlayerCount;
        public ushort PlayingCount;
    }
    /// <summary>
    /// One referral row. Column 6 of the table is always written blank.
    /// </summary>
    public class playedscore_Referrerday
    {
        public int PlayerID;
        public string Nickname;
        public int TeamScore_Week;
        public int PersonScore_Week;
        public int TeamPlayerCount;
        public int SubPlayerCount;
        public int PrizeMoney;
    }
    public class RefferDayData
    {
        public rResult Result;
        public playedscore_Referrerday[] Data;
    }
    public class playedscore_Playerday
    {
        public string RecTime;//录入时间
        public int AllScroe;//总流水
        public int TeamScore_Day;
        public int PersonScore_Day;
        public int PrizeMoney;//佣金统计
    }
    public class PlayeddayResult
    {
        public rResult Result;
        public playedscore_Playerday[] Data;
    }
    public class playedscore_Playerday_Week
    {
        public string RecTime;//录入时间
        public int AllScroe;//总流水
        public int TeamScore_Week;
        public int PersonScore_Week;
        public int PrizeMoney;//佣金统计
    }
    public class PlayeddayResult_Week
    {
        public rResult Result;
        public playedscore_Playerday_Week[] Data;
    }
    public class playedscore_week
    {
        public string RecTime;//录入时间
        public int TeamScore_Week;
        public int PersonScore_Week;
        public int PrizeMoney;//佣金统计
    }
    public class playedscore_weekReslt
    {
        public rResult Result;
        public playedscore_week[] Data;
    }
    /// <summary>
    /// Holds one fetch stamp per cached kind, as OLE Automation dates, starting at 0 so GetData's
    /// first check always requests.
    /// </summary>
    public class GetDataControl
    {
        public double GetRefferDayDataTime;
        public double GetPlaydaydata;
        public double GetPlayweekdata;
        public double GetPromotionData;
        public GetDataControl()
        {
            GetRefferDayDataTime = 0;
            GetPlaydaydata = 0;
            GetPlayweekdata = 0;
            GetPromotionData = 0;
        }
    }
    IEnumerator GetPromotionCode()
    {
        // A stored short link is reused if it is non-empty and its saved creation time is no older
        // than 30 days of server time. Otherwise a new one is requested.
        ShortUrlData aData = new ShortUrlData();
        aData = CheckPromotionShortURL(aData);
        if (aData.IsHaveUrl)
        {
            SetQrCode(aData.UrlString);
            yield break;
        }
        string vUrlString;
        string vurl = "https://img.chkaja.com/weibo_url.php?url={0}";

        string eShareUrl = string.Empty;
        // The promotion page on the game's web host for this player is the link that gets
        // shortened.
        eShareUrl = string.Format("http://{0}/CAdmin/View/V_PromotionCode.aspx?PlayerID={1}", GameInfo.RoleMgr.WebIP, GameInfo.RoleMgr.PlayerID);

        // The page URL is placed into the shortening service's url parameter as-is, and the reply
        // body is taken as the short link.
        vUrlString = string.Format(vurl, eShareUrl);

        UnityWebRequest www = UnityWebRequest.Get(vUrlString);
        yield return www.SendWebRequest();
        // On a network or HTTP error only a log line is written. No QR is built and nothing is
        // saved, so the next Start tries again.
        if (www.isNetworkError || www.isHttpError)
        {
            Debug.Log(www.error);
        }
        else
        {
            // 获取短网址字符串
            aData.UrlString = www.downloadHandler.text;
            SetQrCode(aData.UrlString);
            // Saving after SetQrCode stamps the link with the current server time for the 30-day
            // reuse check.
            SavePromotionShortURL(aData);
        }
    }

    /// <summary>
    /// 针对推广短网址专属读写
    /// </summary>
    ShortUrlData CheckPromotionShortURL(ShortUrlData iData)
    {
        ShortUrlData vResult;
        string _path, _file;
        // The path is per language folder and per player ID, and SavePromotionShortURL must build
        // the identical path.
        _path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        _file = GameInfo.RoleMgr.PlayerID + "_PromotionUrl.txt";
        byte[] vBytes = Tools.Load(_path, _file, 0, false);
        // No saved file: the result reports no usable link.
        if (vBytes == null)
        {
            iData.IsHaveUrl = false;
            return iData;
        }
        vResult = Tools.DeserializeObject<ShortUrlData>(Encoding.UTF8.GetString(vBytes));

        if (vResult.UrlString != "")
        {
            // Compares OLE Automation dates. Example: a link saved 10 days ago has a larger date
            // than now minus 30 days, so it is reused. One saved 31 days ago is not, and IsHaveUrl
            // keeps the caller's value.
            if (vResult.CreateTime >= GameInfo.GameMgr.ServerTime.AddDays(-30).ToOADate())
            {
                iData.IsHaveUrl = true;
            }
        }
        // The stored link is copied back even when stale. Only IsHaveUrl decides whether
        // GetPromotionCode uses it.
        iData.UrlString = vResult.UrlString;
        return iData;
    }
    /// <summary>
    /// 推广短网址专属储存
    /// </summary>
    void SavePromotionShortURL(ShortUrlData iData)
    {
        string _path, _file;
        string vSaveData = string.Empty;
        _path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        _file = GameInfo.RoleMgr.PlayerID + "_PromotionUrl.txt";

        // A new record is written with just the link and the current server time, overwriting the
        // per-player file that CheckPromotionShortURL reads.
        vSaveData = Tools.SerializeObject(new ShortUrlData()
        {
            UrlString = iData.UrlString,
            CreateTime = GameInfo.GameMgr.ServerTime.ToOADate()
        });
        Tools.Save(_path, _file, Encoding.UTF8.GetBytes(vSaveData), 0);
    }
}
