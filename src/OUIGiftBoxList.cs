using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The gift box's list: the gifts that the web server's gift page (Gift.aspx, Action Detail)
/// holds for the player, one row (OUIGiftBoxInfo) each. A row's button takes one gift (Action
/// Get with its RowID) and Button_All takes them all (Action GetAll); after either the list is
/// fetched again. The hash of a request is the MD5 of player id, action (and row id) and
/// FrameworkEnum.API_KEY, as the lobby's other gift requests build it.
/// </summary>
public class OUIGiftBoxList : OUIBaseList
{
    private bool mIsLoading;        // 等待網頁回應中

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.GiftBox);
        Bounds = new Vector4(0, 0, 800, 400);
        Direction = eDirection.Vertical;
        ItemCount = 4;
        ItemHeight = 100;
    }

    protected override void Start()
    {
        GameInfo.CoroutineMgr.StartCoroutine(Request_Gift());
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        OUIGiftBoxInfo vRow = go.GetComponent<OUIGiftBoxInfo>();
        if (vRow == null || realIndex < 0 || realIndex >= mInfo.Count)
            return;

        vRow.Index = realIndex;
        vRow.Gift = GetInfo<rGift>(realIndex);
    }

    public void Add(rGift vGift, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vGift);

        if (CheckNeedAddItem() == false)
        {
            if (WrapContent.isRepeat == false)
            {
                WrapContent.minIndex = 0;
                WrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        OUIGiftBoxInfo vRow = GameObject.Instantiate(Item).AddComponent<OUIGiftBoxInfo>();
        vRow.List = this;
        Add(vRow, vIsSort);
        vRow.Gift = vGift;
    }

    /// <summary>
    /// Takes every gift.
    /// </summary>
    public void Button_All(object vObject)
    {
        if (mIsLoading || mInfo.Count == 0)
            return;

        string vKey = string.Format("{0}{1}{2}", GameInfo.RoleMgr.PlayerID, "GetAll", FrameworkEnum.API_KEY);
        string vUrl = string.Format(Const_Common.URL_GIFT_GETALL, GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.PlayerID, "GetAll", vKey.ToMD5());
        GameInfo.CoroutineMgr.StartCoroutine(Request_Take(vUrl, 0));
    }

    /// <summary>
    /// Takes one gift; its item is remembered so the item reply can show what came.
    /// </summary>
    public void Button_Get(rGift vGift)
    {
        if (mIsLoading)
            return;

        string vKey = string.Format("{0}{1}{2}{3}", GameInfo.RoleMgr.PlayerID, "Get", vGift.RowID, FrameworkEnum.API_KEY);
        string vUrl = string.Format(Const_Common.URL_GIFT_GET, GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.PlayerID, "Get", vGift.RowID, vKey.ToMD5());
        GameInfo.CoroutineMgr.StartCoroutine(Request_Take(vUrl, (ushort)vGift.ItemID));
    }

    private IEnumerator Request_Gift()
    {
        mIsLoading = true;
        TResObject vObject = new TResObject();
        string vKey = string.Format("{0}{1}{2}", GameInfo.RoleMgr.PlayerID, "Detail", FrameworkEnum.API_KEY);
        string vUrl = string.Format(Const_Common.URL_GIFT_DETAIL, GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.PlayerID, "Detail", vKey.ToMD5());
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vUrl, vObject));

        rGift[] vGifts = new rGift[0];
        if (!vObject.IsErr)
        {
            rGiftPacket vPacket = Tools.DeserializeObject<rGiftPacket>(vObject.Text);
            if (vPacket.Result.Result == 0 && vPacket.Gift != null)
            {
                vGifts = vPacket.Gift;
            }
        }
        vObject.Dispose();

        // The screen may have been closed while the page answered.
        if (this == null)
            yield break;

        Clear();
        for (int i = 0; i < vGifts.Length; i++)
        {
            Add(vGifts[i], false);
        }
        Reset();
        mIsLoading = false;
        SetGiftCount(vGifts.Length);
    }

    private IEnumerator Request_Take(string vUrl, ushort vItemID)
    {
        mIsLoading = true;
        GameInfo.RoleMgr.GetGiftItemID = vItemID;
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vUrl, vObject));

        if (!vObject.IsErr)
        {
            rGiftPacket vPacket = Tools.DeserializeObject<rGiftPacket>(vObject.Text);
            if (vPacket.Result.Result != 0)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60043), "[FFFF00]", 1f);
            }
        }
        vObject.Dispose();

        if (this == null)
            yield break;

        yield return GameInfo.CoroutineMgr.StartCoroutine(Request_Gift());
    }

    /// <summary>
    /// The claim-all button shows only while there are gifts, the hint only while there are none.
    /// </summary>
    private void SetGiftCount(int vCount)
    {
        GameInfo.RoleMgr.GiftCount = vCount;
        TUI_GiftBox vUI = (TUI_GiftBox)mUI;
        if (vUI == null)
            return;
        if (vUI.Button != null)
        {
            vUI.Button.SetActive(vCount > 0);
        }
        vUI.LabelHint = vCount > 0 ? string.Empty : Const_Common.GetDataString(45156);
    }
}
