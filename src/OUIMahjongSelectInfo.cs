/*
 * Shows one table slot in the selection grid. Its setters turn a room kind, play type, bet limits
 * and player count into sprite names and label text on child widgets found by name. Sprite names
 * carry the role's language suffix, except the activity sprite. Each setter finds its widget
 * itself if the cached field is still null, so values can be assigned before Awake has run.
 * SetInfo sets the limits and the room kind together.
 */
using UnityEngine;

public class OUIMahjongSelectInfo : MonoBehaviour
{
    private byte mID;
    private byte mGameType;
    private UISprite mType;
    private UISprite mPlayType;
    private UILabel mRate0;
    private UILabel mRate1;
    private UILabel mPeopleCount;
    private rTableCheckLimit mInfo;
    public byte ID
    {
        get { return mID; }
        set { mID = value; }
    }
    public byte Type { set { SetType(value); } }
    public byte PlayType { set { SetPlayType(value); } }
    public byte GameType { get { return mGameType; } }
    public int Rate0 { set { SetRate0(value); } }
    public int Rate1 { set { SetRate1(value); } }
    public int PeopleCount { set { SetPeopleCount(value); } }
    public rTableCheckLimit Info { get { return mInfo; } set { SetInfo(value); } }
    void Awake()
    {
        mType = transform.Find("Type").GetComponent<UISprite>();
        mPlayType = transform.Find("PlayType").GetComponent<UISprite>();
        mRate0 = transform.Find("Rate0").GetComponent<UILabel>();
        mRate1 = transform.Find("Rate1").GetComponent<UILabel>();
        mPeopleCount = transform.Find("PeopleCount").GetComponent<UILabel>();
    }

    /// <summary>
    /// Maps a room-kind value to a sprite name; any value outside the listed cases leaves the
    /// sprite name empty.
    /// </summary>
    void SetType(byte vPlayType)
    {

        string _SpriteName = string.Empty;
        string _LangString = GameInfo.RoleMgr.LanguageString;
        switch (vPlayType)
        {
            case (byte)enumRoomKind.NewPlayer:
                _SpriteName = "NewPlayer" + _LangString;
                break;
            case (byte)enumRoomKind.HighPlayer:
                _SpriteName = "HighPlayer" + _LangString;
                break;
            case (byte)enumRoomKind.PlatinumPlayer:
                _SpriteName = "PlatinumPlayer" + _LangString;
                break;
            case (byte)enumRoomKind.GoldPlayer:
                _SpriteName = "GoldPlayer" + _LangString;
                break;
            case (byte)enumRoomKind.DiamondPlayer:
                _SpriteName = "DiamondPlayer" + _LangString;
                break;
            case (byte)enumRoomKind.Activty:
                _SpriteName = "Activty";
                break;
        }

        if (mType == null)
        {
            mType = transform.Find("Type").GetComponent<UISprite>();
        }
        mType.spriteName = _SpriteName;
    }
    /// <summary>
    /// Play type 0 picks the Fast sprite and game type, and 1 picks the Once ones. Any other value
    /// empties the sprite and keeps the previous mGameType, which the GameType getter returns.
    /// </summary>
    void SetPlayType(byte vType)
    {
        string _SpriteName = string.Empty;
        string _LangString = GameInfo.RoleMgr.LanguageString;
        switch (vType)
        {
            case 0:
                _SpriteName = "Fast" + _LangString;
                mGameType = (byte)enumPlayerType.Fast;
                break;
            case 1:
                _SpriteName = "Once" + _LangString;
                mGameType = (byte)enumPlayerType.Once;
                break;
        }
        if (mPlayType == null)
        {
            mPlayType = transform.Find("PlayType").GetComponent<UISprite>();
        }
        mPlayType.spriteName = _SpriteName;
    }
    void SetRate0(int vRate)
    {
        if (mRate0 == null)
        {
            mRate0 = transform.Find("Rate0").GetComponent<UILabel>();
        }

        mRate0.text = vRate + "";
    }
    void SetRate1(int vRate)
    {
        if (mRate1 == null)
        {
            mRate1 = transform.Find("Rate1").GetComponent<UILabel>();
        }

        mRate1.text = vRate + "";
    }
    void SetPeopleCount(int vCount)
    {
        if (mPeopleCount == null)
        {
            mPeopleCount = transform.Find("PeopleCount").GetComponent<UILabel>();
        }

        mPeopleCount.text = vCount.ToString();
    }
    /// <summary>
    /// Copies only the two bet bounds into mInfo and leaves its other fields as they were, so the
    /// Info getter reflects just these bounds. It then sets the room sprite from TableKind and
    /// shows the minimum in Rate0 and the maximum in Rate1.
    /// </summary>
    void SetInfo(rTableCheckLimit vInfo)
    {
        mInfo.MaxBetCoin = vInfo.MaxBetCoin;
        mInfo.MinBetCoin = vInfo.MinBetCoin;
        Type = vInfo.TableKind;
        SetRate0(vInfo.MinBetCoin);
        SetRate1(vInfo.MaxBetCoin);
    }
    /// <summary>
    /// Returns the current play-type sprite name, language suffix included. It reads mPlayType
    /// directly, so Awake or SetPlayType must have found that widget first.
    /// </summary>
    public string RetureTypeName()
    {
        return mPlayType.spriteName;
    }
}
