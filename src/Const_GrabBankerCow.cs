/*
 * Defines the NGUI-based UI helpers and the static layout data for a banker-grabbing card game.
 * rGBBonus chooses a background sprite and a hand-result sprite from an eGrabBankerCowKind, then
 * tweens its panel open. rGrabBankerButton and rGrabBankerCowBetRate light, grey or show
 * multiplier buttons from byte arrays. rJumpPlayerFrame and rGBPaenl_Compare only hold flags and
 * timers. The helpers read shared static values from Const_GrabBankerCow, such as the tween time,
 * the starting bonus scale and the bet-button offsets, so editing those tables changes every
 * helper that reads them.
 */
using System;
using UnityEngine;

[Serializable]
public class rGBBonus
{
    /// <summary>
    /// Root object that Show scales and activates and Hide deactivates, so it must be assigned
    /// before either is called.
    /// </summary>
    public GameObject Panel;
    public UISprite BGColor;
    public UISprite Bonus;

    public rGBBonus()
    {
        Panel = null;
        BGColor = null;
        Bonus = null;
    }

    /// <summary>
    /// Picks the background sprite from the hand kind. NoCow uses BGG, one to six cows use BGY,
    /// seven to nine use BGB, and each special hand uses the shared Background sprite. A kind that
    /// matches no case leaves both names at String.Empty, and they are still assigned.
    /// </summary>
    public void SetBonus(eGrabBankerCowKind vKind)
    {
        String tKind = String.Empty;
        String tBonus = String.Empty;
        switch (vKind)
        {
            case eGrabBankerCowKind.NoCow:
                tKind = "BGG"; tBonus = "NoCow";
                break;
            case eGrabBankerCowKind.CowOne:
                tKind = "BGY"; tBonus = "OneCow";
                break;
            case eGrabBankerCowKind.CowTwo:
                tKind = "BGY"; tBonus = "TwoCow";
                break;
            case eGrabBankerCowKind.CowThree:
                tKind = "BGY"; tBonus = "ThreeCow";
                break;
            case eGrabBankerCowKind.CowFour:
                tKind = "BGY"; tBonus = "FourCow";
                break;
            case eGrabBankerCowKind.CowFive:
                tKind = "BGY"; tBonus = "FiveCow";
                break;
            case eGrabBankerCowKind.CowSix:
                tKind = "BGY"; tBonus = "SixCow";
                break;
            case eGrabBankerCowKind.CowSeven:
                tKind = "BGB"; tBonus = "SevenCow";
                break;
            case eGrabBankerCowKind.CowEight:
                tKind = "BGB"; tBonus = "EightCow";
                break;
            case eGrabBankerCowKind.CowNine:
                tKind = "BGB"; tBonus = "NineCow";
                break;
            case eGrabBankerCowKind.CowCow:
                tKind = "Background"; tBonus = "CowCow";
                break;
            case eGrabBankerCowKind.FourFlower:
                tKind = "Background"; tBonus = "FourFlower";
                break;
            case eGrabBankerCowKind.FourOfKind:
                tKind = "Background"; tBonus = "FourKind";
                break;
            case eGrabBankerCowKind.FiveFlower:
                tKind = "Background"; tBonus = "FiveFlower";
                break;
            case eGrabBankerCowKind.FiveSmallCow:
                tKind = "Background"; tBonus = "FiveSmall";
                break;
        }
        // Both names are set before MakePixelPerfect, so each widget is resized to the sprite just
        // chosen rather than to the previous one.
        BGColor.spriteName = tKind;
        Bonus.spriteName = tBonus;
        BGColor.MakePixelPerfect();
        Bonus.MakePixelPerfect();
    }

    public void Show()
    {
        // BonusScaleSize is (0,1,0), so the panel starts with zero width and grows to full scale
        // over MoveCardSpeed (0.4). Setting the scale before SetActive keeps the panel from being
        // activated at its previous scale.
        Panel.transform.localScale = Const_GrabBankerCow.BonusScaleSize;
        Panel.SetActive(true);
        TweenScale.Begin(Panel, Const_GrabBankerCow.MoveCardSpeed, Vector3.one);
    }

    public void Hide()
    {
        Panel.SetActive(false);
    }
}

[Serializable]
public class rGrabBankerButton
{
    public GameObject ButtonObj;
    /// <summary>
    /// Holds four sprites. Reset and SetButton only ever rewrite indexes 1 to 3, so index 0 keeps
    /// whatever sprite it was given.
    /// </summary>
    public UISprite[] ButtonPic;
    public rGrabBankerButton()
    {
        ButtonObj = null;
        ButtonPic = new UISprite[4];
    }

    /// <summary>
    /// Hides the button group and sets indexes 1 to 3 back to the GrabRate sprite.
    /// </summary>
    public void Reset()
    {
        ButtonObj.SetActive(false);
        for (int i = 1; i < ButtonPic.Length; i++)
            ButtonPic[i].spriteName = "GrabRate";
    }

    /// <summary>
    /// vRate[0]--Index 代表要變亮的按鈕
    /// vRate[] != 0--Index ,該陣列儲存可以搶的倍數
    /// </summary>
    /// <param name="vRate"></param>
    public void SetButton(Byte[] vRate)
    {
        // First greys ButtonPic[1] through ButtonPic[vRate.Length - 1], then relights each button
        // whose index appears as a nonzero value in vRate. For example, vRate {1,3,0,0} greys 1 to
        // 3, then relights 1 and 3, leaving 2 grey. A vRate longer than ButtonPic, or a value of 4
        // or more, indexes past the array.
        for (int i = 1; i < vRate.Length; i++)
            ButtonPic[i].spriteName = "GrabRate_G";

        for (int i = 0; i < vRate.Length; i++)
        {
            if (vRate[i] != 0)
                ButtonPic[vRate[i]].spriteName = "GrabRate";
        }
    }
}

[Serializable]
public class rGBPaenl_Compare
{
    public GameObject Panel_Compare;
    public UILabel Message; 
    public float Timer;

    public rGBPaenl_Compare()
    {
        Panel_Compare = null;
        Message = null;
        Timer = 0.5f;
    }
}

[Serializable]
public class rJumpPlayerFrame
{
    public bool IsFinish;
    public bool StartJump;
    public bool StartAction;
    public Int32 Index;
    public float ChangeTimer;
    public float FinishTimer;
    public float BankerActionTimer;
    public rJumpPlayerFrame()
    {
        IsFinish = false;
        StartJump = false;
        StartAction = false;
        ChangeTimer = 0.2f;
        FinishTimer = 3.0f;
        BankerActionTimer = 1.5f;
        Index = 0;
    }

    /// <summary>
    /// Writes exactly the constructor's defaults, so a reused instance matches a new one. A changed
    /// default must therefore be changed in both places.
    /// </summary>
    public void DoReset()
    {
        IsFinish = false;
        StartJump = false;
        StartAction = false;
        ChangeTimer = 0.2f;
        FinishTimer = 3.0f;
        BankerActionTimer = 1.5f;
        Index = 0;
    }
}
#region 壓分使用
[Serializable]
public class rGrabBankerCowBetRate
{
    /// <summary>
    /// Holds the multiplier shown on each of the five buttons. SetButton overwrites only the first
    /// vRate.Length entries, so later entries keep earlier values until Reset zeroes them.
    /// </summary>
    public Byte[] RateValue;
    public GameObject ButtonObj;
    public GameObject[] Button_Rate;
    public UISprite[] Number0;
    public UISprite[] Number1;
    public rGrabBankerCowBetRate()
    {
        ButtonObj = null;
        RateValue = new Byte[5];
        Button_Rate = new GameObject[5];
        Number0 = new UISprite[5];
        Number1 = new UISprite[5];
    }

    public void Reset()
    {
        for (int i = 0; i < RateValue.Length; i++)
            RateValue[i] = 0;
    }

    /// <summary>
    /// Shows the group and hides all five rate buttons. It then shows, stores and draws one button
    /// per entry of vRate, and finally positions the group by the count. vRate must have 1 to 5
    /// entries: with 0 the position index becomes -1, and with more than 5 the loop runs past the
    /// button arrays.
    /// </summary>
    public void SetButton(Byte[] vRate)
    {
        ButtonObj.SetActive(true);
        for (int i = 0; i < Button_Rate.Length; i++)
            Button_Rate[i].SetActive(false);

        for (int i = 0; i < vRate.Length; i++)
        {
            Button_Rate[i].SetActive(true);
            RateValue[i] = vRate[i];
            SetRateValue(i, vRate[i]);
        }

        // Each extra button moves the group 70 units left. For example, one button places it at x
        // 280 and five buttons at x 0.
        ButtonObj.transform.localPosition = Const_GrabBankerCow.BetRateButtonPos[vRate.Length-1];
    }

    /// <summary>
    /// Draws the value with one or two digit sprites, Rate0 to Rate9. For example, 15 puts Number0
    /// (ones, Rate5) at x -7 and enables Number1 (tens, Rate1) at x -32. A value of 7 moves Number0
    /// to x -18 and disables Number1.
    /// </summary>
    private void SetRateValue(int vIndex,Byte vValue)
    {
            if (vValue >= 10)
            {
                Number0[vIndex].transform.localPosition = new Vector3(-7.0f, 0.0f, 0.0f);
                Number1[vIndex].transform.localPosition = new Vector3(-32.0f, 0.0f, 0.0f);
                Number1[vIndex].enabled = true;
                Number0[vIndex].spriteName = "Rate" + (vValue % 10).ToString();
                Number1[vIndex].spriteName = "Rate" + (vValue / 10).ToString();
            }
            else
            {
                Number0[vIndex].transform.localPosition = new Vector3(-18.0f, 0.0f, 0.0f);
                Number1[vIndex].enabled = false;
                Number0[vIndex].spriteName = "Rate" + (vValue).ToString();
            }
    }
}
#endregion
#region 牌盒靜態資料

/// <summary>
/// Holds only static tuning values and tables, read without an instance. SelfCardBombPos equals
/// SelfCardInitPos raised 50 units, with cards 95 units apart. OtherPlayerCardMovePos shifts the
/// first three of OtherPlayerCardInitPos 5 units left and keeps the last two. The RoomPos rows hold
/// 6, 4, 3 and 5 positions.
/// </summary>
public class Const_GrabBankerCow : MonoBehaviour
{
    /// <summary>
    /// 發每張牌的速度
    /// </summary>
    public static float SendCardSpeed = 0.4f;
    /// <summary>
    /// 牌移動的速度
    /// </summary>
    public static float MoveCardSpeed = 0.4f;
    /// <summary>
    /// 牌發著等待的速度
    /// </summary>
    public static float WaitSpeed = 0.2f;
    /// <summary>
    /// 輸贏飛幣數量
    /// </summary>
    public static int FlyCoinCount = 7;
    /// <summary>
    /// 輸贏飛幣時間
    /// </summary>
    public static float FlyCoinTime = 0.5f;
    /// <summary>
    /// 籌碼曬到畫面的時間
    /// </summary>
    public static float FrameTime = 3.0f;

    /// <summary>
    /// 開牌提示Bonus的初始大小
    /// </summary>
    public static Vector3 BonusScaleSize = new Vector3(0.0f, 1.0f, 0.0f);

    /// <summary>
    /// 玩家手上牌炸開位置
    /// </summary>
    public static Vector3[] SelfCardBombPos =new Vector3[]{
        new Vector3(-180.0f,50.0f,0.0f),
        new Vector3(-85.0f,50.0f,0.0f),
        new Vector3(10.0f,50.0f,0.0f),
        new Vector3(105.0f,50.0f,0.0f),
        new Vector3(200.0f,50.0f,0.0f)};

    /// <summary>
    /// 玩家手上牌初始位置
    /// </summary>
    public static Vector3[] SelfCardInitPos = new Vector3[]{
        new Vector3(-180.0f,0.0f,0.0f),
        new Vector3(-85.0f,0.0f,0.0f),
        new Vector3(10.0f,0.0f,0.0f),
        new Vector3(105.0f,0.0f,0.0f),
        new Vector3(200.0f,0.0f,0.0f)};

    /// <summary>
    /// Indexed by the number of bet buttons minus one. The x value steps down from 280 to 0 in
    /// steps of 70.
    /// </summary>
    public static Vector3[] BetRateButtonPos = new Vector3[] {
     new Vector3(280.0f,-115.0f,0.0f), 
     new Vector3(210.0f,-115.0f,0.0f),
     new Vector3(140.0f,-115.0f,0.0f), 
     new Vector3(70.0f,-115.0f,0.0f), 
     new Vector3(0.0f,-115.0f,0.0f)
    };

    /// <summary>
    /// 其他玩家手上牌初始位置
    /// </summary>
    public static Vector3[] OtherPlayerCardInitPos = new Vector3[]{
        new Vector3(-50.0f,0.0f,0.0f),
        new Vector3(-25.0f,0.0f,0.0f),
        new Vector3(0.0f,0.0f,0.0f),
        new Vector3(25.0f,0.0f,0.0f),
        new Vector3(50.0f,0.0f,0.0f)
    };
    /// <summary>
    /// 其他玩家手上牌開牌位移位置
    /// </summary>
    public static Vector3[] OtherPlayerCardMovePos = new Vector3[]{
        new Vector3(-55.0f,0.0f,0.0f),
        new Vector3(-30.0f,0.0f,0.0f),
        new Vector3(-5.0f,0.0f,0.0f),
        new Vector3(25.0f,0.0f,0.0f),
        new Vector3(50.0f,0.0f,0.0f)
    };
    /// <summary>
    /// 各該玩家數量所有位置
    /// Parent:該玩家數量
    /// Child:該玩家排序位置
    /// </summary>
    public static Vector3[][] RoomPos = new Vector3[][]
    {
         new Vector3[]{new Vector3(-90.0f,125.0f,0.0f), new Vector3(190.0f,125.0f,0.0f), new Vector3(470.0f,125.0f,0.0f),
                     new Vector3(-90.0f,-195.0f,0.0f), new Vector3(190.0f,-195.0f,0.0f), new Vector3(470.0f,-195.0f,0.0f)},
         new Vector3[]{new Vector3(-90.0f,125.0f,0.0f), new Vector3(290.0f,125.0f,0.0f), 
                                                        new Vector3(0.0f,-195.0f,0.0f), new Vector3(380.0f,-195.0f,0.0f)},
         new Vector3[]{new Vector3(-90.0f,125.0f,0.0f), new Vector3(400.0f,125.0f,0.0f), 
                                                        new Vector3(155.0f,-195.0f,0.0f)},
         new Vector3[]{new Vector3(-90.0f,125.0f,0.0f), new Vector3(190.0f,125.0f,0.0f), new Vector3(470.0f,125.0f,0.0f),
                     new Vector3(-90.0f,-195.0f,0.0f), new Vector3(190.0f,-195.0f,0.0f)}
    };

    /// <summary>
    /// 玩家撲克牌位置
    /// Parent:自己,其他玩家
    /// Child: 發牌起始點,洗牌位置,中間只有洗牌位置時,中心位置,(其他玩家專用)自己的移動位置
    /// </summary>
    public static Vector3[] CardInitPos = new Vector3[]
    {
                   new Vector3(0.0f,240.0f,0.0f),
            new Vector3(-300.0f,0.0f,0.0f),    new Vector3(5.0f,-180.0f,0.0f) , new Vector3(355.0f,0.0f,0.0f)
    };

    /// <summary>
    /// 以顯示張數撈取Sprite定位名稱
    /// </summary>
    public static string[] GrabBankerCowCardKind = new string[] { "", "SpadesA","Spades2","Spades3","Spades4","Spades5","Spades6","Spades7","Spades8","Spades9","Spades10","SpadesJ","SpadesQ","SpadesK",
                                                                     "RedheartA","Redheart2","Redheart3","Redheart4","Redheart5","Redheart6","Redheart7","Redheart8","Redheart9","Redheart10","RedheartJ","RedheartQ","RedheartK",
                                                                     "FlowerA","Flower2","Flower3","Flower4","Flower5","Flower6","Flower7","Flower8","Flower9","Flower10","FlowerJ","FlowerQ","FlowerK",
                                                                     "SquareA","Square2","Square3","Square4","Square5","Square6","Square7","Square8","Square9","Square10","SquareJ","SquareQ","SquareK"};



    /// <summary>
    /// Builds a short card code from a card value of 1 to 52, using the same suit blocks as
    /// GrabBankerCowCardKind. Values 1–13 give S_ (Spades), 14–26 give H_ (Redheart), 27–39 give F_
    /// (Flower) and 40–52 give D_ (Square). In that table index 0 is a placeholder, so value n
    /// reads entry n directly.
    /// </summary>
    public static string GetColorName(Byte vCardKind)
    {
        // Values below 1 return String.Empty before any suit or rank is worked out.
        if (vCardKind < 1)
            return string.Empty;

        string tColor = string.Empty;
        string tNumber = string.Empty;
        // A value above 52 matches no range, so the prefix stays empty while the rank is still
        // appended.
        if (vCardKind >= 1 && vCardKind <= 13)
            tColor = "S_";
        else if (vCardKind >= 14 && vCardKind <= 26)
            tColor = "H_";
        else if (vCardKind >= 27 && vCardKind <= 39)
            tColor = "F_";
        else if (vCardKind >= 40 && vCardKind <= 52)
            tColor = "D_";

        // The rank is the value mod 13, with 0 mapped to 13 so kings stay in the same block. For
        // example, 27 gives F_ and rank 1, so F_01, while 26 gives H_ and 26 % 13 = 0, so H_13.
        int tNumberValue = (int)(vCardKind % 13);
        if (tNumberValue == 0)
            tNumberValue = 13;
        tNumber = tNumberValue.ToString("D2");
        return tColor + tNumber;
    }
    #endregion
    #region 準備下注
    /// <summary>
    /// This table and the three after it each hold four frames of the same text, with zero to three
    /// trailing dots.
    /// </summary>
    public static string[] ReadyGameString = new string[] {
        "等待配桌中,请稍候",
        "等待配桌中,请稍候.",
        "等待配桌中,请稍候..",
        "等待配桌中,请稍候..."
    };

    public static string[] ReadyPlayerBetValue = new string[] {
        "请等待其他闲家下注",
        "请等待其他闲家下注.",
        "请等待其他闲家下注..",
        "请等待其他闲家下注..."
    };

    public static string[] ReadyPlayerCard = new string[] {
        "请等待其他闲家拼牌",
        "请等待其他闲家拼牌.",
        "请等待其他闲家拼牌..",
        "请等待其他闲家拼牌..."
    };
    public static string[] ReadyPlayerGB = new string[] {
        "请等待其他玩家抢庄",
        "请等待其他玩家抢庄.",
        "请等待其他玩家抢庄..",
        "请等待其他玩家抢庄..."
    };

    #endregion
    #region 正式遊戲

    /// <summary>
    /// 每個人數對到的Spine名稱
    /// </summary>
    public static string[] RoomSpineName = new string[] { "GBRoom0", "GBRoom1" ,"GBRoom2","GBRoom3","GBRoom4","GBRoom5"};
    /// <summary>
    /// 取檔案路徑
    /// </summary>
    public static string[] RoomSpinePath = new string[] { "GBRoom0/", "GBRoom1/", "GBRoom2/","GBRoom3/","GBRoom4/","GBRoom5/"};


        /// <summary>
        /// Four rows of four offsets, each read by a pair of indexes.
        /// </summary>
        public static Vector3[][] FlyCoinPos = new Vector3[][]{
            new Vector3[]{new Vector3(-60.0f,0.0f,0.0f),new Vector3(920.0f,270.0f,0.0f),
                                        new Vector3(375.0f,530.0f,0.0f),new Vector3(-70.0f,270.0f,0.0f)},
            new Vector3[]{new Vector3(-970.0f,-270.0f,0.0f),new Vector3(0.0f,0.0f,0.0f),
                                        new Vector3(-540.0f,260.0f,0.0f),new Vector3(-980.0f,0.0f,0.0f)},
            new Vector3[]{new Vector3(-490.0f,-535.0f,0.0f),new Vector3(480.0f,-260.0f,0.0f),
                                        new Vector3(-60.0f,0.0f,0.0f),new Vector3(-500.0f,-260.0f,0.0f)},
            new Vector3[]{new Vector3(10.0f,-275.0f,0.0f),new Vector3(980.0f,0.0f,0.0f),
                                        new Vector3(440.0f,260.0f,0.0f),new Vector3(0.0f,0.0f,0.0f)},                        
        };
        #endregion
}
