/*
 * Shows the dealt cards and round results for five hands on the CowCow table, with hand 0 treated
 * as the banker. Everything runs from the Status setter: Init resets every card face-down at its
 * start position and hides the results, SendCard reveals the cards and tweens them out one by one,
 * and FlopCard turns each hand face-up and shows its result. SetCardKind and ResultData must be
 * filled before FlopCard, because the flip reads card codes from mCardKind and win flags and hand
 * kinds from mResultData. Results are drawn by picking sprite names from those numbers.
 */
using UnityEngine;
using System.Collections;

public class OUICowCowCardInfo : MonoBehaviour {
    /// <summary>
    /// Sprite name for the card back, used both at Awake and on every Init.
    /// </summary>
    private string mCardInitName = "card_face";
    private TUI_CowCowTable mUI;
    private eCowCwoTableCardStatus mStatus;
    
    private rCowCowResult[] mResult;
    private rCowCowResultData[] mResultData;

    /// <summary>
    /// Card codes per hand, five hands by five cards, filled by SetCardKind and turned into face
    /// sprite names when a hand flips.
    /// </summary>
    private byte[][] mCardKind;
    private UISprite[][] mCard;

    public eCowCwoTableCardStatus Status
    { 
        get{return mStatus;} 
        set { SetStatus(value); }
    }

    public rCowCowResultData[] ResultData
    {
        get { return mResultData; }
        set { SetResultData(value); }
    }

	void Awake () {
        mUI = (TUI_CowCowTable)GameInfo.UIMgr.GetUI(eUI.CowCowTable);
        mCard = new UISprite[5][];
        mCardKind = new byte[5][];
        // mResultData entries are created here once; SetResultData later overwrites their fields
        // rather than replacing them.
        mResult = new rCowCowResult[5];
        mResultData = new rCowCowResultData[5];
        for (int i = 0; i < mCard.Length; i++)
        {
            mCard[i] = new UISprite[5];
            mCardKind[i] = new byte[5];
            for (int j = 0; j < mCard[i].Length; j++)
            {
                mCard[i][j] = mUI.FindChild("Panel_CowCowTable/CowCowContainer/CardContainer/Player" + i + "/Card" + j).GetComponent<UISprite>();
                mCard[i][j].spriteName = mCardInitName;

            }
        }
        
        //Result
        for (int i = 0; i < mResult.Length;i++)
        {
            mResult[i] = new rCowCowResult();
            mResultData[i] = new rCowCowResultData();
            mResult[i].BaseObject = mUI.FindChild("Panel_CowCowTable/CowCowContainer/CardContainer/Player" + i + "/WinLose").gameObject;
            mResult[i].Background = mUI.FindChild("Panel_CowCowTable/CowCowContainer/CardContainer/Player" + i + "/WinLose/Background").GetComponent<UISprite>();
            mResult[i].Kind = mUI.FindChild("Panel_CowCowTable/CowCowContainer/CardContainer/Player" + i + "/WinLose/Kind").GetComponent<UISprite>();
                                 
            mResult[i].Rate = mUI.FindChild("Panel_CowCowTable/CowCowContainer/CardContainer/Player" + i + "/WinLose/Rate").GetComponent<UISprite>();
            mResult[i].WinLose = mUI.FindChild("Panel_CowCowTable/CowCowContainer/CardContainer/Player" + i + "/WinLose/WinLose").GetComponent<UISprite>();
            // Result panels stay hidden until that hand is flipped.
            mResult[i].BaseObject.SetActive(false);
            
        }
	}

    /// <summary>
    /// Shows all cards, waits 0.2s, then tweens them one at a time 0.1s apart to the slot position
    /// for card j; with 25 cards the deal takes about 2.7s.
    /// </summary>
    private IEnumerator SendCard()
    {
        ShowCard();
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < mCard.Length; i++)
        {
            for (int j = 0; j < mCard[i].Length; j++)
            {
                TweenPosition.Begin(mCard[i][j].gameObject, 0.15f, Const_CowCowTable.CardPos[j]);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    private void InitCard()
    {
        for (int i = 0; i < mCard.Length; i++)
        {
            for (int j = 0; j < mCard[i].Length; j++)
            {
                // Every card of hand i starts stacked at that hand's start position.
                mCard[i][j].transform.localPosition = Const_CowCowTable.CardInitPos[i];
                mCard[i][j].spriteName = mCardInitName;
                mCard[i][j].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < mResult.Length;i++)
        {
            mResult[i].BaseObject.SetActive(false);
        }
    }

    private void ShowCard()
    {
        for (int i = 0; i < mCard.Length; i++)
        {
            for (int j = 0; j < mCard[i].Length; j++)
            {
                mCard[i][j].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Starts each hand's flip 0.5s after the previous one, so hands overlap instead of waiting for
    /// each other, then waits another 0.5s before setting the banker marquee.
    /// </summary>
    private IEnumerator FlopCard()
    {
        if (mCard == null)
            yield break;
        for (int i = 0; i < mCard.Length; i++)
        {
            StartCoroutine(FlopCard(i));
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForSeconds(0.5f);
        // Both checks run in turn, so if both were true the later assignment, BankerWin, is what
        // remains.
        if (mUI.CowCowTable.CheckBankerAllLose())
        {
            mUI.CowCowTable.CowCowMarquee = eCowCowMarquee.BankerLose;
        }
        if (mUI.CowCowTable.CheckBankerAllWin())
        {
            mUI.CowCowTable.CowCowMarquee = eCowCowMarquee.BankerWin;
        }
    }

    /// <summary>
    /// Gathers the four outer cards onto card 2's position, swaps all five sprites to their faces
    /// while stacked, spreads them back out, and then fills and shows the result panel.
    /// </summary>
    private IEnumerator FlopCard(int vIndex)
    {
        if (mCard == null)
            yield break;
      
        rCowCowWinLoseData WinLoseData;
        for (int i = 0; i < mCard[vIndex].Length; i++)
        {
            if (i != 2)
            {
                TweenPosition.Begin(mCard[vIndex][i].gameObject, 0.2f, Const_CowCowTable.CardPos[2]);
            }
        }
        yield return new WaitForSeconds(0.2f);

        // Faces are set only after the 0.2s gather, so the flip happens while the cards are piled
        // together.
        SetCardPoint(vIndex);

        for (int i = 0; i < mCard[vIndex].Length; i++)
        {
            if (i != 2)
            {
                TweenPosition.Begin(mCard[vIndex][i].gameObject, 0.2f, Const_CowCowTable.CardPos[i]);
            }
        }
        yield return new WaitForSeconds(0.2f);

        WinLoseData = GetWinLoseData(vIndex);

        if (vIndex == 0)//莊家是個特例
        {
            mResult[vIndex].SetBanker(WinLoseData.KindName, WinLoseData.RateName, WinLoseData.BackgroundName);
            mResult[vIndex].BaseObject.SetActive(true);
        }
        else
        {
            // Non-banker hands also pass their win flag, since winning and losing results use
            // different sprite sets.
            mResult[vIndex].SetPic(WinLoseData.KindName, WinLoseData.WinLoseName, WinLoseData.RateName, WinLoseData.BackgroundName, mResultData[vIndex].IsWin);
            mResult[vIndex].BaseObject.SetActive(true);
        }
    }

    /// <summary>
    /// The banker gets kind, rate and background but no win/lose text; a winning hand gets colour
    /// and rate sprites from its kind, while a losing hand gets "Color0", an empty rate name and
    /// the "B" kind variant.
    /// </summary>
    private rCowCowWinLoseData GetWinLoseData(int vIndex)
    {
        rCowCowWinLoseData Data = new rCowCowWinLoseData();
        if (vIndex == 0)//莊家是個特例
        {
            Data.BackgroundName = GetBackgroundName(mResultData[vIndex].CardKind);
            Data.KindName = GetCardKindName(true, mResultData[vIndex].CardKind);
            Data.RateName = GetRateName(mResultData[vIndex].CardKind);
        }
        else if (mResultData[vIndex].IsWin == true)
        {
            Data.BackgroundName = GetBackgroundName(mResultData[vIndex].CardKind);
            Data.WinLoseName = "Win";
            Data.KindName = GetCardKindName(true, mResultData[vIndex].CardKind);
            Data.RateName = GetRateName(mResultData[vIndex].CardKind);
        }
        else
        {
            Data.BackgroundName = "Color0";
            Data.WinLoseName = "Lose";
            Data.KindName = GetCardKindName(false, mResultData[vIndex].CardKind);
            Data.RateName = "";
        }
        return Data;
    }

    private string GetBackgroundName(byte vCardKind)
    {
        string PicName = string.Empty;
        // Kinds 9 to 15 give Color1, 6 to 8 give Color2, and everything else, including 0 to 5 and
        // anything above 15, gives Color3.
        if(vCardKind > 8 && vCardKind < 16)//牛牛以下
        {
            PicName = "Color1";
        }
        else if (vCardKind > 5 && vCardKind < 9)
        {
            PicName = "Color2";
        }
        else
        {
            PicName = "Color3";
        }
        return PicName;
    }

    private string GetRateName(byte vCardKind)
    {
        string PicName = string.Empty;
        // Same kind ranges as GetBackgroundName, giving Base1, Base2 or Base3.
        if (vCardKind > 8 && vCardKind < 16)//牛牛以下
        {
            PicName = "Base1";
        }
        else if (vCardKind > 5 && vCardKind < 9)
        {
            PicName = "Base2";
        }
        else
        {
            PicName = "Base3";
        }
        return PicName;
    }

    private string GetCardKindName(bool vIsWin, byte vCardKind)
    {
        string PicName = string.Empty;
        string PicNameSuffix = string.Empty;
        if (vIsWin == true)
        {
            PicNameSuffix = "A";
        }
        else
        {
            PicNameSuffix = "B";
        }
        // Example: kind 5 on a win gives "CowCowA" and kind 15 on a loss gives "NoCowB"; kind 0 or
        // any kind above 15 leaves only the suffix, and above 15 also logs a message.
        switch (vCardKind)
        {
            case 0:
                break;
            case 1:
                PicName = "FiveSmallCow";
                break;
            case 2:
                PicName = "FourOfKind";
                break;
            case 3:
                PicName = "FiveFlower";
                break;
            case 4:
                PicName = "FourFlower";
                break;
            case 5:
                PicName = "CowCow";
                break;
            case 6:
                PicName = "CowNine";
                break;
            case 7:
                PicName = "CowEight";
                break;
            case 8:
                PicName = "CowSeven";
                break;
            case 9:
                PicName = "CowSix";
                break;
            case 10:
                PicName = "CowFive";
                break;
            case 11:
                PicName = "CowFour";
                break;
            case 12:
                PicName = "CowThree";
                break;
            case 13:
                PicName = "CowTwo";
                break;
            case 14:
                PicName = "CowOne";
                break;
            case 15:
                PicName = "NoCow";
                break;
            default:
                Debug.Log("CardKind 錯誤");
                break;
        }
        return PicName + PicNameSuffix;
    }

    private void SetCardPoint(int vIndex)
    {
        // Reads codes stored by SetCardKind; a code of 0 gives an empty sprite name.
        for (int j = 0; j < mCard[vIndex].Length; j++)
        {
            mCard[vIndex][j].spriteName = GetColorName(mCardKind[vIndex][j]);
        }
    }

    private string GetColorName(byte vCardKind) 
    {
        if (vCardKind < 1)
            return string.Empty;
        string PicName = string.Empty;
        string ColorName = string.Empty;
        string PointName = string.Empty;

        // Codes 1 to 52 fall into four blocks of 13, each with its own prefix; above 52 the prefix
        // stays empty.
        if (vCardKind >= 1 && vCardKind <= 13)
        {
            ColorName = "S_";
        }
        else if (vCardKind >= 14 && vCardKind <= 26)
        {
            ColorName = "H_";
        }
        else if (vCardKind >= 27 && vCardKind <= 39)
        {
            ColorName = "F_";
        }
        else if (vCardKind >= 40 && vCardKind <= 52)
        {
            ColorName = "D_";
        }
        // The remainder gives the rank, with 0 mapped to 13: code 27 gives "F_01" and code 26
        // gives "H_13", with the rank padded to two digits.
        int Point = vCardKind % 13;
        if (Point == 0)
        {
            Point = 13;
        }
        PointName = Point.ToString("D2");
        PicName = ColorName + PointName;
        return PicName;
    }

    private void SetStatus(eCowCwoTableCardStatus vStatus) 
    {
        // The status is stored before the switch, so the getter already returns the new value
        // while the started coroutine runs.
        mStatus = vStatus;
        switch (vStatus)
        { 
            case eCowCwoTableCardStatus.Init:
                this.InitCard();
                break;
            case eCowCwoTableCardStatus.SendCard:
                StartCoroutine(this.SendCard());
                break;
            case eCowCwoTableCardStatus.FlopCard:
                StartCoroutine(this.FlopCard());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Copies five codes into hand vIndex; vCardKind shorter than five throws.
    /// </summary>
    public void SetCardKind(int vIndex,byte[] vCardKind)
    {
        for (int i = 0; i < mCardKind[vIndex].Length; i++)
        {
            mCardKind[vIndex][i] = vCardKind[i];
        }
    }

    /// <summary>
    /// vData longer than five entries throws, because only five entries exist from Awake.
    /// </summary>
    private void SetResultData(rCowCowResultData[] vData)
    {
        for (int i = 0; i < vData.Length; i++)
        {
            mResultData[i].CardKind = vData[i].CardKind;
            mResultData[i].IsWin = vData[i].IsWin;
        }
    }
}
