/*
 * Runs the baccarat bet table: five selectable chips, a running bet total per area, per-area
 * limits and a "bet again" button. Awake finds the chip sprites and labels under the Baccarat UI
 * and registers click handlers, so it must run before the CoinValue, AgainBetValue or
 * CanUseButtonAgain setters, which touch those objects. Setting CoinValue draws the chips and
 * selects chip 0. The "bet again" sprite name doubles as its enabled state: gray ignores clicks,
 * light sends BET_AGAIN.
 */
using LanmeLor.Memory;
using UnityEngine;

public class OUIBaccaratBetTable : MonoBehaviour
{
    private TUI_Baccarat mUI;
    private UISprite[] mCoin;
    private UILabel[] mCoinMoneyValue;
    private UISprite mButton_AgainBet;

    private bool mCanUseButtonAgain = false;
    /// <summary>
    /// Setting this only swaps the button sprite through SetCanUseButtonAgain, and that sprite is
    /// what Button_Again checks.
    /// </summary>
    public bool CanUseButtonAgain{
        get{ return mCanUseButtonAgain;}
        set{SetCanUseButtonAgain(value); }
    }
    /// <summary>
    /// Per-area limit; a value of 0 means the area has no limit in both bet checks.
    /// </summary>
    private int[] mMaxBetCoin;

    private int[] mAreaBetValue;
    private int[] mCoinValue;

    //當前選中的下注
    private int mSelectBetValue;
    //當前選中的下注有多少
    private int mSelectValue;
    public int SelectValue{
        get{ return mSelectValue; }
    }
    public int SelectBetCoin{
        get{ return mSelectBetValue; }
    }
    //再來一局數值
    private int[] mAgainBetValue;

    public int[] MaxBetCoin{
        get{ return mMaxBetCoin;}
        set{SetMaxCoin(value); }
    }
    public int[] AreaBetValue{
        get{ return mAreaBetValue;} 
        set{mAreaBetValue = value;}
    }
    public int[] AgainBetValue{
        get{return mAgainBetValue;}
        set{SetAgainBetValue(value);}
    }
    public int[] CoinValue{
        get{return mCoinValue;}
        set{SetCoinValue(value);}
    }

    void Awake()
    {
        // Every FindChild lookup below goes through this UI, so it must already be registered with
        // the manager.
        mUI = GameInfo.UIMgr.GetUI(eUI.Baccarat) as TUI_Baccarat;

        mAreaBetValue = new int[5];
        mAgainBetValue = new int[5];
        mMaxBetCoin = new int[5];
        mCoin = new UISprite[5];
        mCoinMoneyValue = new UILabel[5];

        for(int i = 0;i<mAreaBetValue.Length;i++)
            mAreaBetValue[i] = 0;

        for(int i = 0;i<mCoin.Length;i++)
        {
            // Paths run Coin0 to Coin4; all chips start gray until one is selected.
            mCoin[i] = mUI.FindChild("Panel_Baccarat/Panel_BetTable/CoinContainer/Coin"+i).GetComponent<UISprite>();
            mCoin[i].color = Color.gray;
            mCoinMoneyValue[i] = mUI.FindChild("Panel_Baccarat/Panel_BetTable/CoinContainer/Coin"+i+"/Label").GetComponent<UILabel>();
            // The loop index is passed as the click payload, so Button_SelectCoin receives the
            // chip index.
            mUI.OnUIClick("Panel_Baccarat/Panel_BetTable/CoinContainer/Coin"+i,Button_SelectCoin,i);
        }

        mButton_AgainBet = mUI.FindChild("Panel_Baccarat/Panel_BetTable/Button_BetAgain/backgorund").GetComponent<UISprite>();
        mUI.OnUIClick("Panel_Baccarat/Panel_BetTable/Button_BetAgain",Button_Again,null);

        mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;
    }

    void Button_SelectCoin(object vObject)
    {
        // Indexes mCoinValue, so CoinValue must be set before the first chip click.
        mSelectBetValue = (int)vObject;
        mSelectValue = mCoinValue[mSelectBetValue];

        mCoin[mSelectBetValue].color = Color.white;

        for(int i = 0;i < mCoin.Length;i++)
        {
            if(i != mSelectBetValue)
                mCoin[i].color = Color.gray;
        }
    }
        

    /// <summary>
    /// 再來一局
    /// </summary>
    void Button_Again(object vObject)
    {
        //若顯示灰色則無法點選
        if(mButton_AgainBet.spriteName == Const_CowCowTable.ButtonAgainGray)
            return;

        ByteArrayBuffer vSendBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eGameID.BACCARAT, (byte)eMSG_BACCARAT_CCU.BET_AGAIN, vSendBuffer);
    }

    /// <summary>
    /// 新增區塊下注
    /// </summary>
    /// <param name="vIndex">區塊編號.</param>
    /// <param name="vCoinIndex">下注籌碼Index.</param>
    public void AddAreaValue(int vIndex,int vCoinIndex)
    {
        // Adds the chip's value with no limit test; CheckCanBet makes that test separately.
        mAreaBetValue[vIndex] += mCoinValue[vCoinIndex];
    }
    /// <summary>
    /// 檢查是否可以投注(不要傳負數)
    /// </summary>
    public bool CheckCanBet(int iCoinIndex, int iZoneIndex)
    {
        // Example: chip 1000, area total 4500, limit 5000 gives 5500 > 5000, so the bet is refused
        // with a bubble message; a limit of 0 skips the test.
        if(((mCoinValue[iCoinIndex] + mAreaBetValue[iZoneIndex]) > MaxBetCoin[iZoneIndex]) && (MaxBetCoin[iZoneIndex] != 0))
        {
            GameInfo.BubbleMsgMgr.AddMsg("下注失败，金额已超过下注点上限", "[FFFF00]", 1f);
            return false;
        }

        return true;
    }
    /// <summary>
    /// 檢查是否可以投注(不要傳負數)
    /// </summary>
    public bool CheckCanBet2(int vAddValue,int vIndex)
    {
        // Same limit test with a raw amount instead of a chip index, and no message.
        if((mAreaBetValue[vIndex] + vAddValue) > MaxBetCoin[vIndex] && mMaxBetCoin[vIndex] != 0)
            return false;

        return true;
    }

    /// <summary>
    /// 再來一場設定
    /// </summary>
    void SetAgainBetValue(int[] vValue)
    {
        for(int i = 0;i<mAgainBetValue.Length;i++)
        {
            // Copied element by element, so the table keeps its own array; vValue needs at least
            // five entries.
            mAgainBetValue[i] = vValue[i];
        }

        // The button lights only when some area has a positive repeat amount.
        if(CheckValueIsZero())
        {
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;
        }
        else
        {
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainLight;
        }
    }
    //确认再来一局是否有下注数值
    bool CheckValueIsZero()
    {
        for(int i = 0;i<mAgainBetValue.Length;i++)
        {
            if(mAgainBetValue[i] > 0)
                return false;
        }
        return true;
    }

    /// <summary>
    /// 設置總下注上限
    /// </summary>
    void SetMaxCoin(int[] vMaxCoin)
    {
        // Stores the caller's array itself, so later edits to it change the limits.
        mMaxBetCoin = vMaxCoin;
    }

    /// <summary>
    /// 設置CoinValue
    /// </summary>
    void SetCoinValue(int[] vCoinValue)
    {
        mCoinValue = new int[vCoinValue.Length];

        mCoinValue = vCoinValue;
        // vCoinValue needs at least five entries; each chip's sprite is named after its value,
        // e.g. 100 gives "100", and the value labels are hidden.
        for(int i = 0;i<mCoin.Length;i++)
        {
            mCoinMoneyValue[i].enabled = false;
            mCoin[i].spriteName = vCoinValue[i].ToString();
        }
        //點選預設籌碼
        Button_SelectCoin((object)0);
    }

    string GetMoneyValue(int vValue)
    {
        string vValueString = "";
        if(vValue > 9999)
        {
            // Integer division truncates: 25000 gives "2万", 9999 stays "9999".
            vValueString = (vValue/10000)+"万";
        }
        else
        {
            vValueString = vValue.ToString();
        }
        return vValueString;
    }

    //DealCard以後鎖住再來一局
    void SetCanUseButtonAgain(bool vCan)
    {
        if(vCan)
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainLight;
        else
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;
    }
}
