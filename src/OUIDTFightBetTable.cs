/*
 * Runs a betting table panel with five selectable chips, three bet areas and a repeat-bet button.
 * Awake finds the chip sprites and labels under fixed UI paths, greys them and wires up their
 * click handlers. Setting CoinValue loads this round's chip amounts and selects chip 0; clicking a
 * chip records its index and amount and highlights only that chip. Area totals build up in
 * AreaBetValue and are checked against MaxBetCoin, where a limit of 0 means no cap. The repeat-bet
 * button is lit or greyed by its sprite name, and it sends a message only while lit.
 */
using System;

using LanmeLor;
using LanmeLor.Memory;

using UnityEngine;

public class OUIDTFightBetTable : MonoBehaviour
{
    //------------------------------------------------------------------------
    TUI_DTFight mUI = null;
    //------------------------------------------------------------------------
    UISprite[] mCoin = null; //池子(圆球)
    UILabel[] mCoinMoneyValue = null; //池子(圆球)数值
    UISprite mButton_AgainBet = null; //再投下注
    bool mCanUseButtonAgain = false; //彩池按钮,是否亮灯
    public bool CanUseButtonAgain
    {
        get { return mCanUseButtonAgain; }
        set { SetCanUseButtonAgain(value); }
    }
    int[] mMaxBetCoin = null; //区域最高下注点数组
    public int[] MaxBetCoin
    {
        get { return mMaxBetCoin; }
        set { SetMaxCoin(value); }
    }
    int[] mAreaBetValue = null; //区域的所下注点数集合
    public int[] AreaBetValue
    {
        get { return mAreaBetValue; }
        set { mAreaBetValue = value; }
    }
    int[] mAgainBetValue = null; //再投注的Info值
    int mSelectBetValue = 0; //池子是第几个(不是数值)
    public int SelectBetCoin
    {
        get { return mSelectBetValue; }
    }
    int mSelectValue = 0; //池子选择数值
    public int SelectValue
    {
        get { return mSelectValue; }
    }
    public int[] AgainBetValue
    {
        get { return mAgainBetValue; }
        set { SetAgainBetValue(value); }        
    }
    int[] mCoinValue = null; //本局的池子
    public int[] CoinValue
    {
        get { return mCoinValue; }
        set { SetCoinValue(value); }
    }
    //------------------------------------------------------------------------

    void Awake()
    {
        // Every FindChild and OnUIClick call below goes through this object, so it has to be
        // fetched first.
        mUI = (TUI_DTFight)GameInfo.UIMgr.GetUI(eUI.DTFight);

        // Three bet areas, while there are five chips; the two counts are independent.
        mAreaBetValue = new int[3];
        mAgainBetValue = new int[3];
        mMaxBetCoin = new int[3];

        mCoin = new UISprite[5];
        mCoinMoneyValue = new UILabel[5];
        for (int i = 0; i < mAreaBetValue.Length; ++i)
        {
            mAreaBetValue[i] = 0;
        }
        for (int i = 0; i < mCoin.Length; ++i)
        {
            // The path is built from the index, so i = 2 gives ".../Coin2". The same i is passed
            // to OnUIClick, which is how Button_SelectCoin learns which chip was clicked.
            mCoin[i] = mUI.FindChild("Panel_DTFight/Panel_BetTable/CoinContainer/Coin" + i.ToString()).GetComponent<UISprite>();
            mCoin[i].color = Color.gray;
            mCoinMoneyValue[i] = mUI.FindChild("Panel_DTFight/Panel_BetTable/CoinContainer/Coin" + i.ToString() + "/Label").GetComponent<UILabel>();
            mUI.OnUIClick("Panel_DTFight/Panel_BetTable/CoinContainer/Coin" + i.ToString(), Button_SelectCoin, i);
        }

        mButton_AgainBet = mUI.FindChild("Panel_DTFight/Panel_BetTable/Button_BetAgain/backgorund").GetComponent<UISprite>();
        mUI.OnUIClick("Panel_DTFight/Panel_BetTable/Button_BetAgain", Button_Again, null);
        mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;
    }

    private void Button_SelectCoin(System.Object vObject)
    {
        // vObject is the boxed chip index (0 to 4). The amount is read from mCoinValue, so
        // CoinValue must be set before any chip is clicked.
        mSelectBetValue = (int)vObject;
        mSelectValue = mCoinValue[mSelectBetValue];

        mCoin[mSelectBetValue].color = Color.white;
        for (int i = 0; i < mCoin.Length; ++i)
        {
            if (i == mSelectBetValue)
                continue;
            mCoin[i].color = Color.gray;
        }
    }

    void Button_Again(System.Object vObject)
    {
        // The lit or grey state is read from the sprite name rather than mCanUseButtonAgain; the
        // message sent carries an empty body.
        if (mButton_AgainBet.spriteName == Const_CowCowTable.ButtonAgainGray)
            return;

        ByteArrayBuffer ba = new ByteArrayBuffer();        
        GameInfo.NetMgr.SendMessage((byte)eNetMainFrame.Game, (byte)eGameCG.DT_OneAgain, ba);                
    }

    public void AddAreaValue(int vIndex, int vCoinIndex)
    {
        // This adds the chip's amount, not its index. With chip amounts {10, 50, ...} and
        // vCoinIndex 1, the area grows by 50.
        mAreaBetValue[vIndex] += this.mCoinValue[vCoinIndex];
    }

    public bool CheckCanBet(int iCoinIndex, int iZoneIndex)
    {
        // With a chip of 100, an area already at 450 and a limit of 500, the total is 550 > 500,
        // so the bet is refused and a bubble is shown. A limit of 0 never refuses.
        if ((this.mCoinValue[iCoinIndex] + this.mAreaBetValue[iZoneIndex]) > this.MaxBetCoin[iZoneIndex]
            && this.MaxBetCoin[iZoneIndex] != 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg("下注失败，金额已超过下注点上限", "[FFFF00]", 1.0f);
            return false;
        }
        return true;
    }

    public bool CheckCanBet2(int vAddValue, int vIndex)
    {
        // This is the same limit test as CheckCanBet, but it takes a raw amount and shows no
        // message.
        if ((mAreaBetValue[vIndex] + vAddValue) > mMaxBetCoin[vIndex]
            && mMaxBetCoin[vIndex] != 0)
        {
            return false;
        }
        return true;
    }

    void SetMaxCoin(int[] vMaxCoin)
    {
        // This keeps the caller's array itself, so later edits to that array change the limits.
        mMaxBetCoin = vMaxCoin;
    }

    void SetAgainBetValue(int[] vValue)
    {
        // The values are copied into the fixed three-slot array, so vValue needs at least three
        // entries.
        for (int i=0;i<mAgainBetValue.Length;++i )
        {
            mAgainBetValue[i] = vValue[i];
        }
        
        // Any positive entry lights the button; if all entries are zero or negative, it greys the
        // button.
        if (this.CheckValueIsZero())
        {
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;
            return;
        }
        else
        {
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainLight;
        }
    }

    bool CheckValueIsZero()
    {
        for (int i = 0; i < mAgainBetValue.Length; ++i)
        {
            if (mAgainBetValue[i] > 0)
                return false;
        }
        return true;
    }

    void SetCoinValue(int[] vCoinValue)
    {
        //本局显示池子数
        mCoinValue = new int[vCoinValue.Length];
        mCoinValue = vCoinValue;

        for (int i = 0; i < mCoin.Length; ++i)
        {
            mCoinMoneyValue[i].enabled = false;//关闭Label 显示

            // Each chip's sprite is named after its amount, so 100 selects sprite "100".
            // vCoinValue needs at least five entries.
            mCoin[i].spriteName = vCoinValue[i].ToString();
        }
        // This selects chip 0 so that SelectValue matches the new amounts straight away.
        Button_SelectCoin(0);
    }

    string GetMoneyValue(int vValue)
    {
        string vTempResult = "";
        if (vValue > 9999)
        {
            // Integer division drops the remainder, so 25000 becomes "2万", while 9999 stays
            // "9999".
            vTempResult = (vValue / 10000).ToString() + "万";
        }
        else
        {
            vTempResult = vValue.ToString();
        }
        return vTempResult;
    }

    void SetCanUseButtonAgain(bool vCan)
    {
        // Button_Again tests only the sprite name, so it is this sprite change that enables or
        // blocks repeat bets.
        mCanUseButtonAgain = vCan;
        if (vCan)
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainLight;
        else
            mButton_AgainBet.spriteName = Const_CowCowTable.ButtonAgainGray;                    
    }
}
