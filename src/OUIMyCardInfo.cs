/*
 * Displays one purchasable card in the card-shop list. The card shows an icon loaded from a
 * material bundle, an item-count title, an NT$ price, a memo, and a blinking bonus label tied to a
 * first-stored offer window. The owning list assigns the public properties. Most setters only
 * store a field, but RequireCount picks the offer record and Kind refreshes the icon and all texts
 * from the fields already stored, so Kind has to be set last. Update re-checks the bonus label
 * every frame against server time and the role's first-stored marks. Icons load in a coroutine on
 * GameInfo.CoroutineMgr, with SetIcon as the callback.
 */
using UnityEngine;
public class OUIMyCardInfo : OUIBaseInfo
{
    private string mRequireStr = ""; 
    private string mHintStr = "";
    private OUILoading mLoading;

    private UITexture mIcon;

    private UISprite mTitleIcon;
    private UISprite mMoneyIcon;

    private UILabel mTitle;
    private UILabel mBValue;
    private UILabel mLabel_Bonus;
    private UILabel mLabel_Memo;

    /// <summary>
    /// Card category from the market record. In SetRequireCount, values 5, 6 and 7 select a
    /// first-stored offer table.
    /// </summary>
    private int mKind;        
    private int mGoodsID;
    private int mItemID;
    private int mItemCount;
    private int mRequireID;
    private int mRequireCount;

    private byte mStatus;

    private int mEffectNum;
    private int mIAPObj;
    /// <summary>
    /// Offer record chosen in SetRequireCount. Its StartTime, EndTime, MarkID and Detail drive the
    /// bonus label.
    /// </summary>
    private rFirstStored mFirstStoredData;

    public new TUI_MyCard UI
    {
        get { return (GetUI()); }
    }

    public int Kind
    {
        set { SetKind(value); }
        get { return (mKind); }
    }

    public int GoodsID
    {
        set { SetGoodsID(value); }
        get { return (mGoodsID); }
    }

    public int ItemID
    {
        set { SetItemID(value); }
        get { return (mItemID); }
    }

    public int ItemCount
    {
        set { SetItemCount(value); }
        get { return (mItemCount); }
    }

    public int RequireID
    {
        set { SetRequireID(value); }
        get { return (mRequireID); }
    }

    public int RequireCount
    {
        set { SetRequireCount(value); }
        get { return (mRequireCount); }
    }

    public byte Status
    {
        set { SetStatus(value); }
        get { return (mStatus); }
    }

    public int EffectNum
    {
        set { SetEffectNum(value); }
        get { return (mEffectNum); }
    }
    
    public int IAPObj
    {
        set { mIAPObj = value; }
        get { return (mIAPObj); }
    }
    
    public string RequireStr
    {
        set { SetRequireStr(value); }
        get { return (mRequireStr); }
    }

    public string HintStr
    {
        set { mHintStr = value; }
        get { return (mHintStr); }
    }

    public string Label_Bonus_Txt
    {
        set
        {
            // MakePixelPerfect resizes the widget to the new text. An empty string blanks the
            // bonus.
            mLabel_Bonus.text = value;
            mLabel_Bonus.MakePixelPerfect();
        }
        get
        {
            return (mLabel_Bonus.text);
        }
    }

    //----------------------------------------------------------------------------------------------------

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.MyCard);

        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();

        mTitleIcon = transform.Find("Title/Icon").gameObject.GetComponent<UISprite>();
        mTitle = transform.Find("Title/Title_txt").GetComponent<UILabel>();

        mMoneyIcon = transform.Find("Money/Icon").gameObject.GetComponent<UISprite>();
        mBValue = transform.Find("Money/Money_txt").GetComponent<UILabel>();

        mLabel_Bonus = transform.Find("Icon/Label_Bonus").GetComponent<UILabel>();
        // Starts an endless ping-pong fade of the bonus label toward alpha 0 over 0.75 seconds,
        // eased in and out, so the bonus text blinks.
        TweenAlpha tTween = TweenAlpha.Begin(mLabel_Bonus.gameObject, 0.75f, 0f);
        tTween.style = UITweener.Style.PingPong;
        tTween.animationCurve = AnimationCurve.EaseInOut(0, 0, 1.5f, 1);

        mLabel_Memo = transform.Find("Icon/Label_Memo").GetComponent<UILabel>();

        // Routes clicks anywhere on the card to Button_Purchase through the MyCard UI.
        mUI.OnUIClick(gameObject, Button_Purchase, null);
    }

    public void Update()
    {
        UpdateBonus();
    }

    public void UpdateBonus()
    {
        // ToOADate turns server time into OLE Automation days, the same scale as StartTime and
        // EndTime. The bonus only shows while StartTime <= time <= EndTime.
        if (GameInfo.GameMgr.ServerTime.ToOADate() < mFirstStoredData.StartTime)
        {
            Label_Bonus_Txt = "";
            return;
        }
        if (GameInfo.GameMgr.ServerTime.ToOADate() > mFirstStoredData.EndTime)
        {
            Label_Bonus_Txt = "";
            return;
        }
        CheckBonus(mFirstStoredData.MarkID);
    }
    
    private bool CheckBonus(int iIndex)
    {
        // Cleared first so each path that returns false leaves no old bonus text behind.
        Label_Bonus_Txt = "";

        if (GameInfo.RoleMgr.Base.FirstStoredMark == null)
        {
            return false;
        }

        // The bonus shows when the role's mark for this offer index reads 0, or whenever the index
        // is -1. The mark array is only read after the null test above passes.
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, iIndex) == 0 || iIndex == -1)
        {
            Label_Bonus_Txt = Const_Common.GetDataGameString(mFirstStoredData.Detail);
            return true;
        }

        return false;
    }

    private void OnEnable()
    {
        // LoadIcon starts nothing while the object is inactive, so the icon is loaded again each
        // time the card becomes active.
        rMarket tData = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        LoadIcon(tData.Icon, tData.Mat, new EVT_SetTex1(SetIcon));
    }

    private TUI_MyCard GetUI()
    {
        return ((TUI_MyCard)mUI);
    }

    private void SetKind(int vKind)
    {
        mKind = vKind;
        
        // Reads GoodsID, ItemCount, RequireStr and HintStr as they are stored now, which is why
        // the list assigns Kind after them.
        rMarket tData = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        LoadIcon(tData.Icon, tData.Mat, new EVT_SetTex1(SetIcon));
       
        mTitle.text = string.Format("{0}", mItemCount);
        mBValue.text = string.Format("{0}", mRequireStr);

        mLabel_Memo.text = string.Format("{0}", HintStr);
    }

    private void SetGoodsID(int vGoodsID) { mGoodsID = vGoodsID; }

    private void SetItemID(int vItemID) { mItemID = vItemID; }

    private void SetItemCount(int vItemCount) { mItemCount = vItemCount; }

    private void SetRequireID(int vRequireID) { mRequireID = vRequireID; }

    private void SetRequireCount(int vRequireCount)
    {
        mRequireCount = vRequireCount;
        // Switches on mKind as it stands when this runs, not on a Kind assigned later. Kinds 5, 6
        // and 7 query offer tables 2, 3 and 1, keyed by the price. Any other kind leaves
        // mFirstStoredData unchanged.
        switch (mKind)
        {
            //首充
            case 5:
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(2, mRequireCount);
                break;
            case 6:
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(3, mRequireCount);
                break;
            case 7:
                 mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(1, mRequireCount);
                 break; 
        }
        
    }

    private void SetStatus(byte vStatus) { mStatus = vStatus; }

    private void SetEffectNum(int vEffectNum) { mEffectNum = vEffectNum; }

    private void SetRequireStr(string vRequireStr)
    {
        // Builds the price text from mRequireCount, so RequireCount must be assigned first. For
        // example, a count of 150 gives "NT$150".
        mRequireStr = "NT$"  + mRequireCount.ToString();
    }

    //--------------------------------------------------------------------////--------------------------------------------------------------------
    private void SetIcon(Texture vTex)
    {
        if (mIcon != null)
        {
            mIcon.mainTexture = vTex;
        }

        // The loading indicator is switched off even when there is no texture widget, so it stops
        // once the load reports back.
        mLoading.IsLoading = false;
    }

    private void LoadIcon(string vName, string vMat, EVT_SetTex1 vCallback)
    {
        // Blanks the old icon first, so a recycled card does not show the previous goods' picture
        // while loading or when the record has no image.
        mIcon.mainTexture = null;

        // A missing material or icon name leaves the icon empty and the loading indicator
        // untouched.
        if (vMat == null || vMat == "")
        {
            return;
        }
        if (vName== null || vName == "")
        {
            return;
        }

        mLoading.IsLoading = true;

        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // No load starts while the card is inactive; OnEnable repeats it once the card is shown.
        if (gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(tPath, vMat, vName, vCallback));
        }
    }

    //--------------------------------------------------------------------
    private void Button_Purchase(object vObject)
    {
    }

    private void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
    }

    /// <summary>
    /// Loads an effect prefab from the effects bundle, attaches it to this card, sets its particle
    /// emission from EffectNum and destroys it after vTime seconds.
    /// </summary>
    private System.Collections.IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject tObj = new TResObject();

        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tPath, vName, tObj));

        GameObject tGO = tObj.Obj as GameObject;

        if (tGO != null)
        {
            // Assigning transform.parent keeps the world placement. The prefab's own local
            // position, rotation and scale are therefore saved here and restored after
            // reparenting.
            Vector3 tPos = tGO.transform.localPosition;
            Vector3 tAng = tGO.transform.localEulerAngles;
            Vector3 tScale = tGO.transform.localScale;

            tGO.transform.parent = transform;
            tGO.transform.localPosition = tPos;
            tGO.transform.localEulerAngles = tAng;
            tGO.transform.localScale = tScale;

            ParticleSystem tPS = tGO.transform.GetComponent<ParticleSystem>();

            if (tPS != null)
            {
                // EffectNum becomes particles per second. The list gives the card at index 0 a
                // rate of 3 and index 1 a rate of 6.
                tPS.emissionRate = mEffectNum;
            }

            // Sorting order 1 draws the effect above default-order renderers in the same sorting
            // layer.
            tGO.GetComponent<Renderer>().sortingOrder = 1;

            Destroy(tGO, vTime);
        }

        // Releases the loader holder whether or not a GameObject came back.
        tObj.Dispose();
    }
}
