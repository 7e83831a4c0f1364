/*
 * Drives the betting panel of the CowCow table: Awake finds five coin sprites and their labels and
 * a bet-again button under fixed UI paths, then wires click handlers to them. CoinValue must be
 * assigned before any coin is clicked, because selecting a coin reads its value from that array,
 * and assigning it selects coin 0. Per-area running totals are kept for four areas and checked
 * against per-area maximums, while the stored previous-round bets decide whether the bet-again
 * button shows its lit or grey sprite. That sprite name is also what Button_Again reads to decide
 * whether a click does anything.
 */
using UnityEngine;

public class OUICowCowBetTable : MonoBehaviour {
    private TUI_CowCowTable mUI;
    private UISprite[] mCoin;
    private UILabel[] mCoinMoneyValue;
    private UISprite mButton_AgainBet;
    
    private bool mCanUseButtonAgain;

    /// <summary>
    /// Per-area bet ceiling for the four areas; an entry of 0 means that area has no ceiling in
    /// CheckCanBet.
    /// </summary>
    private int[] mMaxBetCoin;
    /// <summary>
    /// Running bet total per area, grown only through AddAreaValue.
    /// </summary>
    private int[] mAreaBetValue;

    private int[] mCoinValue;//各個籌碼的檢定值
    private int mSelectBetValue;//選擇的籌碼數值
    private int mSelectValue;//選取的真實籌碼數值(讓下注那邊讀取)

    /// <summary>
    /// Previous round's bet per area; any positive entry lights the bet-again button.
    /// </summary>
    private int[] mAgainBetValue;

    public bool CanUseButtonAgain
    {
        get { return mCanUseButtonAgain; }
        set { SetCanUseButtonAgain(value); }
    }

    public int SelectValue
    {
        get { return mSelectValue; }
    }

    public int SelectBetCoin
    {
        get { return mSelectBetValue; }
    }

    public int[] MaxBetCoin
    {
        get { return mMaxBetCoin; }
        set { SetMaxCoin(value); }
    }

    public int[] AreaBetValue
    {
        get { return mAreaBetValue; }
        set { mAreaBetValue = value; }
    }

    public int[] AgainBetValue
    {
        get { return mAgainBetValue; }
        set { SetAgainBetValue(value); }
    }

    public int[] CoinValue
    {
        get { return mCoinValue; }
        set { SetCoinValue(value); }
    }

	private void Awake () {
        mUI = (TUI_CowCowTable)GameInfo.UIMgr.GetUI(eUI.CowCowTable);
        mAreaBetValue = new int[4];
        mAgainBetValue = new int[4];
        mMaxBetCoin = new int[4];
        mCoin = new UISprite[5];
        mCoinMoneyValue = new UILabel[5];
        for (int i = 0; i < mAreaBetValue.Length; i++)
        {
            mAreaBetValue[i] = 0;
        }

        // Each coin's index is registered as the click parameter, so Button_SelectCoin can cast it
        // back to an int and use it as an index into the coin arrays.
        for (int i = 0; i < mCoin.Length; i++)
        {
            mCoin[i] = mUI.FindChild("Panel_CowCowTable/Panel_BetTable/CoinContainer/Coin" + i).GetComponent<UISprite>();
            mCoin[i].color = Color.gray;

            mCoinMoneyValue[i] = mUI.FindChild("Panel_CowCowTable/Panel_BetTable/CoinContainer/Coin" + i + "/Label").GetComponent<UILabel>(); 

            mUI.OnUIClick("Panel_CowCowTable/Panel_BetTable/CoinContainer/Coin" + i, Button_SelectCoin, i);
        }
        mButton_AgainBet = mUI.FindChild("Panel_CowCowTable/Panel_BetTable/Button_BetAgain").GetComponent<UISprite>();
        mUI.OnUIClick(mButton_AgainBet.gameObject, Button_Again, null);
        // The button starts grey, so Button_Again ignores clicks until SetAgainBetValue or
        // CanUseButtonAgain lights it.
        mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;
    }

    /// <summary>
    /// Highlights the clicked coin in white and greys all others; mSelectValue holds the coin's
    /// actual amount from mCoinValue, while mSelectBetValue keeps its index.
    /// </summary>
    private void Button_SelectCoin(object vObject)
    {
        mSelectBetValue = (int)vObject;
        mSelectValue = mCoinValue[mSelectBetValue];
        mCoin[mSelectBetValue].color = Color.white;
        for (int i = 0; i < mCoin.Length; i++)
        {
            if (i != mSelectBetValue)
            {
                mCoin[i].color = Color.gray;
            }
        }
    }

    private void Button_Again(object vObject)
    {
        // The grey sprite name doubles as the enabled flag for this button.
        if (mButton_AgainBet.spriteName == Const_CowCowTable.ButtonAgainGray)
        {
            return;
        }

        if (mUI.CowCowTable.Status != eCowCowTableStatus.BeginBet)
        {
            GameInfo.BubbleMsgMgr.AddMsg("非下注状态，请等待…", "[FFFF00]", 1.0f);
            return;
        }

        if (!mUI.CowCowTable.CheckCanBet())
        {
            GameInfo.BubbleMsgMgr.AddMsg("非下注状态，请等待…", "[FFFF00]", 1.0f);
            return;
        }
        
        {
            // The request carries an empty buffer; only the two message IDs identify it.
            LanmeLor.Memory.ByteArrayBuffer buf = new LanmeLor.Memory.ByteArrayBuffer();
            GameInfo.NetMgr.SendMessage(44, 13, buf);
        }
        return;
    }

    /// <summary>
    /// Adds the amount of the coin at vCoinIndex, not a raw amount, and does no limit check of its
    /// own.
    /// </summary>
    public void AddAreaValue(int vIndex, int vCoinIndex)
    {
        mAreaBetValue[vIndex] += mCoinValue[vCoinIndex];
    }

    public bool CheckCanBet(int vAddValue, int vIndex)//檢查是否已經超過下注上限
    {
        // Example: area total 900, vAddValue 200, ceiling 1000 gives 1100 > 1000, so false; with a
        // ceiling of 0 the same bet returns true.
        if (mAreaBetValue[vIndex] + vAddValue > MaxBetCoin[vIndex] && mMaxBetCoin[vIndex] != 0)
        {
            return false;
        }
        return true;
    }

    private void SetMaxCoin(int[] vMaxCoin)
    {
        // Keeps the caller's array reference, so later changes to that array also change the
        // ceilings.
        mMaxBetCoin = vMaxCoin;
    }

    private void SetAgainBetValue(int[] vValue)
    {
        // Copies the first four entries; vValue shorter than four throws.
        for (int i = 0; i < mAgainBetValue.Length; i++)
        {
            mAgainBetValue[i] = vValue[i];
        }
        if (CheckValueIsZero() == true)
        {
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;
        }
        else
        {
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainLight;
        }
    }

    private bool CheckValueIsZero()
    {
        // Negative entries count the same as zero here.
        for (int i = 0; i < mAgainBetValue.Length; i++)
        {
            if (mAgainBetValue[i] > 0)
            {
                return false;
            }
        }
        return true;
    }

    private void SetCoinValue(int[] vCoinValue)
    {
        
        // vCoinValue needs at least five entries, one per coin sprite; each sprite is named after
        // its coin's value as text.
        mCoinValue = new int[vCoinValue.Length];
        mCoinValue = vCoinValue;
        for (int i = 0; i < mCoin.Length; i++)
        {
            mCoinMoneyValue[i].enabled = false;
            mCoin[i].spriteName = vCoinValue[i].ToString();

        }
        // Selecting coin 0 sets mSelectValue immediately so a bet can be placed without a click.
        this.Button_SelectCoin(0);
    }

    private string GetMoneyValue(int vValue)
    {
        string strValue = "";
        // Integer division drops the remainder: 25000 becomes "2" plus the suffix, while 9999
        // stays "9999".
        if (vValue > 9999)
        {
            strValue = (vValue / 10000).ToString()+"万";
        }
        else
        {
            strValue = vValue.ToString();
        }
        return strValue;
    }

    private void SetCanUseButtonAgain(bool vCan)
    {
        if (vCan == true)
        {
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainLight;
        }
        else
        {
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;
        }
    }
}
