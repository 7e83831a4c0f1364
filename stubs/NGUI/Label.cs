// Replacement for the NGUI widget kit: text (UILabel, NGUIText, UITextList).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>Text measuring and colour codes. Glyph art is not here, so a wide (CJK) character counts
/// as fontSize wide and any other as half of it.</summary>
public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    /// <summary>"RRGGBB" of a colour, upper case.</summary>
    public static string EncodeColor24(Color c)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f);
        int g = Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f);
        int b = Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
    }

    /// <summary>The colour written as six hex digits at offset (alpha 1); black when they are not hex.</summary>
    public static Color ParseColor24(string text, int offset)
    {
        if (text == null || offset < 0 || offset + 6 > text.Length) return Color.black;
        int v;
        if (!int.TryParse(text.Substring(offset, 6), System.Globalization.NumberStyles.HexNumber, null, out v)) return Color.black;
        return new Color(((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f, 1f);
    }

    /// <summary>The text without [..] codes: colours [RRGGBB], [RRGGBBAA], [-], [b] [i] [u] [s] [c] [sub] [sup], [url=..] and their ends.</summary>
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0) return text;
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; )
        {
            int len = text[i] == '[' ? SymbolLength(text, i) : 0;
            if (len > 0) { i += len; continue; }
            sb.Append(text[i++]);
        }
        return sb.ToString();
    }

    private static int SymbolLength(string text, int i)
    {
        int close = text.IndexOf(']', i);
        if (close < 0) return 0;
        string code = text.Substring(i + 1, close - i - 1);
        switch (code)
        {
            case "-": case "b": case "i": case "u": case "s": case "c": case "sub": case "sup":
            case "/b": case "/i": case "/u": case "/s": case "/c": case "/sub": case "/sup": case "/url":
                return code.Length + 2;
        }
        if (code.StartsWith("url=")) return code.Length + 2;
        if (code.Length == 6 || code.Length == 8)
        {
            foreach (char ch in code) if (!System.Uri.IsHexDigit(ch)) return 0;
            return code.Length + 2;
        }
        return 0;
    }

    public static int CharWidth(char ch, int fontSize)
    {
        return ch >= 0x1100 ? fontSize : (fontSize + 1) / 2;
    }

    public static int LineWidth(string line, int fontSize)
    {
        int w = 0;
        foreach (char ch in line) w += CharWidth(ch, fontSize);
        return w;
    }

    /// <summary>Splits text into lines at newlines and, when maxWidth > 0, wherever a line would pass maxWidth.</summary>
    public static List<string> WrapLines(string text, int fontSize, int maxWidth)
    {
        List<string> lines = new List<string>();
        foreach (string para in (text ?? "").Split('\n'))
        {
            if (maxWidth <= 0) { lines.Add(para); continue; }
            StringBuilder line = new StringBuilder();
            int w = 0;
            foreach (char ch in para)
            {
                int cw = CharWidth(ch, fontSize);
                // Lines break at whichever character would pass maxWidth, even in the middle of a
                // word. NGUI's wrapping goes back to the last space where it can.
                if (w + cw > maxWidth && line.Length > 0)
                {
                    lines.Add(line.ToString());
                    line.Length = 0;
                    w = 0;
                }
                line.Append(ch);
                w += cw;
            }
            lines.Add(line.ToString());
        }
        return lines;
    }
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    [SerializeField] private string mText = "";
    [SerializeField] private int mFontSize = 16;
    [SerializeField] private Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] private int mMaxLineCount;

    public UIFont bitmapFont;
    public Font trueTypeFont;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public bool supportEncoding = true;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public int spacingX;
    public int spacingY;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            mFontSize = Mathf.Max(0, value);
            ProcessText();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ProcessText();
        }
    }

    /// <summary>Most lines shown; 0 is no limit.</summary>
    public int maxLineCount
    {
        get { return mMaxLineCount; }
        set
        {
            mMaxLineCount = Mathf.Max(0, value);
            ProcessText();
        }
    }

    public override int width
    {
        get { return base.width; }
        set
        {
            base.width = value;
            if (mOverflow == Overflow.ResizeHeight) ProcessText();
        }
    }

    public int lineHeight { get { return mFontSize + spacingY; } }

    /// <summary>The text as shown: codes removed when encoding is on.</summary>
    public string printedText { get { return supportEncoding ? NGUIText.StripSymbols(mText) : mText; } }

    /// <summary>Labels that resize with their text take the text's size.</summary>
    private void ProcessText()
    {
        // Shrink and clamp labels keep their size and text here. NGUI shrinks the printed font or
        // cuts the text so that it fits the widget.
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
        List<string> lines = NGUIText.WrapLines(printedText, mFontSize, mOverflow == Overflow.ResizeHeight ? mWidth : 0);
        if (mMaxLineCount > 0 && lines.Count > mMaxLineCount) lines.RemoveRange(mMaxLineCount, lines.Count - mMaxLineCount);
        if (mOverflow == Overflow.ResizeFreely)
        {
            int w = 0;
            foreach (string l in lines) w = Mathf.Max(w, NGUIText.LineWidth(l, mFontSize) + spacingX * l.Length);
            base.width = w;
        }
        base.height = lines.Count * mFontSize + (lines.Count - 1) * spacingY;
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        ProcessText();
    }
}

/// <summary>A scrolling list of paragraphs shown through one label.</summary>
public class UITextList : MonoBehaviour
{
    public enum Style { Text, Chat }

    protected class Paragraph
    {
        public string text;
        public string[] lines;
    }

    public UILabel textLabel;
    public UIProgressBar scrollBar;
    public Style style = Style.Text;
    public int paragraphHistory = 100;

    protected BetterList<Paragraph> mParagraphs = new BetterList<Paragraph>();
    protected float mScroll;
    protected int mTotalLines;

    public bool isValid { get { return textLabel != null; } }

    /// <summary>0 shows the first lines, 1 the last.</summary>
    public float scrollValue
    {
        get { return mScroll; }
        set
        {
            value = Mathf.Clamp01(value);
            if (isValid && mScroll != value)
            {
                mScroll = value;
                if (scrollBar != null) scrollBar.value = value;
                UpdateVisibleText();
            }
            else mScroll = value;
        }
    }

    /// <summary>How many lines the label has room for.</summary>
    protected int visibleLines
    {
        get
        {
            if (textLabel == null) return 0;
            int n = Mathf.Max(1, textLabel.height / Mathf.Max(1, textLabel.lineHeight));
            if (textLabel.maxLineCount > 0) n = Mathf.Min(n, textLabel.maxLineCount);
            return n;
        }
    }

    public void Add(string text)
    {
        Paragraph para;
        if (mParagraphs.size < paragraphHistory) para = new Paragraph();
        else
        {
            para = mParagraphs[0];
            mParagraphs.RemoveAt(0);
        }
        para.text = text;
        mParagraphs.Add(para);
        Rebuild();
    }

    public void Clear()
    {
        mParagraphs.Clear();
        Rebuild();
    }

    /// <summary>Breaks every paragraph into lines as wide as the label.</summary>
    protected void Rebuild()
    {
        if (!isValid) return;
        mTotalLines = 0;
        for (int i = 0; i < mParagraphs.size; i++)
        {
            Paragraph p = mParagraphs[i];
            string shown = textLabel.supportEncoding ? NGUIText.StripSymbols(p.text) : p.text;
            p.lines = NGUIText.WrapLines(shown, textLabel.fontSize, textLabel.width).ToArray();
            mTotalLines += p.lines.Length;
        }
        if (scrollBar is UIScrollBar)
            ((UIScrollBar)scrollBar).barSize = mTotalLines == 0 ? 1f : 1f - Mathf.Max(0, mTotalLines - visibleLines) / (float)mTotalLines;
        UpdateVisibleText();
    }

    /// <summary>Puts the lines that the scroll value shows into the label.</summary>
    protected void UpdateVisibleText()
    {
        if (!isValid) return;
        int shown = visibleLines;
        int hidden = Mathf.Max(0, mTotalLines - shown);
        int offset = Mathf.RoundToInt(mScroll * hidden);
        StringBuilder sb = new StringBuilder();
        int index = 0, count = 0;
        for (int i = 0; i < mParagraphs.size && count < shown; i++)
        {
            string[] lines = mParagraphs[i].lines;
            if (lines == null) continue;
            foreach (string line in lines)
            {
                if (index++ < offset) continue;
                if (count == shown) break;
                if (count++ > 0) sb.Append('\n');
                sb.Append(line);
            }
        }
        textLabel.text = sb.ToString();
    }
}
