using UnityEngine;

/// <summary>
/// Unity's UITextList canot use bitmap font. therefore , we make another script to instead of it.
/// 
/// <para> usage: </para>
/// use AddMsg(str) instead of Addtext.
/// set IsSymbol to change font detemine whitch font will be use.
/// 
/// UITextList can scrolling message. this script derive from it, you could see their class member for detail function.
/// </summary>
public class OUITextList : UITextList
{
    private bool mIsSymbol;
    private float mLabelW;
    private float mLabelH;
    private float mFontSize;

    /// <summary>
    /// Chinese:false, symbol:true
    /// </summary>
    public bool IsSymbol
    {
        get { return mIsSymbol; }
        set { SetIsSymbol(value); }
    }

    private void Start()
    {
        // Falls back to the first child label when none is set.
        if (textLabel == null)
        {
            textLabel = GetComponentInChildren<UILabel>();
        }

        if (textLabel != null)
        {
            mLabelW = textLabel.width;
            mLabelH = textLabel.height;
            mFontSize = textLabel.fontSize;
        }

        if (scrollBar != null)
        {
            EventDelegate.Add(scrollBar.onChange, OnScrollBar);
        }

        // Runs even when no label was found, so a missing label throws here.
        textLabel.overflowMethod = UILabel.Overflow.ClampContent;

        if (style == Style.Chat)
        {
            textLabel.pivot = UIWidget.Pivot.BottomLeft;
            // Chat style is anchored at the bottom, so it starts scrolled to the newest line;
            // other styles start at the top.
            scrollValue = 1f;
        }
        else
        {
            textLabel.pivot = UIWidget.Pivot.TopLeft;
            scrollValue = 0f;
        }
    }

    private void OnScrollBar()
    {
        // Reads the value from whichever scrollbar sent the change event.
        mScroll = UIProgressBar.current.value;
        UpdateVisibleText();
    }

    /// <summary>
    /// Changing the font does not convert lines already added; only later AddMsg calls use the new
    /// conversion.
    /// </summary>
    private void SetIsSymbol(bool vIsSymbol)
    {
        mIsSymbol = vIsSymbol;

        if (mIsSymbol)
        {
            textLabel.bitmapFont = GameInfo.GameMgr.Word_Symbol;
        }
        else
        {
            textLabel.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
        }
    }

    /// <summary>
    /// convert message for the current font
    /// </summary>
    /// <param name="vMsg">full string</param>
    /// <returns>converted string</returns>
    private string HandleString(string vMsg)
    {
        if (mIsSymbol == false)
        {
            return Tools.ChangeToWord(vMsg);
        }
        else
        {
            return Tools.ChangeToSymbol(vMsg);
        }
    }

    /// <summary>
    /// add message to list
    /// 
    /// use this function instead of  NGUI's Addtext
    /// </summary>
    /// <param name="text">message string</param>
    public void AddMsg(string text)
    {
        AddMsg(text, true);
    }

    /// <summary>
    /// add message to list
    /// , this function must use which derive from UITextList
    /// </summary>
    /// <param name="text"></param>
    /// <param name="updateVisible"></param>
    protected void AddMsg(string text, bool updateVisible)
    {
        #region 調整多行問題

        // Once paragraphHistory is reached, the oldest paragraph is reused as the new one, so the
        // list never grows past that size; a limit of zero still keeps one line.
        Paragraph para = null;

        if (mParagraphs.size < paragraphHistory)
        {
            para = new Paragraph();
        }
        else
        {
            para = mParagraphs[0];
            mParagraphs.RemoveAt(0);
        }

        // Text is converted to the current font's character set before it is stored.
        para.text = HandleString(text);

        mParagraphs.Add(para);

        // Rebuilds every time, whatever updateVisible says.
        Rebuild();
        #endregion
    }
}
