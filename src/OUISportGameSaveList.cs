/*
 * Shows a player's sport bet records for today and the three previous days (by server time) in a
 * vertical recycling list, with one dated tab button per day. Every frame, Update calls
 * LoadAllData, which starts the private coroutine to fetch one day at a time into
 * GameInfo.RoleMgr.SportSaveData.SaveData. That cache is stamped with the server date once all
 * four days are in, so later frames on the same date skip fetching. The public GetWebSaveData(int)
 * refetches a single day and then selects its tab. Button_ChangeData rebuilds the list from the
 * cache.
 */
using UnityEngine;
using System;
using System.Collections;

public class OUISportGameSaveList : OUIBaseList
{
    /// <summary>
    /// True while a day's fetch coroutine is running; it stops LoadAllData from starting a second
    /// fetch on the next frame.
    /// </summary>
    private bool mLoadEnd = false;
    private bool mAllLoadEnd = false;
    /// <summary>
    /// Set at the end of Awake, so loading waits until the tab buttons have been found and wired.
    /// </summary>
    private bool mInfinish = false;
    /// <summary>
    /// Index of the currently highlighted tab, turned gray again when another tab is chosen.
    /// </summary>
    private int mLastSheet = 0;
    /// <summary>
    /// Day offset to fetch next: 0 is today, 3 is three days back.
    /// </summary>
    private int mLoadIndex = 0;

    private GameObject[] mBtn_SaveSheet;
    private UISprite[] mSaveSheet;
    private GameObject mPanel_SaveButton;

    public GameObject Panel_SaveButton
    {
        get { return mPanel_SaveButton; }
    }

    public bool AllLoadEnd
    {
        get { return mAllLoadEnd; }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.SportGame);
        Bounds = new Vector4(-35f, -55f, 800f, 320f);
        Direction = eDirection.Vertical;
        ItemCount = 4;
        ItemHeight = 80f;
        ItemWidth = 800;
        FixY = 0f;
        mBtn_SaveSheet = new GameObject[4];
        mSaveSheet = new UISprite[4];

        // Tab i shows the date i days before server time; for example, with a server date of
        // 03/15, tab 2 reads "03/13". Each click passes i to Button_ChangeData.
        for (int i = 0; i < mBtn_SaveSheet.Length; i++)
        {
            mBtn_SaveSheet[i] = mUI.FindChild("Panel_SportGame/InfoContainer/SaveButton/Button" + i.ToString());
            mSaveSheet[i] = mUI.FindChild("Panel_SportGame/InfoContainer/SaveButton/Button" + i.ToString() + "/background").GetComponent<UISprite>();
            mUI.FindChild("Panel_SportGame/InfoContainer/SaveButton/Button" + i.ToString() + "/Label").GetComponent<UILabel>().text = SetButtonName(i);
            mUI.OnUIClick(mBtn_SaveSheet[i], Button_ChangeData, i);
            mSaveSheet[i].spriteName = "nickname_gray";
        }

        mPanel_SaveButton = mUI.FindChild("Panel_SportGame/InfoContainer/SaveButton");
        mPanel_SaveButton.SetActive(false);

        WrapContent.gameObject.transform.localPosition = new Vector3(0f, 80f, 0f);
        mInfinish = true;
    }

    protected override void Start()
    {
        base.Start();
        Reset();
    }

    void Update()
    {
        LoadAllData();
    }

    public IEnumerator GetWebSaveData(int vIndex)
    {
        var GetTime = GameInfo.GameMgr.ServerTime;
        GetTime = GetTime.AddDays(-vIndex);
        {
            TResObject vObject = new TResObject();
            // The hash is the MD5 of PlayerID, the request date and a fixed suffix, sent alongside
            // the same PlayerID and date.
            string vWebSoureHashCode = GameInfo.RoleMgr.PlayerID + GetTime.ToString("yyyy-MM-dd") + "HASH_SALT_PLACEHOLDER";
            string vSoureUrl = string.Format("http://{0}/DC_Slot/Sport.aspx?PlayerID={1}&DateFrom={2}&Hash={3}", GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.PlayerID, GetTime.ToString("yyyy-MM-dd"), vWebSoureHashCode.ToMD5());

            yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vSoureUrl, vObject));

            if (!vObject.IsErr)
            {
                rSportResult rmResult = Tools.DeserializeObject<rSportResult>(vObject.Text);

                // A Result of 0 means success; on any other code or a request error, the cached
                // day is left unchanged.
                if (rmResult.Result.Result == 0)//檢查結果正確
                {
                    if (GameInfo.RoleMgr.SportSaveData.SaveData[vIndex].Count > 0) //如果有資料先清空
                    {
                        GameInfo.RoleMgr.SportSaveData.SaveData[vIndex].Clear();
                    }

                    // Records are stored in reverse server order, so the last one the server
                    // returns is listed first.
                    for (int i = rmResult.Sport.Length - 1; i >= 0; i--)
                    {
                        GameInfo.RoleMgr.SportSaveData.SaveData[vIndex].Add(rmResult.Sport[i]);
                    }

                    Button_ChangeData(vIndex);
                }
            }

            vObject.Dispose();
        }

        // Runs whether or not the fetch succeeded.
        Reset();
    }

    /// <summary>
    /// The parameter is an object because OnUIClick passes the registered tab index this way.
    /// Graying the previous tab before highlighting the new one keeps a re-clicked tab highlighted.
    /// </summary>
    public void Button_ChangeData(object vObject)
    {
        int vIndex = (int)vObject;
        Clear();

        mSaveSheet[mLastSheet].spriteName = "nickname_gray";
        mSaveSheet[vIndex].spriteName = "nickname_bg";
        mLastSheet = vIndex;
        ChangeData(vIndex);
    }

    private void ChangeData(int vIndex)
    {
        // The list is emptied first so that switching tabs never mixes records from two days.
        if (mInfo.Count != 0)
        {
            mInfo.Clear();
        }
        for (int i = 0; i < GameInfo.RoleMgr.SportSaveData.SaveData[vIndex].Count; i++)
        {
            Add(GameInfo.RoleMgr.SportSaveData.SaveData[vIndex][i], true);
        }

        Reset();
    }

    /// <summary>
    /// Refills a recycled row with the record at realIndex. It does nothing if the row lacks the
    /// info component or no record exists at that index.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rSportData tInfo = GetInfo<rSportData>(realIndex);
        OUISportGameSaveInfo tItem = go.GetComponent<OUISportGameSaveInfo>();

        if (tItem != null && tInfo != null)
        {
            tItem.Index = realIndex;
            tItem.ActID = tInfo.ActID;
            tItem.Game = tInfo.GameName;
            tItem.BetMoney = tInfo.BetMoney;
            tItem.Result = tInfo.Status;
            tItem.PlayKind = tInfo.Value2;
            tItem.TeamKind = tInfo.TeamKind;
            tItem.Let = tInfo.Let;
            tItem.Rate = tInfo.Rate;
        }
    }

    public void Add(rSportData vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new System.Collections.Generic.List<System.Object>();
        }

        mInfo.Add(vInfo);

        // When no new row object is needed, existing rows are reused, and only the wrap range is
        // widened in non-repeating mode. For example, 10 records give indices 0 to 9.
        if (!CheckNeedAddItem())
        {
            if(!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // Builds a new row from the item template and registers it through the base list's Add
        // overload.
        OUISportGameSaveInfo tItem = UnityEngine.Object.Instantiate<GameObject>(this.Item).AddComponent<OUISportGameSaveInfo>();
        tItem.List = this;
        tItem.ActID = vInfo.ActID;
        tItem.Game = vInfo.GameName;
        tItem.BetMoney = vInfo.BetMoney;
        tItem.Result = vInfo.Status;
        tItem.PlayKind = vInfo.Value2;
        tItem.TeamKind = vInfo.TeamKind;
        tItem.Let = vInfo.Let;
        tItem.Rate = vInfo.Rate;
        Add(tItem, vIsSort);
    }

    private string SetButtonName(int vIndex)
    {
        DateTime tDateTime = new DateTime();

        tDateTime = GameInfo.GameMgr.ServerTime;
        tDateTime = tDateTime.AddDays(-vIndex);

        return tDateTime.ToString("MM/dd");
    }

    /// <summary>
    /// True only when a cache exists and was stamped on the current server day. The comparison uses
    /// the date string, so the time of day is ignored.
    /// </summary>
    private bool CheckDataDate()
    {
        if(GameInfo.RoleMgr.SportSaveData == null)
        {
            return false;
        }
        else
        {
            if (GameInfo.RoleMgr.SportSaveData.GetDataTime.ToString("yyyy-MM-dd") != GameInfo.GameMgr.ServerTime.ToString("yyyy-MM-dd"))
            {
                return false;
            }
        }

        return true;
    }

    private void LoadAllData()
    {
        if (CheckDataDate())
        {
            return;
        }

        if (!mInfinish)
        {
            return;
        }

        if (mAllLoadEnd)
        {
            return;
        }

        if (mLoadEnd)
        {
            return;
        }

        // Reached only when the cache is missing or stale, setup is done, not all days are loaded,
        // and no fetch is running.
        StartCoroutine(GetWebSaveData());
    }


    private IEnumerator GetWebSaveData()
    {
        mLoadEnd = true;

        if (GameInfo.RoleMgr.SportSaveData == null)
        {
            GameInfo.RoleMgr.SportSaveData = new rSportSaveData();
            GameInfo.RoleMgr.SportSaveData.init();
        }

        // A stale cache from a finished earlier load is replaced. A partly filled one is kept so
        // the running sequence can continue.
        if (!CheckDataDate() && GameInfo.RoleMgr.SportSaveData.LoadEnd)
        {
            GameInfo.RoleMgr.SportSaveData.Clear();
            GameInfo.RoleMgr.SportSaveData = new rSportSaveData();
            GameInfo.RoleMgr.SportSaveData.init();
        }

        // This fifth run makes no request. It stamps the cache, which makes CheckDataDate true and
        // stops further loading. mLoadEnd stays true here, but mAllLoadEnd already blocks new
        // fetches.
        if (mLoadIndex >= 4)
        {
            mAllLoadEnd = true;
            GameInfo.RoleMgr.SportSaveData.GetDataTime = GameInfo.GameMgr.ServerTime;
            GameInfo.RoleMgr.SportSaveData.LoadEnd = true;
            yield break;
        }

        var GetTime = GameInfo.GameMgr.ServerTime;
        GetTime = GetTime.AddDays(-mLoadIndex);
        {
            TResObject vObject = new TResObject();
            string vWebSoureHashCode = GameInfo.RoleMgr.PlayerID + GetTime.ToString("yyyy-MM-dd") + "HASH_SALT_PLACEHOLDER";
            string vSoureUrl = string.Format("http://{0}/DC_Slot/Sport.aspx?PlayerID={1}&DateFrom={2}&Hash={3}", GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.PlayerID, GetTime.ToString("yyyy-MM-dd"), vWebSoureHashCode.ToMD5());

            yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vSoureUrl, vObject));

            if (!vObject.IsErr)
            {
                rSportResult rmResult = Tools.DeserializeObject<rSportResult>(vObject.Text);

                if (rmResult.Result.Result == 0)//檢查結果正確
                {

                    if (GameInfo.RoleMgr.SportSaveData.SaveData[mLoadIndex].Count > 0) //如果有資料先清空
                    {
                        GameInfo.RoleMgr.SportSaveData.SaveData[mLoadIndex].Clear();
                    }

                    for (int i = rmResult.Sport.Length - 1; i >= 0; i--)
                    {
                        GameInfo.RoleMgr.SportSaveData.SaveData[mLoadIndex].Add(rmResult.Sport[i]);
                    }
                }
            }

            vObject.Dispose();
        }

        // The index advances even after a failed request, so a failing day is skipped rather than
        // retried. Clearing mLoadEnd lets the next Update start the next day.
        mLoadIndex++;
        mLoadEnd = false;
    }
}
