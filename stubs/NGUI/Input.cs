// Replacement for the NGUI widget kit: value widgets (UIInput, UIPopupList, UIProgressBar, UISlider, UIScrollBar).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>A text field: holds its value, shows it on its label, runs onChange when it changes and
/// onSubmit when it is submitted.</summary>
public class UIInput : MonoBehaviour
{
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name, LoginName }

    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public Validation validation = Validation.None;
    public int characterLimit;
    public Color activeTextColor = Color.white;
    public Color caretColor = new Color(1f, 1f, 1f, 0.8f);
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private string mValue = "";
    [SerializeField] private string mDefaultText = "";
    private bool mInit;

    public string value
    {
        get { Init(); return mValue; }
        set { Init(); Set(value); }
    }

    public string text
    {
        get { return value; }
        set { this.value = value; }
    }

    /// <summary>What the label shows while the field is empty and not selected.</summary>
    public string defaultText
    {
        get { Init(); return mDefaultText; }
        set { Init(); mDefaultText = value ?? ""; UpdateLabel(); }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value) UICamera.selectedObject = gameObject;
            else if (selection == this) UICamera.selectedObject = null;
        }
    }

    // The prefab's field has its label from the start (code reads input.label right after GetComponent).
    private void Awake() { Init(); }

    private void Init()
    {
        if (mInit) return;
        mInit = true;
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label != null) mDefaultText = label.text;
    }

    private void Set(string v)
    {
        v = v ?? "";
        if (mValue == v) return;
        mValue = v;
        UpdateLabel();
        UIInput before = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = before; }
    }

    private void UpdateLabel()
    {
        if (label == null) return;
        label.text = (mValue.Length == 0 && selection != this) ? mDefaultText : mValue;
    }

    /// <summary>Runs the onSubmit callbacks with current set to this field.</summary>
    public void Submit()
    {
        UIInput before = current;
        current = this;
        try { EventDelegate.Execute(onSubmit); }
        finally { current = before; }
    }

    /// <summary>Takes typed text the way the field accepts keys: characters the validation refuses
    /// are dropped and the text stops at characterLimit.</summary>
    public string Validate(string text)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char ch in text ?? "")
        {
            if (characterLimit > 0 && sb.Length >= characterLimit) break;
            char c = Validate(sb.ToString(), ch);
            if (c != 0) sb.Append(c);
        }
        return sb.ToString();
    }

    private char Validate(string before, char ch)
    {
        switch (validation)
        {
            case Validation.Integer:
                if (char.IsDigit(ch) || (ch == '-' && before.Length == 0)) return ch;
                return (char)0;
            case Validation.Float:
                if (char.IsDigit(ch) || (ch == '-' && before.Length == 0) || (ch == '.' && before.IndexOf('.') < 0)) return ch;
                return (char)0;
            case Validation.Alphanumeric:
            case Validation.LoginName:
                return (ch < 128 && char.IsLetterOrDigit(ch)) ? ch : (char)0;
            case Validation.Username:
                return (ch < 128 && (char.IsLetterOrDigit(ch) || ch == '_')) ? char.ToLowerInvariant(ch) : (char)0;
            case Validation.Name:
                if (char.IsLetter(ch)) return before.Length == 0 || before[before.Length - 1] == ' ' ? char.ToUpperInvariant(ch) : ch;
                return (ch == ' ' && before.Length > 0 && before[before.Length - 1] != ' ') ? ch : (char)0;
        }
        return ch;
    }

    private void OnSelect(bool isSelected)
    {
        Init();
        if (isSelected) selection = this;
        else if (selection == this) selection = null;
        UpdateLabel();
    }
}

/// <summary>A drop-down list: holds its items and the selected one, and runs onChange when one is picked.</summary>
public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public UIFont bitmapFont;
    public Font trueTypeFont;
    public int fontSize = 16;
    /// <summary>Vertical shift of the opened list, set by the project's lists.</summary>
    public float FixY;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private string mSelectedItem;
    private bool mOpen;

    public bool isOpen { get { return mOpen; } }

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            mSelectedItem = value;
            if (value == null) return;
            UIPopupList before = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = before; }
        }
    }

    public void AddItem(string text) { items.Add(text); }

    public void Clear() { items.Clear(); }

    public void Show() { if (enabled && items.Count > 0) mOpen = true; }

    public void Close() { mOpen = false; }

    /// <summary>Picks one of the items, as a click on it in the opened list does; false when it is not one of them.</summary>
    public bool Select(string item)
    {
        if (!enabled || !items.Contains(item)) return false;
        mOpen = false;
        value = item;
        return true;
    }

    private void OnClick()
    {
        if (mOpen) Close();
        else Show();
    }
}

/// <summary>A bar with a value from 0 to 1; runs onChange when the value changes.</summary>
public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int numberOfSteps;
    public UIWidget foregroundWidget;

    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float before = this.value;
            mValue = Mathf.Clamp01(value);
            float after = this.value;
            if (before == after) return;
            UIBasicSprite fill = foregroundWidget as UIBasicSprite;
            if (fill != null && fill.type == UIBasicSprite.Type.Filled) fill.fillAmount = after;
            UIProgressBar was = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = was; }
        }
    }
}

/// <summary>A bar the player drags to set a value.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>The bar beside a scrolling view; barSize is the part of the content in view.</summary>
public class UIScrollBar : UIProgressBar
{
    private float mSize = 1f;

    public float barSize
    {
        get { return mSize; }
        set { mSize = Mathf.Clamp01(value); }
    }
}
