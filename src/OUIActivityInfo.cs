/*
 * Drives one tab button in the activity panel. Awake finds the panel's title texture and loading
 * indicator by scene path, along with this item's label, backgrounds and mark, and registers
 * Button_Select for clicks. The list fills name, time window, game kind, picture and detail
 * through setters, most of which only store the value. A click, or Init, repositions the info
 * panel, selects this index in ActivityList, decides whether the enter button appears and shows
 * the detail text. Pictures load through LoadIcon and a coroutine, and SetIcon is the callback
 * that clears the loading state.
 */
using UnityEngine;

public class OUIActivityInfo : OUIBaseInfo
{
    private OUILoading mLoading = null;
    private UITexture mTexture = null;
    private UILabel mButtonName = null;

    private GameObject mMark = null;
    private GameObject mBackground1 = null;
    private GameObject mBackground2 = null;

    private string mName = string.Empty;
    /// <summary>
    /// Start and end are OLE Automation date values in fractional days, compared against
    /// ServerTime.ToOADate().
    /// </summary>
    private double mStartTime = 0;
    private double mEndTime = 0;
    private byte mGameKind = 0;
    private string mPicName = string.Empty;
    private string mDetail = string.Empty;
    private bool mIsSelect = false;

    public TUI_Activity UI
    {
        get
        {
            return GetUI();
        }
    }

    public string Name
    {
        set
        {
            SetName(value);
        }
        get
        {
            return mName;
        }
    }

    public double StartTime
    {
        set
        {
            SetStartKind(value);
        }
        get
        {
            return mStartTime;
        }
    }

    public double EndTime
    {
        set
        {
            SetEndTime(value);
        }
        get
        {
            return mEndTime;
        }
    }

    public byte GameKind
    {
        set
        {
            SetGameKind(value);
        }
        get
        {
            return mGameKind;
        }
    }

    public string PicName
    {
        set
        {
            SetPicName(value);
        }
        get { return mPicName; }
    }

    public string Detail
    {
        set
        {
            SetDetail( value );
        }
        get { return mDetail; }
    }

    public bool IsSelect
    {
        set
        {
            SetIsSelect(value);
        }
        get
        {
            return mIsSelect;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Activity);

        // These two are found by scene path rather than under this item, so every item points at
        // the same title texture and loading object, and each item's Awake adds an OUILoading to
        // it.
        mTexture = GameObject.Find("Panel_Activity/Panel_Info/Title_Activity").GetComponent<UITexture>();
        mLoading = GameObject.Find( "Panel_Activity/Panel_Info/Loading" ).gameObject.AddComponent<OUILoading>();
        mButtonName = transform.Find("Text").GetComponent<UILabel>();

        // Background1 is the selected look and starts hidden, while Background2 is the unselected
        // look.
        mBackground1 = transform.Find("Background1").gameObject;
        mBackground1.SetActive(false);

        mBackground2 = transform.Find("Background2").gameObject;

        mMark = transform.Find("Mark").gameObject;
        // The mark is optional. If it starts inactive, the reference is dropped so SetIsSelect
        // never shows it; otherwise it is hidden until selection.
        if(mMark.activeSelf == false)
            mMark = null;
        else
            mMark.SetActive(false);

        if(mButtonName != null)
        {
            mButtonName.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
            mButtonName.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        }

        mUI.OnUIClick(this.gameObject, Button_Select);
    }

    private TUI_Activity GetUI()
    {
        return (TUI_Activity) mUI;
    }

    private void SetName(string vName)
    {
        // The name is resolved through GetDataGameString before display, so mName holds the
        // resolved text, not the key.
        mName = Const_Common.GetDataGameString(vName);
        mButtonName.text = mName;
    }

    private void SetStartKind(double vStartTime)
    {
        mStartTime = vStartTime;
    }

    private void SetEndTime(double vEndTime)
    {
        mEndTime = vEndTime;
    }

    private void SetGameKind(byte vGameKind)
    {
        mGameKind = vGameKind;
    }

    private void SetPicName( string vPicName )
    {
        mPicName = vPicName;
    }

    /// <summary>
    /// The picture loads into the shared title texture using the name passed in; the PicName setter
    /// only stores its value.
    /// </summary>
    public void UpdatePic( string vPicName )
    {
        if( mTexture != null )
            LoadIcon( vPicName, SetIcon );
    }

    private void SetDetail( string vDetail )
    {
        mDetail = Const_Common.GetDataGameString( vDetail );
    }

    private void SetIcon( Texture vTex )
    {
        if( mTexture != null )
            mTexture.mainTexture = vTex;

        mLoading.IsLoading = false;
    }

    /// <summary>
    /// With the button, CheckEnterButoon has already set a clip region centred at -10 and 240 high.
    /// Without it, the comment area becomes centred at -45 and 310 high to fill the freed space.
    /// </summary>
    private void SetUI( bool vBool )
    {
        if( vBool )
        {
            UI.BTN_Enter.SetActive( true );
        }
        else
        {
            UI.Panel_Comment.baseClipRegion = new Vector4( 0, -45f, 530f, 310 );
            UI.BTN_Enter.SetActive( false );
        }
    }

    private void LoadIcon(string vName, EVT_SetTex1 vCallback)
    {
        // The texture is cleared first so an old picture never shows while loading. An empty or
        // null name leaves it blank and does not turn the loading indicator on.
        mTexture.mainTexture = null;
        if(vName == null || vName == "")
            return;

        mLoading.IsLoading = true;

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // The coroutine runs on CoroutineMgr rather than this object and is only started while
        // this item is active.
        if(gameObject.activeSelf == true)
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(vPath, "Mat_Activity", vName, vCallback));
    }

    private void Button_Select(object vObject)
    {
        // The order matters: the list selection is updated before the enter button and detail text
        // are set for this item.
        UI.Panel_Info.transform.localPosition = new Vector3( 110f, -20f, 0f );
        UI.ActivityList.SelectIndex = Index;

        // The enter button is considered only when the role's game kind is Lottery; otherwise it
        // is hidden.
        if( GameInfo.RoleMgr.GameKind == eGameKind.Lottery )
            SetUI( CheckEnterButoon() );
        else
            SetUI( false );

        if( UI.Text != null )
            UI.Text.text = mDetail;
    }

    private bool CheckEnterButoon()
    {
        System.DateTime vTime = GameInfo.GameMgr.ServerTime;
        double vTimeMin = vTime.ToOADate();       

        // The button label is set before the ShowOnly check, so its text updates even when the
        // button stays hidden.
        SetButtonName( mGameKind );

        if( mGameKind == eLobbyGameKind.ShowOnly )
            return false;

        // The window is half-open. For example, with start 100.0 and end 101.5, now 101.5 returns
        // false.
        if( vTimeMin >= mStartTime && vTimeMin < mEndTime )
        {
            UI.Panel_Comment.baseClipRegion = new Vector4( 0, -10f, 530f, 240f );
            return true;
        }


        return false;
    }

    private void SetIsSelect(bool vBool)
    {
        mIsSelect = vBool;

        // Background1 and the mark follow selection and Background2 shows the opposite. The label
        // colours then switch between the Click and UnClick tab colours.
        if(mBackground1 != null)
            mBackground1.SetActive(vBool);

        if(mBackground2 != null)
            mBackground2.SetActive(!vBool);

        if(mMark != null)
            mMark.SetActive(vBool);

        if(mButtonName == null)
            return;

        if(vBool)
        {
            mButtonName.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
            mButtonName.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
        }
        else
        {
            mButtonName.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
            mButtonName.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        }
    }

    private void SetButtonName( int vKind )
    {
        // The text id is offset from UI.Activity_Num: +1 for the listed game and lottery kinds, +2
        // for coupon and market, +3 for MatchJLC. Any other kind leaves the previous text.
        switch( vKind )
        {
            case eLobbyGameKind.RegisterGame:
            case eLobbyGameKind.Carreer:
            case eLobbyGameKind.TeacherAct:
            case eLobbyGameKind.Selection:
            case eLobbyGameKind.Rank:
            case eLobbyGameKind.MyMythSpiritUpdate:
            case eLobbyGameKind.LotteryBT:
            case eLobbyGameKind.MoonDish:
            case Const_Lottery.GKC_BALL:
            case Const_Lottery.GKC_ROULETTE:
            case Const_Lottery.GKC_CLASSIC:
            case Const_Lottery.GKC_LINE_100:
            case Const_Lottery.GKC_WEEK:
            case Const_Lottery.GKC_FISH:
            case Const_Lottery.GKC_PACMAN:
            case Const_Lottery.GKC_CARBAO:
            case Const_Lottery.GKC_RTK:
            case Const_Lottery.GKC_TSOZ:
            case Const_Lottery.GKC_WOLF:
            case Const_Lottery.GKC_CARREER:
            case eLobbyGameKind.ActCGame:
                UI.Tex_Enter.text = Const_Common.GetDataString(UI.Activity_Num + 1);
                break;

            case eLobbyGameKind.FindCoupon:
            case eLobbyGameKind.ActScoreMarket:
                UI.Tex_Enter.text = Const_Common.GetDataString(UI.Activity_Num + 2);
                break;

            case eLobbyGameKind.MatchJLC:
                UI.Tex_Enter.text = Const_Common.GetDataString(UI.Activity_Num + 3);
                break;
        }
    }

    /// <summary>
    /// Runs the click path with a null sender to select this item from code.
    /// </summary>
    public void Init()
    {
        Button_Select(null);
    }
}
