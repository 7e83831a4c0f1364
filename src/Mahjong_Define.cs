/*
 * Defines data holders for a mahjong table screen: sprite, label and game-object references for
 * seat marks, settlement panels and selection menus, plus pair, hand, discard and flower card
 * slots and a table descriptor copied from parallel player arrays. Array sizes come from
 * Const_Mahjong constants or fixed counts such as 3, 4, 6 and 34, and the constructors only
 * allocate empty slots. Those slots must be filled before any Reset runs. Each Reset clears its
 * holder in place, so other code holding the same object or arrays sees the cleared state.
 */
using UnityEngine;

//麻將資料
public class rMahjongTableMark
{
	public UISprite		EastMark;		//東
	public UISprite		Mark;			//骰子
	public UISprite		MarkCount;		//骰子數

    /// <summary>
    /// Appends the count to a fixed prefix, so 5 selects "DiceMark5", and shows only that sprite;
    /// EastMark and Mark keep their current visibility.
    /// </summary>
    public void ChangeMarkCount( int vCount )
	{
		MarkCount.spriteName = "DiceMark" + vCount.ToString();
		MarkCount.enabled = true;
    }

    //重置
    public void ResetItem()
    {
        // Hides all three sprites without touching sprite names, so a later ChangeMarkCount only
        // has to set and show the count.
        EastMark.enabled = false;
        Mark.enabled = false;
        MarkCount.enabled = false;
    }
}
//蒙版偵錯
public class rMahjongMaskDebugData
{
	public bool[]					HaveMask;
	public bool[]					HaveCal;

	public rMahjongMaskDebugData()
	{
		// One flag pair per card slot, sized by Const_Mahjong.MaxCard; new bool arrays already
		// start false, which the loop restates.
		HaveMask = new bool[Const_Mahjong.MaxCard];
		HaveCal  = new bool[Const_Mahjong.MaxCard];
		for( int i = 0; i < Const_Mahjong.MaxCard; i++ )
		{
			HaveMask[i]		= false;
			HaveCal[i]		= false;
		}
	}
	//重置
	public void Reset()
	{
		// Clears the existing arrays rather than allocating new ones, so anything holding these
		// arrays sees the cleared flags.
		for( int i = 0; i < Const_Mahjong.MaxCard; i++ )
		{
			HaveMask[i]		= false;
			HaveCal[i]		= false;
		}
	}
}
//聲音
public class rMahjongAudioData
{
	//聲音
	public TAudio[]						Aud_Card;
	public TAudio[]						Aud_Action;

	public rMahjongAudioData()
	{
		// 34 card sounds line up with the 0 to 33 tile numbering used by the card structs; all
		// entries stay null until assigned.
		Aud_Card	= new TAudio[34];
        Aud_Action = new TAudio[6];
    }
}
//小結算
public class rMahjongSmallSub
{
	//小結算狀態
	public UILabel[]			WinName;
	public UILabel[]			WinCount;
	public UISprite				Score0;
	public UISprite				Score1;
    public GameObject           Button_Look;
    public GameObject           Panel_SubTableWindow;
    public GameObject           Panel_SubTable;
    public GameObject[]         WinItem;
    public UIScrollView         ScrollView;

    public rMahjongSmallSub()
    {
        // All three arrays share Const_Mahjong.SubItemCount, so one index addresses a row's item,
        // name and count.
        WinName     = new UILabel[Const_Mahjong.SubItemCount];
        WinCount    = new UILabel[Const_Mahjong.SubItemCount];
        WinItem     = new GameObject[Const_Mahjong.SubItemCount];
    }

    //重置
    public void Reset()
    {
        // Dereferences every slot, so all SubItemCount entries of each array must be assigned
        // first or this throws NullReferenceException.
        for( int i = 0; i < Const_Mahjong.SubItemCount; i++ )
        {
            WinItem[i].SetActive( false );
            WinCount[i].text = "";
            WinName[i].text  = "";
        }
    }
}
//總結算
public class rMahjongTotalSub
{
	//總結算
	public GameObject		Panel_Sub;
	public UILabel[]		Name;
	public UILabel[]		Money;
	public UILabel[]		SubMoney;
	public UILabel[]		ExitStage;
	public GameObject[]		Win;
	public GameObject[]		Lose;
	public UISprite[]		WinLoseColor;
	public OUISymbol[]		Icon;

	public rMahjongTotalSub()
	{
		Panel_Sub				= 	null;
		// Four entries per array, one per seat index 0 to 3, matching the fixed loop in Reset and
		// the indices SetWin, SetLose and SetTie accept.
		Name					=	new UILabel[4];
		Money					=	new UILabel[4];
		SubMoney				=	new UILabel[4];
		Win						=	new GameObject[4];
		Lose					=	new GameObject[4];
		WinLoseColor			=	new UISprite[4];
		Icon					=	new OUISymbol[4];
		ExitStage				=	new UILabel[4];
	}
	//重置
	public void Reset()
	{
		// Clears only the four text arrays and hides Panel_Sub; Win, Lose, WinLoseColor and Icon
		// keep their state.
		for( int i = 0; i < 4; i++ )
		{
			Name[i].text		= "";
			Money[i].text		= "";
			SubMoney[i].text	= "";
            ExitStage[i].text   = "";
		}
        Panel_Sub.SetActive(false);
	}
	//設置勝利
	public void SetWin( int vIndex )
	{
		// Null slots are skipped, but a vIndex outside 0 to 3 still throws
		// IndexOutOfRangeException.
		if( Win[vIndex] != null )
		{
			Win[vIndex].SetActive( true );
		}
		if( Lose[vIndex] != null )
		{
			Lose[vIndex].SetActive( false );
		}
	}
	//設置失敗
	public void SetLose( int vIndex )
	{
		if( Win[vIndex] != null )
		{
			Win[vIndex].SetActive( false );
		}
		if( Lose[vIndex] != null )
		{
			Lose[vIndex].SetActive( true );
		}
	}
	//設置平手
	public void SetTie( int vIndex )
	{
		// A tie hides both Win and Lose, a state neither SetWin nor SetLose produces.
		if( Win[vIndex] != null )
		{
			Win[vIndex].SetActive( false );
		}
		if( Lose[vIndex] != null )
		{
			Lose[vIndex].SetActive( false );
		}
	}
}
//麻將標誌數據
public class rMahjongMarkData
{
	//資料
	public byte		WinSeat;		//贏家
	public byte		MarkSeat;		//標誌
	public int		ContinuousCount;//連莊次數
    public bool     ChangeMark;     //標誌是否要改變
    public bool     SetEast;        //設置莊家

	public rMahjongMarkData()
	{
		WinSeat			= 0;
        MarkSeat        = 0;
		ContinuousCount	= 0;
        ChangeMark      = false;
        SetEast         = false;
	}

	//重置
	public void Reset()
	{
		WinSeat			= 0;
        MarkSeat        = 0;
        ContinuousCount = 0;
        ChangeMark      = false;
        SetEast         = false;
	}
}
//配對中牌
public struct rMahjongPair
{
	//存放資料
	public UISprite[]			PairCard;		//牌
	public byte[]				PairType;		//牌編號
	public eMahjongPairKind		PairKind;		//型態

	//建構式
	//vCardType 是 0~33 牌的編號
	public rMahjongPair( byte vPairType = 0 )
	{
		// Calling new rMahjongPair() with no argument uses the struct's default value with null
		// arrays, so pass an argument to get the four-slot arrays; copies of the struct share
		// these arrays.
		PairCard		= new UISprite[4];
		PairType		= new byte[4];
		PairKind		= eMahjongPairKind.None;

	}
}
//表情
public struct rMahjongFaceIcon
{
	//存放資料
	public GameObject[]	FaceIcon;
	public int			UseIndex;
	public bool			IsPlay;
	public float		Timer;

	//建構式
	public rMahjongFaceIcon( int vCount )
	{
		FaceIcon		= new GameObject[vCount];
		IsPlay			= false;
		// UseIndex -1 lies outside the FaceIcon indices, marking no icon chosen.
		Timer			= Const_Mahjong.FaceTime;
		UseIndex		= -1;
	}
}
//槓選擇
public class rMahjongBarSelect
{
	//存放資料
	public GameObject[]	Bar;                                        //其中一個口的選單
    public UISprite[][]            BarSelect;                                  //選擇卡片
    public UISprite                Background1;                                //的背景
    public UISprite                Background2;                                //的背景

    public rMahjongBarSelect()
    {
        Bar         = new GameObject[4];
        // The loop must allocate each inner row, since a jagged array's rows start null.
        BarSelect   = new UISprite[4][];
        for( int i = 0 ; i < 4 ; i++ )
        {
            BarSelect[i] = new UISprite[4];
        }
    }
}
//吃選擇
public class rMahjongEatSelect
{
	//存放資料
	public GameObject[]	Eat;                                        //其中一個吃邊
    public UISprite[][]            EatSelect;                                  //選擇
    public UISprite                Background1;                                //的背景
    public UISprite                Background2;                                //的背景

    public rMahjongEatSelect()
    {
        Eat         = new GameObject[3];
        EatSelect   = new UISprite[3][];
        for( int i = 0 ; i < 3 ; i++ )
        {
            EatSelect[i] = new UISprite[3];
        }
    }
}
//手牌
public struct rMahjongHandCard
{
	//存放資料
	public UISprite[]		HandCard;		//牌
	public byte[]			CardType;		//牌編號

	//建構式
	//vCardType 是 0~33 牌的編號
	public rMahjongHandCard( byte vCardType = 0 )
	{
		// As with rMahjongPair, a call with no argument yields null arrays.
		HandCard		= new UISprite[Const_Mahjong.MaxCard];
        CardType        = new byte[Const_Mahjong.MaxCard];
	}
}
//捨牌
public struct rMahjongThrowCard
{
	//存放資料
	public UISprite[]								ThrowCard;		//牌
	public byte[]									ThrowType;		//牌編號

	//建構式
	//vCardType 是 0~33 牌的編號
	public rMahjongThrowCard( byte vCardType = 0 )
	{
		ThrowCard			= new UISprite[Const_Mahjong.MaxThrowCard];
        ThrowType           = new byte[Const_Mahjong.MaxThrowCard];
	}
}
//花牌
public struct rMahjongFlowerCard
{
	//存放資料
    public UISprite[]									FlowerCard;		//牌
	public byte[]										FlowerType;		//牌編號

	//建構式
	//vCardType 是 0~33 牌的編號
	public rMahjongFlowerCard( byte vCardType = 0 )
	{
        FlowerCard		= new UISprite[Const_Mahjong.MaxFlower];
		FlowerType		= new byte[Const_Mahjong.MaxFlower];
	}
}
public struct rUI_MahjongData
{
    public int TableID;
    public byte MinePosition;
    public byte PlayerCount;
    public byte[] PlayerPosition;
    public string[] PlayerName;
    public ushort MaxBetCoin;
    public ushort MinBetCoin;
    public string GameTypeName;
    public byte GameType;
    public int[] PlayerID;//配合后端的添加玩家ID数据

    public rUI_MahjongData(int vTableID, byte vMinePosition, byte vPlayerCount, byte[] vPlayerPosition, string[] vPlayerName, ushort vMaxBetCoin, ushort vMinBetCoin, string vGameTypeName, int[] vPlayerID, byte vGameType)
    {
        TableID = vTableID;
        MinePosition = vMinePosition;
        PlayerCount = vPlayerCount;
        // Each copy takes its source's length, but the loop copies only PlayerCount entries: with
        // length-4 inputs and PlayerCount 3, index 3 stays 0 or null. A PlayerCount above any
        // input length throws IndexOutOfRangeException. Later changes to the caller's arrays do
        // not reach these copies.
        PlayerPosition = new byte[vPlayerPosition.Length];
        PlayerName = new string[vPlayerName.Length];
        PlayerID = new int[vPlayerID.Length];
        MaxBetCoin = vMaxBetCoin;
        MinBetCoin = vMinBetCoin;
        GameTypeName = vGameTypeName;
        GameType = vGameType;
        //创建牌桌玩家资料数据
        for (int i = 0; i < PlayerCount; i++)
        {
            PlayerPosition[i] = vPlayerPosition[i];
            PlayerName[i] = vPlayerName[i];
            PlayerID[i] = vPlayerID[i];
        }
    }
    
}
