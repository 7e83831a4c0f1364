/*
 * Holds widget references and per-round data for the grab-banker table, with small helpers that
 * update those widgets: the local hand and its sum boxes, the bet-rate buttons, the countdown
 * clock, the banker-rate buttons, bid records, banker-frame timers and the compare-panel message.
 * None of these classes look up widgets themselves; OUIGrabBankerCow fills their public arrays in
 * Init. Clear, Reset, Init and SetButton dereference those slots, so they need Init to have run
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对卡牌的动画控制
/// Card
/// </summary>
public class rGrabBankerSelfCardInfo
{
    public GameObject CardObj;//牌的顯示父物件
    /// <summary>
    /// Sized by SelfCardCount, while Clear hides a fixed five cards.
    /// </summary>
    public UISprite[] Card = new UISprite[Const_GrabBankerCow.SelfCardCount];//五张牌
    //激活拼牌的三张牌上移
    //1.要移动的卡牌是否已经在上面，若在，移除 此张卡牌的5点数
    //2.若不在，把此卡片往上移且加上此张卡牌的五点数
    //耞取纸牌的点数，是否加到计算框上
    public GameObject SelectObj;//牌按下后的Select选框
    /// <summary>
    /// Sum boxes for the raised cards; Const_Common.NoValue marks an empty box.
    /// </summary>
    public UILabel[] CalFrame = new UILabel[Const_GrabBankerCow.SelfCardCount];//计算框
    /// <summary>
    /// Raw card values as dealt; Rcv_CardKind swaps in a new array, and Init zeroes whichever array
    /// is current.
    /// </summary>
    public byte[] CardPoint = new byte[Const_GrabBankerCow.SelfCardCount];    //卡牌数值
    public eGrabBankerCowKind CardKind;//卡牌牌型
    /// <summary>
    /// Only Init writes it in this class.
    /// </summary>
    public byte MaxCard;            //卡牌最大张
    /// <summary>
    /// Resets the card data but not the widgets; Clear calls it and then resets the widgets.
    /// </summary>
    public void Init()
    {
        MaxCard = 0;
        CardKind = eGrabBankerCowKind.None;
        for (int i = 0; i < CardPoint.Length; i++)
        {
            CardPoint[i] = 0;
        }
    }
    /// <summary>
    /// Hides the card sprites and empties every sum box, which lets SetCalValue fill the boxes from
    /// the first one again.
    /// </summary>
    public void Clear()
    {
        //卡片
        Init();
        for (int i = 0; i < 5; i++)
        {
            Card[i].gameObject.SetActive(false);
        }
        //計算
        for (int i = 0; i < CalFrame.Length; i++)
        {
            CalFrame[i].text = Const_Common.NoValue;
        }

    }   
    /// <summary>
    /// 添加要計算的值
    /// </summary>
    public void SetCalValue(byte vCardValue)
    {
        // Writes into the first empty box. If every box is already filled, the value is dropped.
        // For example, boxes "10", NoValue, NoValue become "10", "3", NoValue after adding 3.
        for (int i = 0; i < CalFrame.Length; i++)
        {
            if (CalFrame[i].text == Const_Common.NoValue)
            {
                CalFrame[i].text = vCardValue.ToString();
                break;
            }
        }
    }
    /// <summary>
    /// 扣除要計算的值
    /// </summary>
    /// <param name="vCardValue"></param>
    public void ReMoveValue(byte vCardValue)
    {
        // Clears the first filled box whose parsed value equals the card's point. With boxes "10",
        // "10", NoValue, removing 10 clears the first box.
        for (int i = 0; i < CalFrame.Length; i++)
        {
            if (CalFrame[i].text!=Const_Common.NoValue)
            {
                byte vResult = byte.Parse(CalFrame[i].text);
                if (vResult==vCardValue)
                {
                    CalFrame[i].text = Const_Common.NoValue;
                    break;
                }
            }
        }
    }
}
/// <summary>
///偉人搶莊下注倍率button
/// </summary>
public class rGrabBankerCowBetRate
{
    public GameObject ButtonObj;//下注区域
    public GameObject[] Button_Rate = new GameObject[Const_GrabBankerCow.MaxBetRate];//下注的button
    public UISprite[] Number0 = new UISprite[Const_GrabBankerCow.MaxBetRate];   //数字0
    public UISprite[] Number1 = new UISprite[Const_GrabBankerCow.MaxBetRate];   //数字1
    /// <summary>
    /// Pre-filled with MaxBetRate zeros so SetButton can write by index; Button_SelectBetRate sends
    /// the value stored at the clicked index.
    /// </summary>
    public List<byte> RateValue = new List<byte>(new byte[Const_GrabBankerCow.MaxBetRate]);                     //準备计算的倍率数
    /// <summary>
    /// Puts every digit sprite back to DefaultNumber.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < Const_GrabBankerCow.MaxBetRate; i++)
        {
            Number0[i].spriteName = Const_GrabBankerCow.DefaultNumber;
            Number1[i].spriteName = Const_GrabBankerCow.DefaultNumber;
        }
    }
    /// <summary>
    /// 取得轉換值
    /// </summary>
    /// <param name="vValue"></param>
    /// <returns></returns>
    public string GetValueString(byte vValue)
    {
        // Values below BetCanChangeToString are looked up in BetChangeString; larger values are
        // returned as their decimal text.
        string vMessage = vValue.ToString();
        if (vValue< Const_GrabBankerCow.BetCanChangeToString)
        {
            vMessage = Const_GrabBankerCow.BetChangeString[vValue];
        }
        return vMessage;
    }
    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        ButtonObj.SetActive(false);
        // A new zero-filled list replaces the old one, and then Init resets every digit sprite.
        RateValue = new List<byte>(new byte[Const_GrabBankerCow.MaxBetRate]);
        Init();
        for (int i = 0; i < 4; i++)
        {
            Number0[i].spriteName = Const_GrabBankerCow.DefaultNumber;
            Number1[i].spriteName = Const_GrabBankerCow.DefaultNumber;
        }
    }
    /// <summary>
    ///  设定最大三倍的下注值
    /// </summary>
    /// <param name="vIntValue"></param>
    public void SetButton(byte[] vIntValue)
    {
        // Stops at the first zero rate. For each rate, the tens and ones digits are appended to
        // DefaultNumber to form the two digit sprite names.
        for (int i = 0; i < vIntValue.Length; i++)
        {
            byte vResult = vIntValue[i];
            if (vResult == 0)
            {
                break;
            }
            else
            {
                if (i == 0)
                {
                    // For example, 15 gives tens 1 and ones 5; a value of 100 or more gives a tens
                    // part above 9, such as 12 for 120.
                    int mTemp = vResult / 10;
                    int mTemp1 = vResult - mTemp * 10;
                    Number0[i].spriteName = Const_GrabBankerCow.DefaultNumber+mTemp;
                    Number1[i].spriteName = Const_GrabBankerCow.DefaultNumber + mTemp1;
                    RateValue[i] = vResult;
                }
                else if(vResult!=RateValue[i-1])
                {
                    // Only runs for a rate that differs from the slot before it. Slots StartIndex
                    // to i-1 are copied down to 0 upward, and the new rate goes into slot i -
                    // StartIndex. With StartIndex 0 the copies change nothing and the rate lands
                    // in slot i; a repeated rate leaves slot i untouched.
                    int StartPos = 0;
                    for (int j = Const_GrabBankerCow.StartIndex; j <= i; j++)
                    {
                        if (j==i)
                        {
                            int mTemp = vResult / 10;
                            int mTemp1 = vResult - mTemp * 10;
                            Number0[StartPos].spriteName = Const_GrabBankerCow.DefaultNumber + mTemp;
                            Number1[StartPos].spriteName = Const_GrabBankerCow.DefaultNumber + mTemp1;
                            RateValue[StartPos] = vResult;
                        }
                        else
                        {
                            Number0[StartPos].spriteName = Number0[j].spriteName;
                            Number1[StartPos].spriteName = Number1[j].spriteName;
                            RateValue[StartPos] = RateValue[j];
                        }
                        StartPos++;
                    }
                }
            }
        }
        // The bet area is shown even when the first rate is zero and no button was filled.
        ButtonObj.SetActive(true);
    }
}

/// <summary>
/// Countdown shown as two digit sprites; OUIGrabBankerCow reloads it per stage through SetTime and
/// steps it each frame through UpdateTime.
/// </summary>
public class rGrabBankerCowClock
{
    public GameObject Clock;//时钟的父物件
    public UISprite Number0;//时钟数值1
    public UISprite Number1;//时钟数值2
    /// <summary>
    /// The remaining count, loaded by SetTime and decreased by UpdateTime.
    /// </summary>
    private int ClockTimer;//时钟大小
    /// <summary>
    /// 更新时间
    /// </summary>
    public void UpdateTime()
    {
        // Stops counting while the clock is hidden or has reached zero.
        if (Clock.activeInHierarchy == false)
        {
            return;
        }
        if (ClockTimer <= 0)
        {
            return;
        }
        // Counts down once per ClockSubtractTime: on the frame whose level time crosses into a new
        // period.
        if ((int)(Time.timeSinceLevelLoad / Const_GrabBankerCow.ClockSubtractTime) != (int)((Time.timeSinceLevelLoad - Time.deltaTime) / Const_GrabBankerCow.ClockSubtractTime))
        {
            if (Time.timeSinceLevelLoad % Const_GrabBankerCow.ClockSubtractTime<=Const_GrabBankerCow.ClockSubtractTime+0.01f)
            {
                // Each tick removes ClockSubtract. A value that goes below zero is shown as 0, and
                // later ticks stop because ClockTimer is no longer positive.
                ClockTimer -= Const_GrabBankerCow.ClockSubtract;
                if (ClockTimer<0)
                {
                    SetTimer(0);
                }
                else
                {
                    SetTimer(ClockTimer);
                }
            }            
        }

    }
    /// <summary>
    /// 设定时间
    /// </summary>
    public void SetTimer(int vTimer)
    {
        // Splits the value into tens and ones using ClockTenCount. For example, with a
        // ClockTenCount of 10, 15 becomes 1 and 5, each appended to ClockPrefixName.
        int mTenTemp = 0;
        int mPointTemp = 0;
        mTenTemp = vTimer / Const_GrabBankerCow.ClockTenCount;
        mPointTemp = vTimer - (mTenTemp * Const_GrabBankerCow.ClockTenCount);

        Number0.spriteName = Const_GrabBankerCow.ClockPrefixName+mTenTemp;
        Number1.spriteName = Const_GrabBankerCow.ClockPrefixName+mPointTemp;
    }
    /// <summary>
    /// 设定倒数依照闆导阶段
    /// </summary>
    /// <param name="vKind"></param>
    public void SetTime(eGradBankerCowStatus vKind)
    {
        // Only GrabBanker, BetRate and SelectCard load a new count. Other stages keep the previous
        // count and only show the clock.
        switch (vKind)
        {
            case eGradBankerCowStatus.NewGame:
                break;
            case eGradBankerCowStatus.GrabBanker:
                ClockTimer = Const_GrabBankerCow.ClockSetTimerGB;
                SetTimer(Const_GrabBankerCow.ClockSetTimerGB);
                break;
            case eGradBankerCowStatus.BetRate:
                ClockTimer = Const_GrabBankerCow.ClockSetTimerBet;
                SetTimer(Const_GrabBankerCow.ClockSetTimerBet);
                break;
            case eGradBankerCowStatus.SendCard:
                break;
            case eGradBankerCowStatus.SelectCard:
                ClockTimer = Const_GrabBankerCow.ClockSetTimerCard;
                SetTimer(Const_GrabBankerCow.ClockSetTimerCard);
                break;
            case eGradBankerCowStatus.Banlance:
                break;
            default:
                break;
        }
        // Runs for every stage, so the caller has to hide the clock itself when a stage should not
        // show it.
        Clock.SetActive(true);
    }
}
/// <summary>
/// 搶莊下注按鈕
/// </summary>
public class rGrabBankerButton
{
    public GameObject ButtonObj;//按鈕區域
    /// <summary>
    /// Sized by the RateString table, while Reset and the lookup loop in OUIGrabBankerCow each
    /// handle four buttons.
    /// </summary>
    public UISprite[] ButtonPic = new UISprite[Const_GrabBankerCow.RateString.Length];//倍率按鈕的圖片
    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        // Puts the four buttons back to the normal sprite; SetButton then changes only the buttons
        // it gets a nonzero value for.
        for (int i = 0; i < 4; i++)
        {
            ButtonPic[i].spriteName = Const_GrabBankerCow.SpriteGarbNormalRate;
        }
    }
    /// <summary>
    /// 設定按鈕
    /// </summary>
    /// <param name="vData"></param>
    public void SetButton(byte[] vData)
    {
        // A zero entry leaves its button's sprite unchanged. A nonzero entry is used as an index
        // into RateString to pick the sprite.
        for (int i = 0; i < vData.Length; i++)
        {
            int temp = (int) vData[i];
            if (temp==0)
            {
                continue;
            }
            if (i == 0)
            {
                //不抢庄
                ButtonPic[i].spriteName = Const_GrabBankerCow.RateString[temp];
            }
            else
            {
                ButtonPic[i].spriteName = Const_GrabBankerCow.RateString[temp];
            }
        }
        ButtonObj.SetActive(true);
    }
}
/// <summary>
/// 玩家可戴机的数据
/// </summary>
public class rGBPlayerData
{
    /// <summary>
    /// One bid: the bidder's server ID and the rate returned by the server.
    /// </summary>
    public byte PlayerServerID = new byte();
    public byte PlayerRate = new byte();
    public void Reset()
    {
        PlayerServerID = 0;
        PlayerRate = 0;
    }
}
/// <summary>
/// 切换跳动玩家框
/// </summary>
public class rJumpPlayerFrame
{
    /// <summary>
    /// 是否开启切换框
    /// </summary>
    public bool StartJump;
    /// <summary>
    /// 开启倒数
    /// </summary>
    public bool StartAction;
    /// <summary>
    /// 是否要关闭
    /// </summary>
    public bool IsFinish;
    /// <summary>
    /// 切换的Index
    /// </summary>
    public int Index;
    /// <summary>
    /// 停留一段时间关闭动画（需先开启StartIsFinish）
    /// </summary>
    public float FinishTimer;
    /// <summary>
    /// 切换框的间隔
    /// </summary>
    public float ChangeTimer;
    /// <summary>
    /// 闆导框的计时器
    /// </summary>
    public float BankerActionTimer;
    /// <summary>
    /// Loads the jump interval, finish time and banker-action time from constants and clears the
    /// flags and index, so cycling starts from the first candidate.
    /// </summary>
    public void DoReset()
    {
        StartJump = false;
        StartAction = false;
        IsFinish = false;
        Index = 0;
        FinishTimer = Const_GrabBankerCow.JumpFinishTime;
        ChangeTimer = Const_GrabBankerCow.JumpFrameTime;
        BankerActionTimer = Const_GrabBankerCow.GbActionTime;
    }
}
/// <summary>
/// Widgets of the compare waiting panel, plus the timer UpdateCompareMessage uses to pace message
/// changes.
/// </summary>
public class rGBPaenl_Compare
{
    public GameObject Panel_Compare;//拼牌時的等待加號gameobject
    public UILabel Message;         //message內容
    /// <summary>
    /// Seconds left before the next message change; UpdateCompareMessage sets it back to 0.5 after
    /// each change.
    /// </summary>
    public float Timer;             //message倒數更新
}
