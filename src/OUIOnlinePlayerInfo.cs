/*
 * Renders one row of the online-player list: rank badge, nickname, money, win count and head
 * picture. Setters write straight into the labels and sprites found in Awake, and each returns
 * early when its widget is missing. OrderID picks a badge style from the owning UI's GameType:
 * type 21 uses lucky-star and rich-man badges, and other types use numbered medals. The head
 * picture is handled by an OUISymbol attached in Awake.
 */
using UnityEngine;

public class OUIOnlinePlayerInfo : OUIBaseInfo
{
    /// <summary>
    /// Stored only after a badge was applied, so an early return in SetOrderID keeps the previous
    /// rank.
    /// </summary>
    private byte mOrderID;
    private byte mWinValue;
    private byte mPicID;

    //--------------------------------------------------------------------
    private UILabel mIDLabel;
    private UILabel mName;
    private UILabel mMoney;
    private UILabel mWinCount;

    private UISprite mBackground;
    private UISprite mPicBack;
    private UISprite mIDPic;

    private OUISymbol mSymbol;

    //--------------------------------------------------------------------
    public byte OrderID
    {
        set { SetOrderID(value); }
        get { return (mOrderID); }
    }

    public int Money
    {
        set { SetMoney(value); }
        // Reads the value back from the label text; int.Parse throws if that text is not a plain
        // integer.
        get { return (int.Parse(mMoney.text)); }
    }

    public string Name
    {
        set { SetName(value); }
        get { return (mName.text); }
    }

    public byte WinValue
    {
        set { SetWinCount(value); }
        get { return (mWinValue); }
    }

    public byte PicID
    {
        set { SetPicID(value); }
        get { return (mPicID); }
    }

    //--------------------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.OnlinePlayer);

        mIDLabel = transform.Find("ID/Label").GetComponent<UILabel>();
        mIDPic = transform.Find("ID").GetComponent<UISprite>();

        mName = transform.Find("Name").GetComponent<UILabel>();
        mMoney = transform.Find("Money/Money").GetComponent<UILabel>();
        mWinCount = transform.Find("WinCount/Count").GetComponent<UILabel>();

        mBackground = transform.Find("Background").GetComponent<UISprite>();
        mPicBack = transform.Find("Pic/Background").GetComponent<UISprite>();

        mSymbol = transform.Find("Symbol").gameObject.AddComponent<OUISymbol>();
        // The symbol shares this row's UI so its head-picture loading goes through the same
        // screen.
        mSymbol.UI = mUI;
    }

    //--------------------------------------------------------------------
    private void SetOrderID(byte vID)
    {
        if (mIDPic == null)
        {
            return;
        }

        if (mIDLabel == null)
        {
            return;
        }

        if (mBackground == null)
        {
            return;
        }

        if (mPicBack == null)
        {
            return;
        }
        
        // GameType 21 gets the table-specific badges; every other value uses the common medals.
        int tGameType = mUI.GameType;

        switch (tGameType)
        {
            case 21:
                SetCowCowTableOrderID(vID);
                break;
            default:
                SetCommonOrderID(vID);
                break;
        }
        mOrderID = vID;
    }

    private void SetName(string vName)
    {
        if (mName == null)
        {
            return;
        }

        mName.text = vName;
    }

    private void SetMoney(int vMoney)
    {
        if (mMoney == null)
        {
            return;
        }

        mMoney.text = vMoney.ToString();
    }

    private void SetWinCount(byte vWinCount)
    {
        if (mWinCount == null)
        {
            return;
        }

        // Appends the 局 suffix, so 5 becomes "5局". mWinValue keeps the raw number and only changes
        // when the label exists.
        mWinCount.text = vWinCount.ToString() + "局";
        mWinValue = vWinCount;
    }

   private void SetPicID(byte vPicID)
    {
        // Stored before the symbol check, so PicID keeps the requested value even without a
        // symbol.
        mPicID = vPicID;

        if (mSymbol == null)
        {
            return;
        }

        mSymbol.LoadHeadPicByPicID(vPicID);
    }

    //--------------------------------------------------------------------
    private void SetCowCowTableOrderID(byte vOrderID)
    {
        // Orders 0 and 1 show a named badge and matching picture frame with no number. Later ranks
        // show medal 4 with a one-based number, so order 2 displays "3".
        if (vOrderID == 0)
        {
            mIDPic.enabled = true;
            mIDLabel.enabled = false;

            mIDPic.spriteName = "LuckyStar";
            mPicBack.spriteName = "LuckyStarPic";
        }
        else if (vOrderID == 1)
        {
            mIDPic.enabled = true;
            mIDLabel.enabled = false;

            mIDPic.spriteName = "RichMan";
            mPicBack.spriteName = "RichManPic";
        }
        else
        {
            mIDPic.enabled = true;
            mIDLabel.enabled = true;

            mIDPic.spriteName = "PlayerList_medal_4";
            mPicBack.spriteName = "HeadPic";
            mIDLabel.text = (vOrderID + 1).ToString();
        }

        // Resizes the badge widget to the native size of the sprite just chosen.
        mIDPic.MakePixelPerfect();
    }

    /// <summary>
    /// Unlike the table layout, this path leaves the picture-frame sprite as it was.
    /// </summary>
    private void SetCommonOrderID(byte vOrderID)
    {
        // Orders 0 to 3 map directly to medal sprites, for example 2 gives "PlayerList_medal_2".
        // From 4 up, medal 4 carries the order as given, so order 7 shows "7".
        if(vOrderID <= 3)
        {
            mIDPic.enabled = true;
            mIDLabel.enabled = false;

            mIDPic.spriteName = "PlayerList_medal_" + vOrderID.ToString();
        }
        else
        {
            mIDPic.enabled = true;
            mIDLabel.enabled = true;

            mIDPic.spriteName = "PlayerList_medal_4";
            mIDLabel.text = vOrderID.ToString();
        }

        mIDPic.MakePixelPerfect();
    }
}
