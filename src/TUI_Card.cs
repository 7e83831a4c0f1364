/*
 * Shows the result screen of a card draw. BuildUI loads the card panel and copies the raffle item
 * ID, draw count, data version and raffle flag from the open shop screen, then looks up the
 * matching market record. StartEffect then plays a fixed intro effect that paints the card back
 * and cover, and a second effect chosen by how many items were drawn, filling in each item's name,
 * count and icon. Only after that does it reveal the draw-again and back buttons. Drawing again
 * goes through a purchase prompt whose confirm sends a buy request and closes this screen; going
 * back clears the shop's raffle flag and closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TUI_Card : TUI_Base
{
    GameObject mPanel_Card;
    GameObject mKeepBtn;
    GameObject mCancelBtn;
    GameObject mTitle;

    bool mIsEffect;

    /// <summary>
    /// Text on the confirm button; it stays empty until StartEffect writes the draw-again cost into
    /// it.
    /// </summary>
    UILabel mKeepLabel;
    
   /// <summary>
   /// 獎勵數據
   /// </summary>
    private rUI_ItemList mItemListData;
    /// <summary>
    /// BuildUI fills this from its argument. The length of ItemData picks the layout: one item,
    /// five items, or any other count.
    /// </summary>
    public rUI_ItemList ItemListData
    {
        get { return mItemListData; }
        set { SetListData(value); }
    }

    /// <summary>
    /// 市場資料
    /// </summary>
    private rMarket mMarketData;
    /// <summary>
    /// SetData fills this from the shop's raffle item ID and draw count. It feeds the card
    /// textures, the cost label and the purchase prompt.
    /// </summary>
    public rMarket MarketData
    {
        get { return mMarketData; }
        set { SetMarketData(value); }
    }

    //背包數據版本控制
    private byte mDataVer;
    /// <summary>
    /// Copied from the shop screen and sent as the first field of the buy request, widened to a
    /// ushort.
    /// </summary>
    public byte DataVer
    {
        get { return mDataVer; }
        set { SetDataVer(value); }
    }

    //抽獎次數
    private byte mRaffleTime;
    /// <summary>
    /// Number of items per draw; it multiplies the per-draw price, so a RequireNum of 100 with a
    /// RaffleTime of 5 shows a cost of 500.
    /// </summary>
    public byte RaffleTime
    {
        get { return mRaffleTime; }
        set { SetRaffleTime(value); }
    }

    //抽獎道具ID
    private int mRaffleItemID;
    public int RaffleItemID
    {
        get { return mRaffleItemID; }
        set { SetRaffleItemID(value); }
    }

    //是否抽獎中
    private bool mIsRaffle;
    public bool IsRaffle
    {
        get { return mIsRaffle; }
        set { SetRaffle(value); }
    }

    public TUI_Card(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Card = null;
        mKeepBtn = null;
        mCancelBtn = null;
        mKeepLabel = null;
        mTitle = null;
    }

    /// <summary>
    /// Drops the cached panel and widget references before the base class closes the screen.
    /// </summary>
    public override void CloseUI()
    {

        mPanel_Card = null;
        mKeepBtn = null;
        mCancelBtn = null;
        mKeepLabel = null;
        mTitle = null;
        base.CloseUI();
    }

    public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object data = vValue;
        // Going through object lets the generic value be cast to rUI_ItemList; any other argument
        // type throws here.
        ItemListData = (rUI_ItemList)data;
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();
        yield return mUIMgr.Mono.StartCoroutine(CreateMask());
        string BundlePath = Const_Common.GetLobbyBundle();

        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(BundlePath, "Panel_Card", vObject));
        mPanel_Card = vObject.Obj as GameObject;
        if (mPanel_Card != null)
        {
            AddToBone(mPanel_Card, "", eBone.Orginal);

            // Both buttons and the title start hidden so nothing can be clicked until StartEffect
            // has finished its animations.
            mKeepBtn = FindChild("Panel_Card/Button_Confirm").gameObject;
            mKeepBtn.SetActive(false);

            mCancelBtn = FindChild("Panel_Card/Button_Cancel").gameObject;
            mCancelBtn.SetActive(false);

            mKeepLabel = FindChild("Panel_Card/Button_Confirm/Label").GetComponent<UILabel>();
            mKeepLabel.text = "";

            mTitle = FindChild("Panel_Card/Title").gameObject;
            mTitle.SetActive(false);
            //註冊
            OnUIClick("Panel_Card/Button_Confirm", Button_Raffle);
            OnUIClick("Panel_Card/Button_Cancel", Button_Back);
        }
        // SetData runs even when the panel failed to load, and MarketData must be set before
        // StartEffect reads it.
        SetData();

        SetEventMask(mPanel_Card);
        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);
        // StartEffect is started but not awaited, so BuildUI ends and disposes its loader while
        // the effects still play.
        mUIMgr.Mono.StartCoroutine(StartEffect());

        vObject.Dispose();
    }


    //每幀更新
    public override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// 顯示裝備資料
    /// </summary>
    private void SetListData(rUI_ItemList vItemListData)
    {
        mItemListData = vItemListData;
    }

    private void SetMarketData(rMarket vMarketData)
    {
        mMarketData = vMarketData;
    }

    private void SetDataVer(byte vDataVer)
    {
        mDataVer = vDataVer;
    }

    private void SetRaffleTime(byte vRaffleTime)
    {
        mRaffleTime = vRaffleTime;
    }

    private void SetRaffleItemID(int vRaffleItemID)
    {
        mRaffleItemID = vRaffleItemID;
    }

    private void SetRaffle(bool vIsRaffle)
    {
        mIsRaffle = vIsRaffle;
    }

    private void SetData()
    {
        TUI_Shop mUIShop = (TUI_Shop)mUIMgr.GetUI(eUI.Shop);
        // If the shop screen is not open, the raffle fields and MarketData keep their previous
        // values.
        if (mUIShop == null)
            return;

        RaffleItemID = mUIShop.RaffleItemID;
        RaffleTime = mUIShop.RaffleTime;
        DataVer = mUIShop.DataVer;
        IsRaffle = mUIShop.IsRaffle;

        // The market record is keyed by the raffle item ID, narrowed to ushort, together with the
        // draw count.
        MarketData = GameInfo.DataMgr.Data_Markrt.GetDataByData((ushort)RaffleItemID, RaffleTime);
    }

    /// <summary>
    /// Runs as the callback of the intro effect, before it is parented. A single item hides child
    /// layer "2" and any other count hides "3". The card back (Bags) and cover (Seals) textures
    /// then load concurrently without being awaited.
    /// </summary>
    private void SetEffectPic(object vObject)
    {
        GameObject obj = vObject as GameObject;
        //根據道具數量來設定特效
        if (ItemListData.ItemData.Length == 1)
        {
            obj.transform.Find("Card_1/Card_1_P/2").gameObject.SetActive(false);
        }
        else
        {
            obj.transform.Find("Card_1/Card_1_P/3").gameObject.SetActive(false);
        }

        //卡牌背景
        UITexture mCard_d = obj.transform.Find("Card_1/Card_d").GetComponent<UITexture>();
        mUIMgr.Mono.StartCoroutine(LoadBagPackage(mCard_d, MarketData.Bags, "Mat_Market"));
        //卡牌封面
        UITexture mCard_u = obj.transform.Find("Card_1/Card_u").GetComponent<UITexture>();
        mUIMgr.Mono.StartCoroutine(LoadBagPackage(mCard_u, MarketData.Seals, "Mat_Market"));
    }

    private void SetItemPic(object vObject)
    {
        GameObject obj = vObject as GameObject;

        UITexture mPack;

        string mName = string.Empty;
        // Fills at most the first 10 items. The node path depends on the count: one item uses
        // Carg_4/C60 with L13; five items use Carg_3/C10 to C50 with L11 to L15, so i=2 gives
        // Carg_3/C30/L13/Label. Other counts use Carg_2/C1 upward with L1 upward, so i=2 gives
        // Carg_2/C3/L3/Label.
        for (int i = 0; i < mItemListData.ItemData.Length; i++ )
        {
            if (i >= 10)
                break;
            rItemData mdata = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemListData.ItemData[i].ID);

            //道具數連render設定
            if (ItemListData.ItemData.Length == 1)
            {
                mName = "Carg_4/C60";
                obj.transform.Find(mName + "/L13/Label").GetComponent<UILabel>().text = Const_Common.GetDataGameString(mdata.Name);
            }
            else if (ItemListData.ItemData.Length == 5)
            {
                mName = "Carg_3/C" + ((i + 1) * 10).ToString();
                obj.transform.Find(mName + "/L1" + (i + 1).ToString() + "/Label").GetComponent<UILabel>().text = Const_Common.GetDataGameString(mdata.Name);
            }
            else
            {
                mName = "Carg_2/C" + (i + 1).ToString();
                obj.transform.Find(mName + "/L" + (i + 1).ToString() + "/Label").GetComponent<UILabel>().text = Const_Common.GetDataGameString(mdata.Name);
            }

            //載入圖片
            mPack = obj.transform.Find(mName).GetComponent<UITexture>();
            //載入道具數量
            obj.transform.Find(mName + "/Num").GetComponent<UILabel>().text = ItemListData.ItemData[i].Num.ToString();
            // Icon loads run in parallel and are not awaited, so icons may appear after the effect
            // is already showing.
            mUIMgr.Mono.StartCoroutine(LoadIcon(mPack, mdata.Icon, mdata.Mat));
        }


    }

    /// <summary>
    /// 依照道具數量來播放下一個特效
    /// </summary>
    /// <returns></returns>
    private string GetNextEffectName()
    {
        string EffectName = string.Empty;
        // Uses the same three count cases as SetItemPic, so the chosen prefab contains the node
        // paths that SetItemPic looks up.
        if (ItemListData.ItemData.Length == 1)
        {
            EffectName = "Effect_Card4";
        }
        else if (ItemListData.ItemData.Length == 5)
        {
            EffectName = "Effect_Card3";
        }
        else
        {
            EffectName = "Effect_Card2";
        }

        return EffectName;
    }

    /// <summary>
    /// 開始播放特效
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator StartEffect()
    {
        //先停格子
        yield return mUIMgr.Mono.StartCoroutine(LoadEffect(2.5f, "Effect_Card1", SetEffectPic));
        //再判斷道具數顯示特效
        string mEffect = GetNextEffectName();
        // The intro effect lasted 2.5 seconds and was destroyed. A time of 0 keeps this second
        // effect on screen and returns right after it is placed.
        yield return mUIMgr.Mono.StartCoroutine(LoadEffect(0, mEffect, SetItemPic));
        //停1.5秒顯示按鈕
        yield return new WaitForSeconds(1.5f);
        // A CardDiamond price is shown in diamonds and any other price in gold coins. The total is
        // RequireNum times RaffleTime, written beside the draw count.
        if (MarketData.RequireObj == (int)eAttribute.CardDiamond)
        {
            mKeepLabel.text = string.Format("再抽{0}個({1}鑽石)", RaffleTime, MarketData.RequireNum * RaffleTime);
        }
        else
        {
            mKeepLabel.text = string.Format("再抽{0}個({1}金幣)", RaffleTime, MarketData.RequireNum * RaffleTime);
        }
        mKeepBtn.SetActive(true);
        mCancelBtn.SetActive(true);
        mTitle.SetActive(true);
    }

    /// <summary>
    /// 載入動畫特效
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator LoadEffect(float vTime, string EffectName, OnUIClickEvent vCallback = null)
    {
        TResObject vObj = new TResObject();
        // Effect prefabs load from the language-specific Lobby effects folder under the persistent
        // data path.
        string mBundlepath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(mBundlepath, EffectName, vObj));
        GameObject mBundle = vObj.Obj as GameObject;
        if (mBundle != null)
        {
            if (vCallback != null)
            {
                // The callback edits the prefab's children before it is reparented under the card
                // panel.
                vCallback(mBundle);
            }

            // Setting transform.parent keeps the world position, so the prefab's own local
            // position, rotation and scale are saved and reapplied afterwards.
            Vector3 vPosition = mBundle.transform.localPosition;
            Vector3 vRotation = mBundle.transform.localEulerAngles;
            Vector3 vScale = mBundle.transform.localScale;
            mBundle.transform.parent = mPanel_Card.transform;
            mBundle.transform.localPosition = vPosition;
            mBundle.transform.localEulerAngles = vRotation;
            mBundle.transform.localScale = vScale;

            //置頂
            foreach (Transform trans in mBundle.transform.GetComponentsInChildren<Transform>())
            {
                // Sorting order 1 on every renderer in the effect draws it above the panel's
                // default order.
                if (trans.GetComponent<Renderer>() != null)
                    trans.GetComponent<Renderer>().sortingOrder = 1;
            }

            // A nonzero time destroys the effect after that many seconds, and the wait below
            // matches it. With zero, the effect stays and there is no delay. If the load failed,
            // there is no wait at all.
            if (vTime != 0)
                UnityEngine.Object.Destroy(mBundle, vTime);

            yield return new WaitForSeconds(vTime);
        }

        vObj.Dispose();
    }
    /// <summary>
    /// 載入貼圖
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator LoadIcon(UITexture vTexture, string vName, string vMat)
    {
        TResObject vObject = new TResObject();
        string mBundlePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // Missing or "None" icon and material names fall back to slot_00000 and Mat_Object, so
        // each slot always gets some texture requested.
        if (vName == null || vName == "" || vName == "None")
            vName = "slot_00000";
        if (vMat == null || vMat == "" || vMat == "None")
            vMat = "Mat_Object";
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadTexture(mBundlePath, vMat, vName, vObject));
        if (vObject.Obj != null)
        {
            // The texture is replaced only when the load produced an object; otherwise the slot
            // keeps whatever it showed.
            vTexture.mainTexture = vObject.Obj as Texture;
        }
        vObject.Dispose();
    }

    /// <summary>
    /// 載入卡牌貼圖
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator LoadBagPackage(UITexture vTexture, string vName, string vMat)
    {
        TResObject vObject = new TResObject();
        string mBundlePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // Unlike LoadIcon, there is no fallback here: an empty or "None" name or material leaves
        // the card texture unchanged.
        if (vName == null || vName == ""  || vName == "None" )
            yield break;
        if (vMat == null || vMat == "" || vMat == "None" )
            yield break;
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadTexture(mBundlePath, vMat, vName, vObject));
        if (vObject.Obj != null)
        {
            vTexture.mainTexture = vObject.Obj as Texture;
        }
        vObject.Dispose();
    }


    void Button_Raffle(object vObject)
    {
        // Prompts with the total cost for another draw of RaffleTime items; its confirm and cancel
        // callbacks are the two handlers below.
        if (MarketData.RequireObj == (int)eAttribute.CardDiamond)
        {
            GameInfo.UIMgr.OpenUI<rUI_Purchase>(eUI.Purchase,
new rUI_Purchase("", string.Format("是否確定抽獎?每次收費{0}鑽石", MarketData.RequireNum * RaffleTime), Button_Confirm, Button_Cancel));
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_Purchase>(eUI.Purchase,
    new rUI_Purchase("", string.Format("是否確定抽獎?每次收費{0}金幣", MarketData.RequireNum * RaffleTime), Button_Confirm, Button_Cancel));
        }
        
    }

    void Button_Confirm(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
        // The request fields go in this order: data version as ushort, raffle item ID as int, draw
        // count as byte, sent as a shop BUY_ITEM message.
        LanmeLor.Memory.ByteArrayBuffer sendMessage = new LanmeLor.Memory.ByteArrayBuffer();
        sendMessage.WriteUShort(mDataVer);
        sendMessage.WriteInt(RaffleItemID);
        sendMessage.WriteByte(RaffleTime);
        GameInfo.NetMgr.SendMessage((byte)MessageType.SHOP, (byte)ShopAction.BUY_ITEM, sendMessage);

        // Closes this result screen right after sending; the reply is not awaited here.
        mUIMgr.CloseUI(mUI);
    }

    void Button_Back(object vObject)
    {
        // The raffle flag reset and the card-use achievement check happen only when the shop
        // screen exists, but this screen closes either way.
        TUI_Shop mUIShop = (TUI_Shop)mUIMgr.GetUI(eUI.Shop);
        if (mUIShop != null)
        {
            mUIShop.IsRaffle = false;
            GameInfo.AchievementMgr.CheckReachAchievement((ushort)eClientAchievementTriggerType.UseCards);
        }

        mUIMgr.CloseUI(mUI);
    }

    void Button_Cancel(object vObject)
    {
        // Closes only the purchase prompt, leaving this result screen and its buttons active.
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
    }
}
