/*
 * Lists the player's recent exchange products horizontally in the Shop UI, three cards at a time.
 * Setting Ver starts RequestExchange, which posts the player ID, version and hash to the web
 * server. On success, the coroutine rebuilds the list from the returned products. Add and
 * OnUpdateItem both resolve each product to an ObjID and SerialID, first from the UI's
 * ExchangeList by Gift_ID and otherwise from the exchange table. IsLoading blocks overlapping
 * requests.
 */
using UnityEngine;
using System.Collections;

public class OUIRecentlyList : OUIBaseList
{
    private int mSelectIndex = -1;
    private bool mIsLoading;
    private OUIRecentlyInfo mSelected;

    private int mVer;

    public TUI_Shop UI
    {
        get { return GetUI(); }
    }

    public bool IsLoading { get { return mIsLoading; } }

    public int Ver { get { return mVer; } set { SetVer(value); } }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

        //設定容器框
        Bounds = new Vector4(0, 0, 750, 380);
        //設定排列方式
        Direction = eDirection.Horizontal;

        ItemCount = 3;
        ItemHeight = 360;
        ItemWidth = 250;
        FixX = -250;
        FixY = 130;
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        //修正顯示項目Prefab
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rProductData Data = GetInfo<rProductData>(realIndex);
        OUIRecentlyInfo Info = go.GetComponent<OUIRecentlyInfo>();
        if (Info != null)
        {
            Info.Index = realIndex;
            Info.PrizeKey = Data.BarCode;
            Info.Password = Data.Password;
            Info.IsPost = Data.IsPost;
            Info.RowID = Data.RowID;
            // ObjID is reset to 0 so a recycled card does not keep the previous product's ID, and
            // the 0 check below then falls back to the exchange table.
            Info.ObjID = 0;

            // The first ExchangeList entry whose Gift_ID equals the product's ObjID supplies both
            // the ID and the serial.
            for (int i = 0; i < UI.ExchangeList.Count; i++)
            {
                rSendClientData item = UI.ExchangeList[i];
                if(item.Gift_ID == Data.ObjID)
                {
                    Info.ObjID = item.Gift_ID;
                    Info.SerialID = item.Serial;
                    break;
                }
            }

            if (Info.ObjID == 0)
            {
                rExchange exchange = GameInfo.DataMgr.Data_Exchange.GetDataByItemID(Data.ObjID);
                Info.ObjID = exchange.ItemID;
                Info.SerialID = exchange.Serial;
            }
        }
    }

    #region 刷新項目

    private TUI_Shop GetUI()
    {
        return mUI as TUI_Shop;
    }

    /// <summary>
    /// Setting Ver while a request is running is ignored, and the new version is not stored.
    /// </summary>
    private void SetVer(int vVer)
    {
        if (mIsLoading) return;

        mVer = vVer;
        GameInfo.CoroutineMgr.StartCoroutine(RequestExchange(mVer));
    }

    #endregion

    /// <summary>
    /// As in the rank list, data is always stored, but a card is created only when CheckNeedAddItem
    /// allows it; a new card starts with ObjID 0, so the fallback below applies whenever no
    /// ExchangeList entry matches.
    /// </summary>
    public void Add(rProductData vInfo, bool vIsSort = true)
    {
        if (mInfo == null) mInfo = new System.Collections.Generic.List<object>();
        mInfo.Add(vInfo);

        //確認是否需要加入項目
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        OUIRecentlyInfo Info = GameObject.Instantiate(Item).AddComponent<OUIRecentlyInfo>();
        Info.List = this;
        Info.PrizeKey = vInfo.BarCode;
        Info.Password = vInfo.Password;
        Info.IsPost = vInfo.IsPost;
        Info.RowID = vInfo.RowID;

        for (int i = 0; i < UI.ExchangeList.Count; i++)
        {
            rSendClientData item = UI.ExchangeList[i];
            if (item.Gift_ID == vInfo.ObjID)
            {
                Info.ObjID = item.Gift_ID;
                Info.SerialID = item.Serial;
                break;
            }
        }

        if (Info.ObjID == 0)
        {
            rExchange exchange = GameInfo.DataMgr.Data_Exchange.GetDataByItemID(vInfo.ObjID);
            Info.ObjID = exchange.ItemID;
            Info.SerialID = exchange.Serial;
        }

        //加入項目
        Add(Info, vIsSort);
    }

    #region Request

    private IEnumerator RequestExchange(int vVer)
    {
        mIsLoading = true;
        TResObject ob = new TResObject();
        // The Hash parameter is the MD5 string of the player ID, the version and a constant joined
        // without separators.
        string Hash = string.Format("{0}{1}{2}", GameInfo.RoleMgr.Base.PlayerID, vVer, "YOUR_HASH_SALT");
        string uri = string.Format("http://{0}/DC_Slot/product.aspx?PlayerID={1}&Ver={2}&Hash={3}",
            GameInfo.GameMgr.GetWebServerIP(),
            GameInfo.RoleMgr.Base.PlayerID,
            vVer,
            Hash.ToMD5());
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(uri, ob));
        // On a transport error the current list is left as it is, and only the loading flag is
        // cleared.
        if(!ob.IsErr)
        {
            Clear();
            rExchangePacket p = Tools.DeserializeObject<rExchangePacket>(ob.Text);
            // A non-zero result still clears the list and runs Reset, so the list ends up empty.
            if(p.Result.Result == 0)
            {
                for (int i = 0; i < p.Products.Length; i++)
                {
                    Add(p.Products[i], false);
                }
            }
            Reset();
        }
        ob.Dispose();
        // The flag is cleared only after the products are added, so SetVer stays blocked for the
        // whole rebuild.
        mIsLoading = false;
    }

    #endregion
}
