/*
 * Downloads a ranking from the web server and shows it in a recycled list of OUIRankDataInfo rows.
 * It also fills the local player's own summary line: rank, name and value. Setting RankNum starts
 * RequestRank as a coroutine unless one is already running. RequestRank sets UI.SpecialRank before
 * adding rows, so Add and OnUpdateItem know whether to show a rank name or a rank number.
 * Button_Look stores the clicked player in mPlayer, and the Watch UI callbacks opened from it use
 * mPlayer later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIRankDataList : OUIBaseList
{
    #region Variable

    private bool mIsLoading;

    private int mRankNum;

    private rRcvRank mPlayer;

    #endregion

    #region Properties

    public TUI_Rank UI { get { return GetUI(); } }
    public bool IsLoading { get { return mIsLoading; } }
    public int RankNum { get { return mRankNum; } set { SetRankNum(value); } }

    #endregion

    #region Method

    #region Unity

    /// <summary>
    /// Layout: ten pooled rows of 720 by 70.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Rank);
        Bounds = new Vector4(0, 28, 720, 535);
        Direction = eDirection.Vertical;
        ItemCount = 10;
        ItemHeight = 70;
        ItemWidth = 720;
        FixY = 250;
    }

    /// <summary>
    /// Uses the same SpecialRank choice as Add, so reused rows match newly built ones.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        var info = GetInfo<rRcvRank>(realIndex);

        var item = go.GetComponent<OUIRankDataInfo>();
        if (item != null)
        {
            item.Index = realIndex;
            item.PlayerID = info.PlayerID;
            if (UI.SpecialRank) item.RankName = info.RankName;
            else item.Rank = info.Rank;
            item.Name = info.NickName;
            item.Value = info.Value;
            item.FBID = info.FBID;
            item.IconID = info.IconID;
            item.Status = (eRank)info.RankStatus;
        }
    }

    #endregion

    #endregion

    #region Set & Get

    #region Private

    private TUI_Rank GetUI()
    {
        return (TUI_Rank)mUI;
    }

    /// <summary>
    /// While a request is running, new values are ignored completely, including the stored RankNum.
    /// </summary>
    private void SetRankNum(int vRankNum)
    {
        if (mIsLoading) return;

        mRankNum = vRankNum;
        GameInfo.CoroutineMgr.StartCoroutine(RequestRank(vRankNum));
    }

    #endregion

    #region Public

    /// <summary>
    /// If CheckNeedAddItem reports that no new row is needed, the entry is only stored, and a
    /// non-repeating wrap widens its index range to mInfo.Count - 1.
    /// </summary>
    public void Add(rRcvRank vInfo, bool vIsSort = true)
    {
        if (mInfo == null) mInfo = new List<object>();

        mInfo.Add(vInfo);

        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = (mInfo.Count - 1);
            }
            return;
        }

        var go = Instantiate(Item);
        var item = go.AddComponent<OUIRankDataInfo>();
        item.List = this;
        item.PlayerID = vInfo.PlayerID;
        if (UI.SpecialRank) item.RankName = vInfo.RankName;
        else item.Rank = vInfo.Rank;
        item.Name = vInfo.NickName;
        item.Value = vInfo.Value;
        item.FBID = vInfo.FBID;
        item.IconID = vInfo.IconID;
        item.Status = (eRank)vInfo.RankStatus;

        Add(item, vIsSort);
    }


    /// <summary>
    /// mIsLoading stays true for the whole download and parse, and is cleared at the end on both
    /// the success and the error paths.
    /// </summary>
    private IEnumerator RequestRank(int vRankNum)
    {
        mIsLoading = true;

        TResObject tempObject = new TResObject();

        // The request hash is the rank kind followed by a fixed string, hashed with MD5 and sent
        // next to Kind.
        string Hash = string.Format("{0}{1}", vRankNum, "RANK_HASH_SALT_PLACEHOLDER");

        string url = string.Empty;

        // LangKind 1 uses one page; every other language uses the EN page.
        if (GameInfo.LangKind == 1)
        {
            url = string.Format("http://{0}/DC_Slot/Top.aspx?Kind={1}&Hash={2}", GameInfo.GameMgr.GetWebServerIP(), vRankNum, Hash.ToMD5());
        }
        else
        {
            url = string.Format("http://{0}/DC_Slot/TopEN.aspx?Kind={1}&Hash={2}", GameInfo.GameMgr.GetWebServerIP(), vRankNum, Hash.ToMD5());
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(url, tempObject));

        // This is set before any Add, so rows for kinds 19 and 20 show RankName instead of the
        // numeric rank.
        if (vRankNum == 20 || vRankNum == 19) UI.SpecialRank = true;
        else UI.SpecialRank = false;

        if (!tempObject.IsErr)
        {
            Clear();

            rRankPacket tempInfo = Tools.DeserializeObject<rRankPacket>(tempObject.Text);

            // A nonzero result code adds no rows and shows the placeholder summary.
            if (tempInfo.Result.Result == 0)
            {
                bool isFind = false;
                int index = 0;

                for (int i = 0; i < tempInfo.Tops.Length; i++)
                {
                    Add(tempInfo.Tops[i], false);

                    // If the local player appears more than once, the last match is the one used
                    // for the summary.
                    if (tempInfo.Tops[i].PlayerID == GameInfo.RoleMgr.PlayerID)
                    {
                        isFind = true;
                        index = i;
                    }
                }

                if (isFind)
                {
                    if (UI.SpecialRank) UI.Num = tempInfo.Tops[index].RankName;
                    else UI.Num = tempInfo.Tops[index].Rank.ToString();
                    UI.Name = tempInfo.Tops[index].NickName;
                    SetNamePlace(2);
                    UI.Value = tempInfo.Tops[index].Value.ToString();
                }
                else
                {
                    UI.Num = "-";
                    UI.Name = Const_Common.GetDataString(45559);
                    SetNamePlace(1);
                    UI.Value = "-";
                }
            }
            else
            {
                UI.Num = "-";
                UI.Name = Const_Common.GetDataString(45559);
                SetNamePlace(1);
                UI.Value = "-";
            }

            // The result code is used as an index into RANKMESSAGE to pick the debug message.
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.RANKMESSAGE[tempInfo.Result.Result]));

            Reset();
        }
        else
        {
            // If the request fails, the old rows are cleared as well, so stale rankings are not
            // left on screen.
            Clear();

            UI.Num = "-";
            UI.Name = Const_Common.GetDataString(45559);
            SetNamePlace(1);
            UI.Value = "-";

            GameInfo.BubbleMsgMgr.AddMsg("Server No Response", "[FFFF00]", 1);
        }

        tempObject.Dispose();

        mIsLoading = false;
    }

    #endregion

    #endregion

    /// <summary>
    /// vObject must be an rRcvRank. It is kept in mPlayer so Button_Talk and Button_Invite can use
    /// it after the Watch UI opens.
    /// </summary>
    private void Button_Look(object vObject)
    {
        mPlayer = (rRcvRank)vObject;

        if (GameInfo.RoleMgr.PlayerID == mPlayer.PlayerID) return;

        // If CheckIsTestPlayer returns true, the Watch UI is skipped and player info is requested
        // directly.
        if (!Const_Common.CheckIsTestPlayer())
        {
            GameInfo.UIMgr.OpenUI(eUI.Watch, new rUI_Watch(mPlayer.PlayerID, mPlayer.NickName, Button_Watch, Button_Talk, Button_Invite, Button_Transfer));
        }
        else
        {
            GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayer.PlayerID);
        }
    }
    private void Button_Watch(object vObject)
    {
        GameInfo.CommunityMgr.Send_GetPlayerInfo((int)vObject);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    private void Button_Talk(object vObject)
    {
        GameInfo.ChatMgr.SetPrivateData(mPlayer.PlayerID, mPlayer.NickName);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    private void Button_Invite(object vObject)
    {
        GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mPlayer.PlayerID, mPlayer.NickName));
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    private void Button_Transfer(object vObject)
    {
        if (Const_Common.CheckAskPhoneAuth()) return;

        rAllRecordType inputRecord = default(rAllRecordType);
        inputRecord.PlayerID = GameInfo.RoleMgr.PlayerID;
        inputRecord.NickName = (string)vObject;
        GameInfo.UIMgr.OpenUI(eUI.UserInfo, inputRecord);
        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    /// <summary>
    /// Kind 1 is the "not ranked" layout: the name label is reset to its pixel-perfect size and
    /// centred, and the value is hidden. Any other kind moves the name left to make room for the
    /// visible value.
    /// </summary>
    private void SetNamePlace(byte vKind)
    {
        if (vKind == 1)
        {
            UI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Name").GetComponent<UILabel>().MakePixelPerfect();
            UI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Name").transform.localPosition = Vector3.zero;
            UI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Value").gameObject.SetActive(false);
        }
        else
        {
            UI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Name").transform.localPosition = new Vector3(-93, 0, 0);
            UI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Value").gameObject.SetActive(true);
        }
    }
}
