/*
 * Shows each downloadable mini-game as one entry of a vertical scrolling list, and starts,
 * downloads or enters the game when an entry is clicked. OUILittleGameList owns the entries: Add
 * stores each rLittleGameList record and creates an OUILittleGameInfo item while more item objects
 * are needed. OnUpdateItem refills recycled items from the stored records as the list scrolls.
 * Each item maps its one-based GameIndex to a game ID; that ID decides whether the game is present
 * locally and matches download progress back to entries. GameIndex must be set before Tex, because
 * SetTex reads the game ID to decide whether to show the finished artwork.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

#region 小遊戲

public class OUILittleGameInfo : OUIBaseInfo

{

    /// <summary>
    /// Written only through GameIndex, so mGameID and the download bar position stay in step with
    /// it; 0 makes clicks do nothing.
    /// </summary>
    private byte mGameIndex;



    /// <summary>
    /// Derived by GetGameIndex: 1 gives 202, 2 gives 203 and anything else gives 0; the list
    /// matches finished downloads and lookups against it.
    /// </summary>
    private int mGameID;



    private int mBuyMoney;



    /// <summary>
    /// mTex is the plain background; mTexTrue holds the same texture and its fillAmount shows
    /// download progress, so hiding mTex leaves a fully filled mTexTrue once the game is present.
    /// </summary>
    private UITexture mTex;
    private UITexture mTexTrue;



    private UISprite mStart;



    private UISprite mWait;



    private UILabel mStartTime;
    private UISlider mDownloadBar;

    private UILabel mLbl_DownLoadvalue;




    public TUI_LittleGameList UI { get { return GetUI(); } }

    public byte GameIndex
    {
        get { return mGameIndex; }
        set { SetGameIndex(value); }
    }

    public int BuyMoney
    {
        get { return mBuyMoney; }
        set { mBuyMoney = value; }
    }

    public int GameID
    {
        get { return mGameID; }
    }

    public Texture Tex
    {
        get { return mTex.mainTexture; }
        set { SetTex(value); }
    }

    public Texture TexTrue
    {
        get { return mTexTrue.mainTexture; }
    }

    

    public bool Start
    {
        get
        { return mStart.enabled; }
        set
        { SetStart(value); }
    }

    public bool Wait
    {
        get
        { return mWait.enabled; }
        set
        { SetWait(value); }
    }

    public string StartTime
    {
        get
        { return mStartTime.text; }
        set
        { SetStartTime(value); }
    }

    private void Awake()
    {
        base.Awake();

        // The list window is looked up from the UI manager rather than passed in.
        mUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);

        mTex = transform.Find("Backgound").GetComponent<UITexture>();
        mStart = transform.Find("Start").GetComponent<UISprite>();
        mWait = transform.Find("Wait").GetComponent<UISprite>();
        mStartTime = transform.Find("Time").GetComponent<UILabel>();
        mTexTrue = transform.Find("BackgoundTrue").GetComponent<UITexture>();

        mDownloadBar = transform.Find("DownloadBar").GetComponent<UISlider>();
        mLbl_DownLoadvalue = transform.Find("DownloadBar/Label").GetComponent<UILabel>();
        // Hidden until SetDownLoad reports the first progress value.
        mDownloadBar.gameObject.SetActive(false);

        // Taps anywhere on this item's object are routed to Button_Enter.
        mUI.OnUIClick(gameObject, Button_Enter);
    }

    /// <summary>
    /// Assigns the texture to both layers; if the game already exists locally, the upper layer is
    /// hidden and the lower one fully filled, the same end state that SetDownEnd produces.
    /// </summary>
    private void SetTex(Texture vTex)
    {
        mTex.mainTexture = vTex;
        mTexTrue.mainTexture = vTex;
        if(GameInfo.GameMgr.CheckGame(GetGameIndex()))
        {
            mTex.enabled = false;
            mTexTrue.fillAmount = 1.0f;
        }
    }

    private void SetStart(bool vStart)
    {
        mStart.enabled = vStart;
    }

    private void SetWait(bool vWait)
    {
        mWait.enabled = vWait;
    }

    /// <summary>
    /// Click order: ignore unset entries or those without a positive price, start a download when
    /// the game is missing, show a bubble message while Start is off, and only then record the
    /// purchase details and send the enter request.
    /// </summary>
    private void Button_Enter(object vObject)
    {
        if (mGameIndex <= 0)
        {
            return;
        }
        if (mBuyMoney <= 0)
        {
            return;
        }

        if(CheckGame() == false)
        {
            GameInfo.LittleGameMgr.EVT_Download_Game(GetGameIndex());
            return;
        }
        if(Start == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[9]), "[FFFF00]");
            return;
        }

        // GameKind receives the mapped ID, for example index 2 gives 203, while TableID keeps the
        // raw index 2.
        GameInfo.LittleGameMgr.BuyMoney = mBuyMoney;
        GameInfo.LittleGameMgr.GameKind = GetConstGameIndex();
        GameInfo.LittleGameMgr.TableID = mGameIndex;

		// The request body is a single byte, the one-based game index, sent under message 41,
		// sub-id 1.
		LanmeLor.Memory.ByteArrayBuffer packet = new LanmeLor.Memory.ByteArrayBuffer();
        packet.WriteByte(mGameIndex);
        GameInfo.NetMgr.SendMessage(41, 1, packet);
    }

    private TUI_LittleGameList GetUI()
    {
        return (TUI_LittleGameList)mUI;
    }

    /// <summary>
    /// Same mapping as GetGameIndex but typed as byte for the manager's GameKind; unknown indexes
    /// give 0.
    /// </summary>
    private byte GetConstGameIndex()
    {
        byte result = 0;
        switch (mGameIndex)
        {
            case 1:
                result = 202;
                break;
            case 2:
                result = 203;
                break;
        }
        return result;
    }

    private void SetStartTime(string vTime)
    {
        mStartTime.text = vTime;
    }

    /// <summary>
    /// Takes progress as a fraction from 0 to 1; the label truncates, so 0.457 shows "45%" and
    /// 0.999 shows "99%".
    /// </summary>
    public void SetDownLoad(float vValue)
    {
        mTexTrue.fillAmount = vValue;

        if (mDownloadBar.gameObject.activeSelf == false)
        {
            mDownloadBar.gameObject.SetActive(true);
        }

        mDownloadBar.value = vValue;
        mLbl_DownLoadvalue.text = ((int)(vValue * 100)).ToString() + "%";

        // At exactly 1 the plain layer is hidden, the list calls SetDownEnd on every entry with
        // the same game ID, and the bar is hidden again.
        if(vValue == 1)
        {
            mTex.enabled = false;
            UI.GameList.CheckGameDownload(mGameID);
            mDownloadBar.gameObject.SetActive(false);
        }
    }

    private int GetGameIndex()
    {
        int result = 0;

        switch (mGameIndex)
        {
            case 1:
                result = 202;
                break;

            case 2:
                result = 203;
                break;
        }

        return result;
    }

    /// <summary>
    /// True when the game manager reports the mapped ID as present; an index without a mapping
    /// checks ID 0.
    /// </summary>
    private bool CheckGame()
    {
        if(GameInfo.GameMgr.CheckGame(GetGameIndex()) == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Every write to GameIndex comes through here, keeping index, derived ID and bar position
    /// consistent.
    /// </summary>
    private void SetGameIndex(byte vIndex)
    {
        mGameIndex = vIndex;
        mGameID = GetGameIndex();
        SetDownLoadBarPos();
    }

    public void SetDownEnd()
    {
        mTex.enabled = false;
        mTexTrue.fillAmount = 1.0f;
    }

    /// <summary>
    /// Unknown IDs leave the bar at x = 20000, far outside the list's 840 by 500 clip bounds; both
    /// known games share one position.
    /// </summary>
    private void SetDownLoadBarPos()
    {
        Vector3 tPos = new Vector3(20000.0f, 0.0f, 0.0f);

        switch (mGameID)
        {
            case 202:
                tPos = new Vector3(-195.0f, -90.0f, 0.0f);
                break;

            case 203:
                tPos = new Vector3(-195.0f, -90.0f, 0.0f);
                break;
        }

        mDownloadBar.gameObject.transform.localPosition = tPos;
    }
}

#endregion



/// <summary>
/// Vertical wrap list with two live item objects of height 240, soft-clipped to 840 by 500; records
/// live in mInfo and item components in mContainer.
/// </summary>
public class OUILittleGameList : OUIBaseList
{
    protected override void Awake()
    {
        base.Awake();

        mUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
        Panel.clipping = UIDrawCall.Clipping.SoftClip;
        Bounds = new Vector4(  0, 0,840, 500);
        Direction = eDirection.Vertical;
        ItemCount = 2;
        ItemHeight = 240;
        FixY = 20;

        WrapContent.transform.localPosition = new Vector3(0.0f, 95.0f, 0.0f);
    }

    /// <summary>
    /// Called when a wrapped item is reused for record realIndex; GameIndex is copied before Tex so
    /// SetTex checks the right game.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rLittleGameList tInfo = GetInfo<rLittleGameList>(realIndex);
        OUILittleGameInfo tObject = go.GetComponent<OUILittleGameInfo>();

        if(tObject != null)
        {
            tObject.Index = realIndex;
            tObject.GameIndex = tInfo.GameIndex;
            tObject.BuyMoney = tInfo.BuyMoney;
            tObject.Tex = tInfo.Tex;
            tObject.Start = tInfo.Start;
            tObject.Wait = tInfo.Wait;
            tObject.StartTime = tInfo.StartTime;
        }
    }

    /// <summary>
    /// Records are always stored. An item object is created only while CheckNeedAddItem asks for
    /// one; otherwise a non-repeating wrap is just widened to indexes 0 to Count - 1, so 5 records
    /// give 0 to 4.
    /// </summary>
    public void Add(rLittleGameList vInfo, bool vIsSort = true)
    {
        if(mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        if (CheckNeedAddItem() == false)
        {
            if (WrapContent.isRepeat == false)
            {
                WrapContent.minIndex = 0;
                WrapContent.maxIndex = mInfo.Count - 1;
            }

            return;
        }

        OUILittleGameInfo tObject = GameObject.Instantiate(Item).AddComponent<OUILittleGameInfo>();
        tObject.List = this;
        tObject.GameIndex = vInfo.GameIndex;
        tObject.Tex = vInfo.Tex;
        tObject.BuyMoney = vInfo.BuyMoney;
        tObject.Start = vInfo.Start;
        tObject.Wait = vInfo.Wait;
        tObject.StartTime = vInfo.StartTime;


        Add(tObject, vIsSort);
        Reset();
    }


    /// <summary>
    /// vIndex is a game ID: it is cast to byte and compared with each item's GameID, so 203 finds
    /// the item whose GameIndex is 2; returns null when nothing matches.
    /// </summary>
    public OUILittleGameInfo GetInfo(int vIndex)
    {
        for(int i = 0; i < mContainer.Count; i++)
        {
            if((byte)vIndex == ((OUILittleGameInfo)mContainer[i]).GameID)
            {
                return (OUILittleGameInfo)mContainer[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Marks every item showing vGameKind as downloaded, so duplicated entries for one game change
    /// together.
    /// </summary>
    public void CheckGameDownload(int vGameKind)
    {
        for(int i = 0; i < mContainer.Count; i++)
        {
            if(((OUILittleGameInfo)mContainer[i]).GameID == vGameKind)
            {
                ((OUILittleGameInfo)mContainer[i]).SetDownEnd();
            }
        }
    }
}
