/*
 * Shows one label/value row of the user-info screen: a title, a value string, an optional icon and
 * a striped background. ColorCode is a prefix added to both texts at the moment Title or String is
 * set, so it must be assigned first. Assigning Kind copies Text into the displayed String, so Kind
 * comes last. SetIndex alternates the background sprite by row parity.
 */
using UnityEngine;

public class OUIPersonInfo : OUIBaseInfo
{
    private UISprite mBackground;
    private UISprite mIcon;

    private UILabel mTitle;
    private UILabel mString;

    private string mColorCode = string.Empty;

    private long mValue;

    private string mText = string.Empty;
    private string mIconName = string.Empty;

    private ePerson mKind;

    public string ColorCode
    {
        get
        {
            return (mColorCode);
        }
        set
        {
            SetColorCode(value);
        }
    }

    public string Title
    {
        get
        {
            return (mTitle.text);
        }
        set
        {
            SetTitle(value);
        }
    }

    public string String
    {
        set{ SetString(value); }
        get{ return (mString.text);}
    }
    
    public long Value
    {
        set{ SetValue(value); }
        get{ return (mValue); }
    }

    public string Text
    {
        get
        {
            return (mText);
        }
        set
        {
            SetText(value);
        }
    }
    
    public string IconName
    {
        get
        {
            return (mIconName);
        }
        set
        {
            SetIconName(value);
        }
    }
    
    public ePerson Kind
    {
        get
        {
            return (mKind);
        }
        set
        {
            SetKind(value);
        }
    }

    //--------------------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        mBackground = transform.Find("Background").GetComponent<UISprite>();
        mIcon = transform.Find("Icon").GetComponent<UISprite>();

        mTitle = transform.Find("Title").GetComponent<UILabel>();
        mString = transform.Find("Text").GetComponent<UILabel>();

        // For language kind 2, the title is widened to 260 and the value text is moved to x 235.
        if(GameInfo.LangKind == 2)
        {
            mTitle.width = 260;
            mString.transform.localPosition =new Vector3(235,0);
        }
    }

    //--------------------------------------------------------------------
    protected override void SetIndex(int vIndex)
    {
        base.SetIndex(vIndex);

        // Even rows get background 01 and odd rows get 02, so rows 0, 1 and 2 read 01, 02, 01.
        if (vIndex % 2 == 0)
        {
            mBackground.spriteName = "UI_info0518_mainbg01";
        }
        else
        {
            mBackground.spriteName = "UI_info0518_mainbg02";
        }
    }

    private void SetColorCode(string vColorCode) { mColorCode = vColorCode; }

    private void SetTitle(string vTitle)
    {
        if (mTitle != null)
        {
            // The prefix is applied once here; changing ColorCode afterwards does not repaint the
            // title. The Title getter returns the text with the prefix included.
            mTitle.text =ColorCode+ vTitle;
        }
    }

    private void SetString(string vString)
    {
        if (mString != null)
        {
            mString.text = ColorCode+vString;
        }
    }

    private void SetValue(long vValue) { mValue = vValue; }

    private void SetText(string vText) { mText = vText; }
    
    private void SetIconName(string vIconName)
    {
        mIconName = vIconName;
        
        // Only the empty string hides the icon. Any other value, null included, activates it with
        // that sprite name.
        if(mIconName!="")
        {
            if (mIcon != null)
            {
                mIcon.gameObject.SetActive(true);
                mIcon.spriteName = vIconName;
            }
        }
        else
        {
            if (mIcon != null)
            {
                mIcon.gameObject.SetActive(false);
            }
        }
    }

    private void SetKind(ePerson vKind)
    {
        mKind = vKind;

        // Passes the stored Text through the String setter, so the shown text is ColorCode plus
        // Text as they stand now.
        String = Text;
    }
    private string GetLevelString(string vString)
    {
        // Looks up level data keyed by Value as a decimal string (12 becomes "12") and returns its
        // Name.
        return GameInfo.DataMgr.Data_Level.GetDataByKey(Value.ToString()).Name;
    }
}
