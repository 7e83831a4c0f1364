/*
 * Runs a purchase in steps. A BuyMyCard variant builds a hashed query and fetches an authorization
 * code from the billing server. StartPay hands that code to the Android activity. PayCompleted
 * then receives the JSON result, and on success AddPoint sends the stored code to the addpoint
 * endpoint. Each BuyMyCard variant is a coroutine that yields on a WWW request and stops after
 * logging if the request reports an error.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Security.Cryptography;

public class GetAuthCodeResult
{
	/// <summary>  
	/// 續號狀態碼，1為成功，其餘代表失敗  
	/// </summary> 
	public string ReturnCode { get; set; }
	
	/// <summary>  
	/// 續號資訊描述  
	/// </summary> 
	public string ReturnMsg { get; set; }
	
	/// <summary>  
	/// 授權碼，若TradeType為2、3時會回傳使用者餘額  
	/// </summary> 
	public string AuthCode { get; set; }
	
	/// <summary>  
	/// 信用卡動態交易編號(若TradeType為2、3時會回傳)  
	/// </summary> 
	public string TradeSeq { get; set; }
}

public class SDKResult
{
    /// <summary>  
    /// 交易狀態碼  
    /// </summary>  
    public string ReturnCode { get; set; }
	
    /// <summary>  
    /// 交易資訊描述  
    /// </summary>  
    public string ReturnMsg { get; set; }  
	
    /// <summary>  
    /// 付款結果  
    /// </summary>  
	public string PayResult { get; set; }
	
    /// <summary>  
    /// 交易序號  
    /// </summary>  
	public string FacTradeSeq { get; set; }
	
    /// <summary>  
    /// 付款方式  
    /// </summary>  
	public string PaymentType { get; set; }

    /// <summary>  
    /// 金額  
    /// </summary>  
    public string Amount { get; set; }
	
    /// <summary>  
    /// 幣別  
    /// </summary>  
	public string Currency { get; set; }
	
    /// <summary>  
    /// 儲值卡交易  
    /// </summary>  
	public string MyCardTradeNo { get; set; }
	
    /// <summary>  
    /// 儲值卡交易種類  
    /// </summary>  
	public string MyCardType { get; set; }
	
    /// <summary>  
    /// 促銷代碼  
    /// </summary>  
	public string PromoCode { get; set; }

    /// <summary>  
    /// SDK回應編號  
    /// </summary>  
    public string SerialId { get; set; }
}
public class TMyCardSDK: MonoBehaviour
{
    /// <summary>
    /// Set by StartPay and read later by AddPoint. A second StartPay before the first payment
    /// completes replaces the code that AddPoint will send.
    /// </summary>
    string mAuthCode = "";


    // Use this for initialization
    void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		}

    public IEnumerator BuyMyCard_IND(int vCount,string vGameType)
    {
        string iMyType = "A";
        string iServerId = GameInfo.DBID.ToString();
        string iCustomerId =(string)GameInfo.RoleMgr.Base.Account;

        string iAmount = vCount.ToString();
        string iGameType = vGameType;
        // ExtraInfo has the form A_<GameType>_yyyyMMdd_<8 random letters>. The random part makes
        // two requests on the same day very likely to differ.
        string iExtraInfo = string.Format("{0}_{1}_{2}_{3}", iMyType, iGameType, DateTime.Now.ToString("yyyyMMdd"),GenerateRandomString(8));
        string iFlowNo = GameInfo.GSID.ToString();
        string iKey = "YOUR_IND_BILLING_KEY"; //驗證金鑰    

        GameInfo.DebugMsg(string.Format("GameType:{0} - Amount:{1}" , vGameType, iAmount));

        // The hash is the lower-cased ToMD5 of these fields joined with no separators in this
        // order, with the key last. FlowNo goes into the query but not into the hash.
        string iHash = (iMyType + iServerId + iCustomerId + iAmount + iGameType + iExtraInfo + iKey).ToMD5().ToLower();

        string iLowUrl = string.Format("?MyType={0}&ServerId={1}&CustomerId={2}&Amount={3}&GameType={4}&ExtraInfo={5}&FlowNo={6}&hash={7}",
       iMyType, iServerId, iCustomerId, iAmount, iGameType, iExtraInfo, iFlowNo, iHash);
        Debug.LogWarning("http://store-billing.example/mycard/getauthcode.aspx" + iLowUrl);
        WWW www = new WWW("http://store-billing.example/mycard/getauthcode.aspx" + iLowUrl);
        // Yielding the WWW object suspends the coroutine until the request finishes.
        yield return www;

        if (www.error != null)
        {
            Debug.LogError(www.error);
            GameInfo.DebugMsg("aWWW: " + www);
            yield break;
        }

   
        Debug.LogWarning(www.text);
        GameInfo.DebugMsg("aWWW.text: " + www.text);

        // The response body is used as the authorization code without any parsing, and payment
        // starts in the live environment (false).
        StartPay(false, www.text);
    }

    public IEnumerator BuyMyCard_TW(int vCount)
    {
        string iProductName = "86";
        string iMyType = "A";
        // Same pattern as ExtraInfo in BuyMyCard_IND with product 86, giving A_86_yyyyMMdd_<8
        // letters>.
        string iFacTradeSeq = string.Format("{0}_{1}_{2}_{3}", iMyType, iProductName, DateTime.Now.ToString("yyyyMMdd"), GenerateRandomString(8));
        string iTradeType = "1";
        string iServerId = GameInfo.DBID.ToString();
        string iCustomerId = (string)GameInfo.RoleMgr.Base.Account;
        // For vCount 150 this gives ProductName 150Points and Amount 150, in TWD.
        string iProductName1 = string.Format("{0}Points", vCount);
        string iAmount = vCount.ToString();
        string iCurrency = "TWD";
        string iFlowId = GameInfo.GSID.ToString();

        // 驗證金鑰    
        string iKey = "YOUR_BILLING_KEY";

        // Ten fields are joined in this order, with the key last. The query's GameType carries
        // iProductName, which also appears in the hash just before FlowId.
        string iHash = (iFacTradeSeq + iTradeType + iServerId + iCustomerId + iProductName1 + iAmount + iCurrency + iProductName + iFlowId + iKey).ToMD5().ToLower();
        string iLowUrl = string.Format("?FacTradeSeq={0}&TradeType={1}&ServerId={2}&CustomerId={3}&ProductName={4}&Amount={5}&Currency={6}&GameType={7}&FlowId={8}&hash={9}",
        iFacTradeSeq, iTradeType, iServerId, iCustomerId, iProductName1, iAmount, iCurrency, iProductName, iFlowId, iHash);
        Debug.LogWarning(@"http://store-billing.example/mycard/getauthcode.aspx" + iLowUrl);
        WWW www = new WWW(@"http://store-billing.example/mycard/getauthcode.aspx" + iLowUrl);
        yield return www;

        if (www.error != null)
        {
            Debug.LogError(www.error);
            GameInfo.DebugMsg("aWWW: " + www);
            yield break;
        }


        Debug.LogWarning(www.text);
        GameInfo.DebugMsg("aWWW.text: "+www.text);

        StartPay(false, www.text);
    }

    public IEnumerator BuyMyCard(int vCount)
    {
        string iProductName = "49";
      
        // This sequence has no type prefix and is timed to the second: 49_, then the fourteen
        // digits of yyyyMMddHHmmss, then four random letters, 21 characters in all.
        string iFacTradeSeq = string.Format("{0}_{1}{2}", iProductName, DateTime.Now.ToString("yyyyMMddHHmmss"), GenerateRandomString(4));
        string iTradeType = "1";
        string iServerId = GameInfo.DBID.ToString();
        string iCustomerId = (string)GameInfo.RoleMgr.Base.Account;
        string iProductName1 = string.Format("{0}Points",vCount);
        string iAmount = vCount.ToString();
        string iCurrency = "TWD";
        string iFlowId = GameInfo.GSID.ToString();

        // 驗證金鑰    
        string iKey = "YOUR_BILLING_KEY";

        string iHash = (iFacTradeSeq + iTradeType + iServerId + iCustomerId + iProductName1 + iAmount + iCurrency + iProductName + iFlowId + iKey).ToMD5().ToLower();
        string iLowUrl = string.Format("?FacTradeSeq={0}&TradeType={1}&ServerId={2}&CustomerId={3}&ProductName={4}&Amount={5}&Currency={6}&GameType={7}&FlowId={8}&hash={9}",
        iFacTradeSeq, iTradeType, iServerId, iCustomerId, iProductName1, iAmount, iCurrency, iProductName, iFlowId, iHash);
        Debug.LogWarning(@"http://store-billing.example/mycard/getauthcode.aspx" + iLowUrl);
        WWW www = new WWW(@"http://store-billing.example/mycard/getauthcode.aspx" + iLowUrl);
        yield return www;

        // Unlike the other two variants, an error here is logged only to the console, not to
        // GameInfo.DebugMsg.
        if (www.error != null)
        {
            Debug.LogError(www.error);
            yield break;
        }
        Debug.LogWarning(www.text);

        StartPay(false, www.text);
    }

    /// <summary>
    /// Builds length letters. For each one a coin flip picks either an upper-case letter from codes
    /// 65 to 90 or a lower-case one from codes 97 to 121. Seeding from a new Guid's hash makes
    /// instances created in quick succession unlikely to share a seed.
    /// </summary>
    string GenerateRandomString(int length)
    {
        string returnValue = string.Empty;
        System.Random r = new System.Random(Guid.NewGuid().GetHashCode());
        for (int i = 0; i < length; i++)
        {
            switch (r.Next(0, 2))
            {
                case 0:
                    returnValue += ((char)r.Next(65, 91)).ToString();
                    break;
                case 1:
                    returnValue += ((char)r.Next(97, 122)).ToString();
                    break;
            }
        }

        return returnValue;
    }
    /// <summary>
    /// 開始付款
    /// </summary>
    /// <param name="iSandBoxMode">是否為測試模式，傳入true連線測試環境，傳入false連線正式環境</param>
    /// <param name="iAuthCode">續號取得的授權碼</param>
    public void StartPay(bool iSandBoxMode,string iAuthCode)
    {
        string iGameObject = "MyCardSDK";

        // Turns off the loading indicator on the purchase UI first, but only if GetUI currently
        // returns that UI.
        TUI_MyCard _p = (TUI_MyCard)GameInfo.UIMgr.GetUI(eUI.MyCard);
        if (_p != null)
        {
            _p.SetLoadingOff();
        }

        mAuthCode = iAuthCode;
        // Calls OpenMyCard on the current Android activity with the sandbox flag, the code and the
        // name of the game object to report back to. The using block disposes the Java class
        // handle.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            //回調游戲對象的方法名
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("OpenMyCard", iSandBoxMode, iAuthCode, iGameObject);
        }
    }

    /// <summary>
    /// 儲值結果回調方法
    /// </summary>
    /// <param name="result">儲值結果Json字串</param>
    void PayCompleted(string result)
    {       
        Debug.Log(result);
        SDKResult R = Newtonsoft.Json.JsonConvert.DeserializeObject<SDKResult>(result);

        // Only a ReturnCode of 1 together with a PayResult of 3 leads to AddPoint. Any other pair
        // shows ReturnMsg followed by localized string 60262 in a message box.
        if (R.ReturnCode == "1" && R.PayResult == "3")
        {
            StartCoroutine(AddPoint());
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", R.ReturnMsg + Const_Common.GetDataString(60262), null));
        }    
    }

    IEnumerator AddPoint()
    {
        //開始實際扣點
        string iLowUrl = string.Format("?authcode={0}", mAuthCode);
        // Sends the code stored by the latest StartPay. On error it only logs, so the user sees no
        // message.
        WWW www = new WWW(@"http://store-billing.example/mycard/addpoint.aspx" + iLowUrl);
        yield return www;

        if (www.error != null)
        {
            Debug.LogError(www.error);
            yield break;
        }

        // Shows the server's response text as it is, then resets the purchase list if GetUI
        // returns the MyCard UI.
        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", www.text, null));

        TUI_MyCard _p = (TUI_MyCard)GameInfo.UIMgr.GetUI(eUI.MyCard);
        if (_p == null)
            yield break;

        _p.MyCardList.Reset();
       
    }
}
