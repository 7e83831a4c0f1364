/*
 * Drives a betting panel with five coin buttons and again, go-banker and cancel-banker buttons.
 * Awake finds the widgets. Init, which needs UI set first, wires clicks by GameKind, fills in the
 * name, money and head picture, selects coin 0 and disables the again button. Button clicks either
 * forward to the current game's UI through GameInfo.UIMgr or send a network message, depending on
 * GameKind. SetCoinValue supplies the coin amounts, and Update refreshes the shown money every
 * frame.
 */
using UnityEngine;

public class OUICoinSelect : MonoBehaviour
{
	private int mCoinCount = 5;

	private bool mCanAgain;

	private int mGameKind;

	private int mSelectValue;

	private int mSelectIndex;

	private int[] mCoinValue;

	private TUI_Base mUI;

	private UISprite mButton_Again;

	private UISprite mMark;

	private UISprite[] mCoin;

	private GameObject mButton_GoBanker;

	private GameObject mButton_CancelBanker;

	private UILabel mPlayerName;

	private UILabel mPlayerMoney;

	private OUISymbol mSymbol;

	public bool CanAgain
	{
		get
		{
			return this.mCanAgain;
		}
		set
		{
			this.SetCanAgain(value);
		}
	}

	public int GameKind
	{
		get
		{
			return this.mGameKind;
		}
		set
		{
			this.mGameKind = value;
		}
	}

	public int SelectValue
	{
		get
		{
			return this.mSelectValue;
		}
	}

	public int SelectIndex
	{
		get
		{
			return this.mSelectIndex;
		}
	}

	public int PlayerMoney
	{
		set
		{
			this.SetPlayerMoney(value);
		}
	}

	public string Mark
	{
		set
		{
			this.SetMarkSpriteName(value);
		}
	}

	public TUI_Base UI
	{
		get
		{
			return this.mUI;
		}
		set
		{
			this.SetUI(value);
		}
	}

	private void Awake()
	{
		// Both arrays are sized from mCoinCount, matching the sprites Coin0 to Coin4.
		this.mCoin = new UISprite[this.mCoinCount];
		this.mCoinValue = new int[this.mCoinCount];
		this.mButton_Again = base.transform.Find("ButtonContainer/Button_Again").GetComponent<UISprite>();
		this.mButton_GoBanker = base.transform.Find("ButtonContainer/Button_GoBanker").gameObject;
		this.mButton_CancelBanker = base.transform.Find("ButtonContainer/Button_CancelBanker").gameObject;
		this.mPlayerMoney = base.transform.Find("PlayerInfo/Coin/Money").GetComponent<UILabel>();
		this.mPlayerName = base.transform.Find("PlayerInfo/Name").GetComponent<UILabel>();
		this.mSymbol = base.transform.Find("PlayerInfo/Symbol").gameObject.AddComponent<OUISymbol>();
		this.mMark = base.transform.Find("PlayerInfo/Mark").GetComponent<UISprite>();
		for (int i = 0; i < this.mCoin.Length; i++)
		{
			this.mCoin[i] = base.transform.Find("CoinContainer/Coin" + i).GetComponent<UISprite>();
			this.mCoinValue[i] = 0;
		}
	}

	/// <summary>
	/// Does nothing while UI is unset. Kinds 10 and 20 hide both banker buttons; kind 17 hides
	/// cancel and wires go-banker; every other kind wires all three buttons. Each coin passes its
	/// own index as the click object.
	/// </summary>
	public void Init(bool vUseMark = true)
	{
		if (this.mUI == null)
		{
			return;
		}
		int num = this.GameKind;
		switch (num)
		{
		case 10:
		case 20:
			this.mUI.OnUIClick(this.mButton_Again.gameObject, new OnUIClickEvent(this.Button_Again), null);
			this.mButton_CancelBanker.gameObject.SetActive(false);
			this.mButton_GoBanker.gameObject.SetActive(false);
			break;
		case 17:
			this.mUI.OnUIClick(this.mButton_Again.gameObject, new OnUIClickEvent(this.Button_Again), null);
			this.mButton_CancelBanker.gameObject.SetActive(false);
			this.mUI.OnUIClick(this.mButton_GoBanker, new OnUIClickEvent(this.Button_GoBanker), null);
			break;
		default:
			this.mUI.OnUIClick(this.mButton_Again.gameObject, new OnUIClickEvent(this.Button_Again), null);
			this.mUI.OnUIClick(this.mButton_CancelBanker, new OnUIClickEvent(this.Button_CancelBanker), null);
			this.mUI.OnUIClick(this.mButton_GoBanker, new OnUIClickEvent(this.Button_GoBanker), null);
			break;
		}
		for (int i = 0; i < this.mCoin.Length; i++)
		{
			this.mUI.OnUIClick(this.mCoin[i].gameObject, new OnUIClickEvent(this.Button_SelectCoin), i);
		}
		this.mPlayerName.text = GameInfo.RoleMgr.NickName;
		this.PlayerMoney = GameInfo.RoleMgr.GMoney;
		this.mSymbol.UI = this.mUI;
		this.mSymbol.LoadHeadPic(GameInfo.RoleMgr.Base.PlayerID, false);
		this.mMark.gameObject.SetActive(vUseMark);
		// SelectValue is read from mCoinValue now, so if SetCoinValue runs later it stays at the
		// old value until a coin is clicked again.
		this.Button_SelectCoin(0);
		this.CanAgain = false;
	}

	private void Start()
	{
	}

	private void Update()
	{
		this.UpdatePlayerMoney();
	}

	private void SetUI(TUI_Base vUI)
	{
		this.mUI = vUI;
	}

	/// <summary>
	/// Ignored while CanAgain is false. For kind 21, a failed CheckCanAgain shows a bubble message
	/// and stops; otherwise message 44/13 is sent with an empty buffer. Kinds 10, 17 and 20 call
	/// that game's Button_Continue, and other kinds do nothing.
	/// </summary>
	private void Button_Again(object vObject)
	{
		if (!this.mCanAgain)
		{
			return;
		}
		int num = this.mGameKind;
		switch (num)
		{
		case 21:
		{
			if (!((TUI_CowCowTable)GameInfo.UIMgr.GetUI(eUI.CowCowTable)).CowCowTable.CheckCanAgain())
			{
				GameInfo.BubbleMsgMgr.AddMsg("非下注状态，请等待…", "[FFFF00]", 1f);
				return;
			}
			LanmeLor.Memory.ByteArrayBuffer buffer = new LanmeLor.Memory.ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage(44, 13, buffer);
			return;
		}
		case 10:
			((TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack)).BJ.Button_Continue(null);
			return;
		case 17:
			((TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots)).PushDots.Button_Continue(null);
			return;
		case 20:
			((TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace)).HorseRace.GameTable.Button_Continue(null);
			return;
		}
	}

	/// <summary>
	/// Kind 17 forwards to that game's Button_Banker, kind 21 sends 44/7 with an empty buffer, and
	/// other kinds do nothing.
	/// </summary>
	private void Button_GoBanker(object vObject)
	{
		if (this.mGameKind != 17)
		{
			if (this.mGameKind == 21)
			{
				LanmeLor.Memory.ByteArrayBuffer buffer = new LanmeLor.Memory.ByteArrayBuffer();
				GameInfo.NetMgr.SendMessage(44, 7, buffer);
			}
		}
		else
		{
			((TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots)).PushDots.Button_Banker(null);
		}
	}

	/// <summary>
	/// Only kind 21 acts, sending 44/6 with a single false bool.
	/// </summary>
	private void Button_CancelBanker(object vObject)
	{
		if (this.mGameKind == 21)
		{
			LanmeLor.Memory.ByteArrayBuffer buffer = new LanmeLor.Memory.ByteArrayBuffer();
			buffer.WriteBool(false);
			GameInfo.NetMgr.SendMessage(44, 6, buffer);
		}
	}

	private void SetPlayerMoney(int vMoney)
	{
		if (this.mPlayerMoney == null)
		{
			return;
		}
		this.mPlayerMoney.text = vMoney.ToString();
	}

	private void SetMarkSpriteName(string vName)
	{
		if (this.mMark == null)
		{
			return;
		}
		this.mMark.spriteName = vName;
	}

	private void SetCanAgain(bool vValue)
	{
		// If the button is missing, the flag is left unchanged as well; otherwise the flag and the
		// sprite change together.
		if (this.mButton_Again == null)
		{
			return;
		}
		this.mCanAgain = vValue;
		if (vValue)
		{
			this.mButton_Again.spriteName = "BetAgain";
		}
		else
		{
			this.mButton_Again.spriteName = "BetAgain_Gray";
		}
	}

	private void Button_SelectCoin(object vIndex)
	{
		// vIndex must be a boxed int. For example, index 2 with values {10, 50, 100} gives
		// SelectValue 100 and SelectIndex 2, turning Coin2 white and the rest gray.
		int num = (int)vIndex;
		this.mSelectValue = this.mCoinValue[num];
		this.mSelectIndex = num;
		for (int i = 0; i < this.mCoin.Length; i++)
		{
			if (i == num)
			{
				this.mCoin[i].color = Color.white;
			}
			else
			{
				this.mCoin[i].color = Color.gray;
			}
		}
	}

	/// <summary>
	/// Keeps the caller's array itself rather than a copy. It hides every coin, then shows one coin
	/// per value with the value's text as the sprite name; {10, 50, 100} shows Coin0 to Coin2 and
	/// hides Coin3 and Coin4. vValue needs at most five entries.
	/// </summary>
	public void SetCoinValue(int[] vValue)
	{
		if (this.mCoin == null)
		{
			return;
		}
		this.mCoinValue = vValue;
		for (int i = 0; i < this.mCoin.Length; i++)
		{
			this.mCoin[i].enabled = false;
		}
		for (int j = 0; j < vValue.Length; j++)
		{
			this.mCoin[j].enabled = true;
			this.mCoin[j].spriteName = vValue[j].ToString();
		}
	}

	private void UpdatePlayerMoney()
	{
		if (this.mPlayerMoney == null)
		{
			return;
		}
		// Reads GMoney every frame, replacing whatever the PlayerMoney setter wrote.
		this.mPlayerMoney.text = GameInfo.RoleMgr.GMoney.ToString();
	}

	public void SetButton_GoBanker(bool vShow)
	{
		if (this.mButton_GoBanker == null)
		{
			return;
		}
		this.mButton_GoBanker.gameObject.SetActive(vShow);
	}

	public void SetButton_CancelBanker(bool vShow)
	{
		if (this.mButton_CancelBanker == null)
		{
			return;
		}
		this.mButton_CancelBanker.gameObject.SetActive(vShow);
	}
}
