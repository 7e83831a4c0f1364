/*
 * Shows one chat bubble at a time on a three-slot vertical track. Add turns an incoming
 * rUIChatItem into colored text and an emoticon line, sizes the labels, background and collider to
 * fit the text, and fades the bubble in. Each frame, Update counts down a 300-second hold and then
 * starts a one-second fade. It sets the stage back to None once the alpha tween reaches zero, and
 * finishes any slot-to-slot move begun by Move. Const_Chat holds the layout limits and
 * emoticon-set tables this code reads.
 */
using UnityEngine;
using LanmeLor.Memory;
public static class Const_Chat
{
    /// <summary>
    /// Number of vertical slots a bubble can sit in; GetNextPot wraps the slot index back to 0
    /// after the last one, and Awake builds one position per slot.
    /// </summary>
    public const int mMaxLine = 3;
    public const float mLineOffsetY = 45f;
    /// <summary>
    /// Bounds for the label width Add derives from the text; the background is always drawn 10
    /// wider than the label.
    /// </summary>
    public const int mMinContentWidth = 110;
    public const int mMaxContentWidth = 500;
    /// <summary>
    /// Cap on the click collider's width, applied even when the background is wider.
    /// </summary>
    public const int mMaxCollierWidth = 280;

    public const int mButtonConut = 2;
    public const float mScaleX = 1f;
    public const float mScaleY = 1f;
    public const float mPosX = -235f;

    // VIP frames of the chat heads, the VIP levels of Const_Common.VIPNAME (1 copper, 2 silver, 3 gold).
    public enum VipLevel
    {
        Copper = 1,
        Silver = 2,
        Gold = 3,
    }

    // Emoticon sets (SymbolName's index); PK is the first, the default set.
    public enum SymbolKind
    {
        PK = 0,
    }
    /// <summary>
    /// SymbolName, SymbolPos and SymbolBundleName are parallel tables of the same length, so one
    /// emoticon-set index selects an entry from each.
    /// </summary>
    public static string[] SymbolName = new string[]
    {
        "Chat_Symbol",
        "Cyclops"
    };

    public static Vector2[] SymbolPos = new Vector2[]
        {
            new Vector2(-145f,365f),
            new Vector2(17f,365f)
        };

    public static string[] SymbolBundleName = new string[]
        {
            "Mat_Symbol00",
            "Mat_Symbol01"
        };
}
public class OBaseChatInfo : MonoBehaviour
{
    /// <summary>
    /// Moves from None to Show in Add, then to FadeOut in FadeOut, then back to None in
    /// CheckOverFadeOut or Recover.
    /// </summary>
    eChatStage mStage;
    int mPosIdx;
    bool mIsMove;
    Vector3[] mPostion;
    /// <summary>
    /// -1 means no countdown is running; while the stage is Show, a value of -1 is what lets
    /// FadeOut start.
    /// </summary>
    float mDelayTime = -1f;

    UITexture mBackground;
    UILabel mWord;
    UILabel mSymbol;
    BoxCollider mCollider;
    public OUIChat mUI;

    public eChatStage Stage { get { return mStage; } set { mStage = value; } }
    public int PosIdx { get { return mPosIdx; } set { mPosIdx = value; } }
    void Awake()
    {
        mDelayTime = -1f;
        mStage = eChatStage.None;
        mPostion = new Vector3[Const_Chat.mMaxLine];
        for (int i = 0; i < Const_Chat.mMaxLine; i++)
        {
            // Slots rise by 45 from -25: slot 0 is at y -25, slot 1 at 20 and slot 2 at 65.
            float tPosY = 0f - (25) + i * Const_Chat.mLineOffsetY;
            mPostion[i] = new Vector3(0f, tPosY, 0f);
        }
        mWord = transform.Find("Word").GetComponent<UILabel>();
        mWord.bitmapFont = GameInfo.GameMgr.Word_Chinese02;
        mWord.applyGradient = false;
        mWord.effectStyle = UILabel.Effect.Outline;
        mSymbol = transform.Find("Symbol").GetComponent<UILabel>();
        mSymbol.bitmapFont = GameInfo.GameMgr.Word_Symbol;
        mSymbol.applyGradient = false;
        mSymbol.effectStyle = UILabel.Effect.Outline;
        mBackground = transform.Find("Background").GetComponent<UITexture>();
        mBackground.pivot = UIWidget.Pivot.Left;
        mCollider = transform.GetComponent<BoxCollider>();


        // A zero-length alpha tween makes the bubble invisible at once, so nothing shows until Add
        // fades it in.
        TweenAlpha.Begin(gameObject, 0f, 0f);
    }
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // The timer ticks before FadeOut checks it, so the fade starts on the same frame the timer
        // drops back to -1.
        UpdateDelayTime();
        FadeOut();
        CheckOverFadeOut();
        CheckMove();
    }

    void OnDestroy()
    {
        if (GameInfo.ChatMgr != null)
        {
            GameInfo.ChatMgr.Chat = null;
        }

        mWord = null;
        mSymbol = null;
    }

    public void Add(rUIChatItem vItem)
    {
        TUI_ChatWindows tTempUI = (TUI_ChatWindows)GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        if (tTempUI != null)
        {
            // While the full chat window is open, incoming items are dropped: no text is set and
            // the hold timer is not restarted.
            if (tTempUI.OpenChatWindow)
            {
                return;
            }
        }

        // Hold time in seconds before the fade begins; UpdateDelayTime counts it down by frame
        // time.
        mDelayTime = 300f;
        mStage = eChatStage.Show;

        mWord.text = Tools.ChangeToWord(ChangeToReceive(vItem));
        mSymbol.text = Tools.ChangeToSymbol(ChangeToReceive(vItem));
        // Estimates width after stripping bracketed color codes such as [FFFF00]: if
        // GetStringLength gives 9 and fontSize is 24, then (9+1)*24/2 = 120, which falls within
        // the bounds, so the labels get width 120 and the background 130.
        int tMinLength = (Tools.GetStringLength(System.Text.RegularExpressions.Regex.Replace(mWord.text, "\\[[^]]+\\]", "")) + 1) * mWord.fontSize / 2;

        if (tMinLength < Const_Chat.mMinContentWidth)
        {
            mWord.width = Const_Chat.mMinContentWidth;
            mSymbol.width = Const_Chat.mMinContentWidth;
            mBackground.width = Const_Chat.mMinContentWidth + 10;
        }
        else if (tMinLength > GetMaxContentWidth())
        {
            mWord.width = GetMaxContentWidth();
            mSymbol.width = GetMaxContentWidth();
            mBackground.width = GetMaxContentWidth() + 10;
        }
        else
        {
            mWord.width = tMinLength;
            mSymbol.width = tMinLength;
            mBackground.width = tMinLength + 10;
        }

        // The collider keeps its height, takes the background width capped at 280, and is centered
        // at round(-124 + width/2) so its left edge stays at -124; width 130 gives center -59.
        float tColliderY = mCollider.size.y;
        float tColliderX = mBackground.width;
        if (tColliderX > Const_Chat.mMaxCollierWidth)
        {
            tColliderX = Const_Chat.mMaxCollierWidth;
        }
        float tCenter = Mathf.Round((-124f) + (tColliderX / 2f));
        mCollider.size = new Vector3(tColliderX, tColliderY, 0f);
        mCollider.center = new Vector3(tCenter, 0f, 0f);

        mPosIdx = 0;
        mIsMove = false;
        // Tips items keep their current position; every other kind restarts at slot 0.
        if (vItem.Kind != (int)eChatKind.Tips)
        {
            transform.localPosition = mPostion[0];
        }
        TweenAlpha.Begin(gameObject, 0.1f, 1f);
    }

    /// <summary>
    /// Some RoleMgr.GameKind values get a narrower cap of 300 or 250; any other kind uses
    /// Const_Chat.mMaxContentWidth.
    /// </summary>
    int GetMaxContentWidth()
    {
        if (GameInfo.RoleMgr.GameKind == 114)
        {
            return 300;
        }
        if (GameInfo.RoleMgr.GameKind == 15)
        {
            return 300;
        }
        if (GameInfo.RoleMgr.GameKind == 17)
        {
            return 300;
        }
        if (GameInfo.RoleMgr.GameKind == 19)
        {
            return 250;
        }
        if (GameInfo.RoleMgr.GameKind == 202)
        {
            return 250;
        }
        return Const_Chat.mMaxContentWidth;
    }

    /// <summary>
    /// Starts a half-second tween to the next slot, also fading out when that slot is 2. mIsMove
    /// blocks further calls until CheckMove sees the bubble arrive.
    /// </summary>
    public void Move()
    {
        if (mIsMove)
        {
            return;
        }
        int tNextPosIdx = GetNextPot();

        TweenPosition.Begin(this.gameObject, 0.5f, mPostion[tNextPosIdx]);
        if (tNextPosIdx == 2)
        {
            TweenAlpha.Begin(gameObject, 0.5f, 0f);
        }
        mIsMove = true;
    }

    void CheckMove()
    {
        if (!mIsMove)
        {
            return;
        }
        int tNextPosIdx = GetNextPot();
        // Arrival is judged by y alone. Once the bubble is at or above the target slot's height,
        // the index advances, and reaching slot 2 hides and resets the bubble through Recover.
        if (transform.localPosition.y >= mPostion[tNextPosIdx].y)
        {
            mIsMove = false;
            mPosIdx = tNextPosIdx;
            if (mPosIdx == 2)
            {
                Recover();
            }
        }
    }

    int GetNextPot()
    {
        // Cycles 0 → 1 → 2 → 0.
        int tData = mPosIdx + 1;
        if (tData >= Const_Chat.mMaxLine)
        {
            tData = 0;
        }
        return tData;
    }

    void FadeOut()
    {
        if (!CheckFadeOut())//判断等待时间 和 当前状态
        {
            return;
        }
        TweenAlpha.Begin(gameObject, 1f, 0f);
        mStage = eChatStage.FadeOut;
    }
    bool CheckFadeOut()
    {
        // Fading starts only from Show with the timer back at -1; the -1 that Awake sets does not
        // trigger it because the stage is still None.
        if (mStage != eChatStage.Show)
        {
            return false;
        }
        if (mDelayTime != -1f)
        {
            return false;
        }

        return true;
    }
    void CheckOverFadeOut()
    {
        if (Stage != eChatStage.FadeOut)
        {
            return;
        }
        // Reads the TweenAlpha component that TweenAlpha.Begin leaves on the object; the stage
        // returns to None only once its value is exactly 0.
        TweenAlpha tAlpah = transform.GetComponent<TweenAlpha>();
        if (tAlpah == null)
        {
            return;
        }
        if (tAlpah.value == 0f)
        {
            Stage = eChatStage.None;
            mIsMove = false;
        }
    }

    public void Recover()
    {
        // A zero-length tween hides the bubble at once rather than fading it.
        TweenAlpha.Begin(gameObject, 0f, 0f);
        Stage = eChatStage.None;
        mIsMove = false;
    }

    void UpdateDelayTime()
    {
        // A positive value counts down by frame time. Once it reaches zero or below, for example
        // -0.01, it is set to -1 on the next frame, which marks the timer as expired.
        if (mDelayTime != -1f)
        {
            if (mDelayTime > 0f)
            {
                mDelayTime -= Time.deltaTime;
            }
            else
            {
                mDelayTime = -1f;
            }
        }
    }

    string ChangeToReceive(rUIChatItem vData)
    {
        string tfData = string.Empty;
        // Text that matches the emoticon code pattern is replaced by a string from
        // Const_Common.GetDataString before formatting.
        if (CheckIsSymbol(vData.Text))
        {
            tfData = Const_Common.GetDataString(45149);
        }
        else
        {
            tfData = vData.Text;
        }

        // Tips show the sender name in magenta and your own messages in yellow. World messages
        // show only the text in green, with no name, and all others use the yellow-name format.
        if (vData.Kind == (int)eChatKind.Tips)
        {
            return string.Format("[F900F9]{0}[FFFFFF]:{2}", vData.Name, vData.PlayerID, tfData);
        }
        if (vData.PlayerID == GameInfo.RoleMgr.PlayerID)
        {
            return string.Format("[FFFF00]{0}[FFFFFF]:{2}", vData.Name, vData.PlayerID, tfData);
        }

        string tClour = "[FFFF00]{0}[FFFFFF]:{2}";
        if (vData.Kind == (int)eChatKind.World)
        {
            tClour = "[00FF00]{2}";

        }

        return string.Format(tClour, vData.Name, vData.PlayerID, tfData);
    }

    bool CheckIsSymbol(string vContent)
    {
        char[] tChars = vContent.ToCharArray();
        if ((tChars.Length == 4) || (tChars.Length == 3))
        {
            // The digit check starts at index 1, so a non-digit first character only fails through
            // the '@' test below.
            for (int i = 1; i < tChars.Length; i++)
            {
                if ((tChars[i] < '0') || (tChars[i] > '9'))
                {
                    return false;
                }
            }
            if (tChars[0] == '@')
            {
                int tCount = int.Parse(tChars[1].ToString());
                int tPos = int.Parse(tChars[2].ToString());
                if (tCount <= 1 && tCount >= 0 && tPos <= 9 && tPos >= 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
