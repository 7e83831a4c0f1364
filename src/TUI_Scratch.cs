/*
 * Drives one scratch-card game screen, from loading its panels to scratching, paying out and
 * moving to the next card. BuildUI loads the panel bundle, card textures and any extra icon
 * textures, then waits on bLoadTexEnd before it initialises the OUIScrath component and wires the
 * buttons. Lottery settles a card: it shows the win or loss, marks it ended and sends message
 * 25/3. NextLuckyCard checks the player's money, then requests a new card with message 25/2 and
 * blocks repeat requests until Next is set back to true. AutoMode and StopAutoMode swap the Auto
 * and Stop buttons and set the timers and stage that OUIScrath reads to play cards on its own.
 */
using LanmeLor;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;


public class TUI_Scratch : TUI_Base
{
	private GameObject mPanel_Scrath;
	private GameObject mPanel_Comment;
	private GameObject mMask;
	private GameObject mPanel_paint;
	private GameObject mPanel_Head;
	private GameObject mBtn_Exit;
	private GameObject mBtn_Plus;
	private GameObject mBtn_Comment;
	private GameObject mBtn_Record;
	private GameObject mBtn_Lottery;
	private GameObject mBtn_Next;
    private GameObject mBtn_Auto;
    private GameObject mBtn_Stop;
    private GameObject mBtn_CancelCommont;
    private GameObject mPanel_CardGray;
    private GameObject mPanel_CardTrue;
    private GameObject mPanel_BonusMoney;
    private GameObject mLose;
	private GameObject mBonusTitle;
	private UILabel mLbl_Comment;
	private UILabel mLbl_Money;
	private UILabel mLbl_CardPrice;
	private UILabel mLbl_CardNumber;
	private UILabel mLbl_Price;
	private UILabel mLbl_Count;
	private OUIScrath mOUIScratch;
	private OUISymbol headSymbol;
	private bool bComment;
    private bool bDeEffct;
	private bool bLoadTexEnd;
	private int mMoney;
	private ushort mGameType;
    private ushort mCardNum;
	/// <summary>
	/// Win threshold: Lottery plays the big-win sound when the current prize is at least this
	/// value, otherwise the small-win sound.
	/// </summary>
	private int mBigLottery;
	private int mCardPrice;
	/// <summary>
	/// Extra icon textures that LoadTempTex loads for some card types. It stays null for other
	/// types, and may hold null entries for textures that were not found.
	/// </summary>
	private List<Texture> mTempTexList;
    private OUINum mBonusMoney;
    private rScratch mData_Scratch;
    private rLuckyCardPrize mData_Prize;
    private ByteArrayBuffer mMsg;
	private UITexture mPaintType;

	public GameObject Lose { get { return mLose; } }
	public bool Next { get { return bNext; } set { bNext = value; } }
	public OUIScrath OUIScratch { get { return mOUIScratch; } }
	public OUINum BonusMoney { get { return mBonusMoney; } }
	public GameObject BonusTitle { get { return mBonusTitle; } }
	public ByteArrayBuffer Msg {get {return mMsg;} set {mMsg = value;}}
	public GameObject CardTrue { get { return mPanel_CardTrue; } }
	public GameObject CardGray { get { return mPanel_CardGray; } }
	public GameObject Btn_Next { get { return mBtn_Next; } }
	public GameObject Btn_Lottery { get { return mBtn_Lottery; } }
	/// <summary>
	/// Prize of the current card, written from outside this class. Lottery treats 0 as a loss and
	/// any other value as a win.
	/// </summary>
	public int Money {set {mMoney = value;}}
	public UITexture PaintType {get {return mPaintType;}}
    public bool DeEffct { get { return bDeEffct; } set { bDeEffct = value; } }
    public UILabel Lbl_CardNumber { get { return mLbl_CardNumber; } }
	public ushort GameType { get { return mGameType; } }
	public OUISymbol Symbol { get { return headSymbol; } }
	public List<Texture> TempTexList { get { return mTempTexList; } }
    /// <summary>
    /// Gate against repeated next-card requests: NextLuckyCard clears it after sending a request,
    /// and only the Next setter sets it again.
    /// </summary>
    private bool bNext = true;


    /// <summary>
    /// Only clears the widget references. All lookups happen later in BuildUI.
    /// </summary>
    public TUI_Scratch(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		:base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_Scrath = null;
		mPanel_BonusMoney = null;
		mPanel_Head = null;
		mBtn_Exit = null;
		mBtn_Plus = null;
		mBtn_Next = null;
		mBtn_Lottery = null;
		mBtn_Record = null;
		mBtn_Comment = null;
		mBtn_Auto = null;
		mBtn_Stop = null;
		mPanel_Comment = null;
		mBtn_CancelCommont = null;
		mLbl_Comment = null;
		mLbl_CardPrice = null;
		mOUIScratch = null;
		mLbl_CardNumber = null;
		mPanel_paint = null;
		mLose = null;
		mBonusTitle = null;
		mLbl_Price = null;
		mLbl_Count = null;
        mPanel_CardGray = null;
        mPanel_CardTrue = null;
		mPaintType = null;
	}

	/// <summary>
	/// Drops the widget references before the base class closes the UI, so later handler calls see
	/// null fields and do not reach destroyed objects.
	/// </summary>
	public override void CloseUI()
	{
		mPanel_Scrath = null;
		mPanel_BonusMoney = null;
		mPanel_Head = null;
		mBtn_Exit = null;
		mBtn_Plus = null;
		mBtn_Next = null;
		mBtn_Lottery = null;
		mBtn_Record = null;
		mBtn_Comment = null;
		mBtn_Auto = null;
		mBtn_Stop = null;
		mPanel_Comment = null;
		mBtn_CancelCommont = null;
		mLbl_Comment = null;
		mLbl_CardPrice = null;
		mOUIScratch = null;
		mLbl_CardNumber = null;
		mPanel_paint = null;
		mLose = null;
		mLbl_Price = null;
		mLbl_Count = null;
	 	mBonusTitle = null;
        mPanel_CardGray = null;
        mPanel_CardTrue = null;
		mPaintType = null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell, T vScratch)
	{
		// The generic argument must be an rLuckyCardSaleInfoType, since the cast to it would
		// otherwise throw.
		rLuckyCardSaleInfoType vCardInfo = (rLuckyCardSaleInfoType)(object)vScratch;
		mShell = vShell;
		mUIMgr.ShowLoading(mShell, true);

		TResObject vObject = new TResObject();

		{
			// Each step is awaited in turn, so the mask exists before the panel is loaded and the
			// panel exists before its children are looked up.
			yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
			string vBundlePath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/UIs/Panels/";
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundlePath, "Panel_Scratch", vObject, false, true));
			mPanel_Scrath = vObject.Obj as GameObject;

			// When the bundle gives no GameObject, the rest of the setup is skipped.
			if(mPanel_Scrath != null)
			{
                AddToBone(mPanel_Scrath, "", eBone.Orginal);
                mMask = FindChild("Panel_Mask");
				mPanel_Head = FindChild("Panel_Scratch/InfoContainer/Head").gameObject;
				mPanel_Comment = FindChild("Panel_Scratch/InfoContainer/Panel_Comment");
				mPanel_paint = FindChild("Panel_Scratch/InfoContainer/GameUnit/Paint");
				mLose = FindChild("Panel_Scratch/InfoContainer/BonusMoney/Title2");
				mBonusTitle = FindChild("Panel_Scratch/InfoContainer/BonusMoney/Title");
                mPanel_CardGray = FindChild("Panel_Scratch/InfoContainer/ScratchCardGray");
                mPanel_CardTrue = FindChild("Panel_Scratch/InfoContainer/ScratchCardTrue");
                mPanel_BonusMoney = FindChild("Panel_Scratch/InfoContainer/BonusMoney");

				// For card types that have extra icons, this starts their loading without waiting
				// for it. The wait on bLoadTexEnd further down is what holds the setup until they
				// are ready.
				yield return GameInfo.CoroutineMgr.StartCoroutine(CheckTempTex(vCardInfo.CardType));
                // The gray and true card faces both use the "Scratch" texture for this card type,
                // loaded from the Mat_Game bundle of that type.
                yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Scratch", FindChild("Panel_Scratch/InfoContainer/ScratchCardGray").GetComponent<UITexture>(), vCardInfo.CardType, true));
                yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Scratch", FindChild("Panel_Scratch/InfoContainer/ScratchCardTrue").GetComponent<UITexture>(), vCardInfo.CardType, true));

				mBtn_Exit = FindChild("Panel_Scratch/ButtonContainer/EixtButton");
				mBtn_Plus = FindChild("Panel_Scratch/InfoContainer/Money/Plus");
				mBtn_Lottery = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Duijiang");
				mBtn_CancelCommont = FindChild("Panel_Scratch/InfoContainer/Panel_Comment/Cancel");
				mBtn_Comment = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Comment");
				mBtn_Next = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Next");
				mBtn_Record = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Record");
				mBtn_Auto = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Auto");
				mBtn_Stop = FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Stop");
                SetPic();
                mBtn_Stop.SetActive(false);

				mLbl_CardPrice = FindChild("Panel_Scratch/InfoContainer/GameUnit/CardPrice").GetComponent<UILabel>();
				mLbl_Comment = FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/Comment").GetComponent<UILabel>();
				mLbl_Money = FindChild("Panel_Scratch/InfoContainer/Money/MoneyValue").GetComponent<UILabel>();
				mLbl_CardNumber = FindChild("Panel_Scratch/InfoContainer/GameUnit/CardNum/Number").GetComponent<UILabel>();
				mLbl_Price = FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/LotteryMoney").GetComponent<UILabel>();
				mLbl_Count = FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/Count").GetComponent<UILabel>();

                // Registers ExitLuckyCard as the shared game-exit handler, so an exit from outside
                // this screen takes the same confirm path as the Exit button.
                Const_Common.SetGameExit(new OnUIClickEvent(ExitLuckyCard));

				// vLoadTex is false, so the background is always taken from the Mat_Game1 bundle,
				// whatever the card type.
				yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Panel_Background", FindChild("Panel_Scratch/InfoContainer/Panel_Background").GetComponent<UITexture>(), 0, false));
				yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Paint", FindChild("Panel_Scratch/InfoContainer/ScratchTexture/Texture1").GetComponent<UITexture>(), vCardInfo.CardType, true));
				mPaintType = FindChild("Panel_Scratch/InfoContainer/ScratchTexture/Texture1").GetComponent<UITexture>();
				mBonusMoney = FindChild("Panel_Scratch/InfoContainer/BonusMoney/Number").AddComponent<OUINum>();
				// The bonus number starts hidden, together with its titles below. Lottery reveals
				// the bonus panel when a card is settled.
				mBonusMoney.Init("", eNumKind.HIDE, 2);

				mMsg = vCardInfo.Msg;
                GameInfo.UIMgr.CloseUI(eUI.ScratchSelect);
				mGameType = vCardInfo.CardType;
				mCardNum = vCardInfo.CardNumber;
                // Both card faces start hidden. The true face is shown again once setup ends.
                mPanel_CardGray.SetActive(false);
                mPanel_CardTrue.SetActive(false);
				mLbl_Money.text = GameInfo.RoleMgr.GMoney.ToString();
				mLbl_CardPrice.text = "$" + vCardInfo.Price.ToString();
				mCardPrice = vCardInfo.Price;

				mLose.SetActive(false);
				mBonusTitle.SetActive(false);
				mBonusMoney.gameObject.SetActive(false);

				GameInfo.RoleMgr.GameKind = 14;

				// Moving these labels to x = 20000 puts them far outside the visible area while
				// they stay active.
				mLbl_Comment.gameObject.transform.localPosition = new Vector3(20000, 0, 0);
				mLbl_Price.gameObject.transform.localPosition = new Vector3(20000, 0, 0);
				mLbl_Count.gameObject.transform.localPosition = new Vector3(20000, 0, 0);

				mBigLottery = vCardInfo.BigLotteryMoney;

				// Font fallback for the comment label: the first loaded of the two bitmap fonts is
				// used. If neither is loaded, the label keeps its own font.
				if(GameInfo.GameMgr.Word_Chinese01 != null)
				{
					mLbl_Comment.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
				}
				else if(GameInfo.GameMgr.Word_Chinese02 != null)
				{
					mLbl_Comment.bitmapFont = GameInfo.GameMgr.Word_Chinese02;
				}

				mOUIScratch = mPanel_paint.AddComponent<OUIScrath>();
				mOUIScratch.CardType = vCardInfo.CardType;
				mOUIScratch.GetScratchInfo(mMsg);
                // Target size given to the scratch component: 599 wide by 400 high.
                mOUIScratch.TargetHeight = 400;
                mOUIScratch.TargetWidth = 599;

				// Polls once per frame until SetData or the default case of CheckTempTex sets the
				// flag, so that Init runs only after mTempTexList is complete.
				while(!bLoadTexEnd)
				{
					yield return new WaitForEndOfFrame();
				}

				mOUIScratch.Init();
				mOUIScratch.LoadPrizeRecord();

				// Handlers are attached only after Init, so no button can reach the scratch
				// component before it is ready.
				OnUIClick(mBtn_Exit, ExitLuckyCard);
				OnUIClick(mBtn_Plus, PlusMoney);
				OnUIClick(mBtn_Lottery, Lottery);
				OnUIClick(mBtn_CancelCommont, ControlComment);
				OnUIClick(mBtn_Comment, ControlComment);
				OnUIClick(mBtn_Next, NextLuckyCard);
				OnUIClick(mBtn_Record, ControlRecord);
				OnUIClick(mBtn_Auto, SetAutoMode);
				OnUIClick(mBtn_Stop, StopAutoMode);

				mPanel_Comment.SetActive(bComment);
				SetHeadPic();
				SetEventMask(mPanel_Scrath);
				SetEventMask(mPanel_Comment);

				SetDepth(mShell);

				mUIMgr.HideLoading(mShell);

                // The new card starts with its true face showing and the Next button hidden, until
                // the card is settled.
                mPanel_CardTrue.SetActive(true);
                mBtn_Next.SetActive(false);
				// Releases the resource holder that was used to load the panel bundle.
				vObject.Dispose();
			}
		}
	}

    private void SetPic()
    {
		mPanel_Comment.transform.Find("Title").GetComponent<UILabel>().text = Const_Common.GetDataString(50861);
    }

	private void PlusMoney(object vObject)
	{
		GameInfo.GameMgr.OpenShop();
	}

    /// <summary>
    /// Adds a symbol component to the head panel, loads the current player's head picture into it,
    /// and opens the user info screen when it is clicked.
    /// </summary>
    private void SetHeadPic()
    {
		headSymbol = mPanel_Head.AddComponent<OUISymbol>();
        headSymbol.UI = this;
        headSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID, false);
        headSymbol.OnUIClick(OpenUserInfo);
    }

	/// <summary>
	/// Leaving while a card is still unsettled asks for confirmation first. Once the card has
	/// ended, the lobby opens and this screen closes at once.
	/// </summary>
	public void ExitLuckyCard(object vObject)
	{
        if (!mOUIScratch.End)
        {
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg("", Const_Common.GetDataString(50860), 0,
                Button_Confirm, Button_Cancel, Const_Common.GetDataString(50856), Const_Common.GetDataString(50859)));
        }
        else
        {
            GameInfo.UIMgr.OpenUI(eUI.Lobby);
            GameInfo.UIMgr.CloseUI(eUI.Scratch);
        }
	}

    /// <summary>
    /// Static confirm and cancel handlers for the dialogs, so they use only the UI manager and no
    /// state of this screen.
    /// </summary>
    public static void Button_Confirm(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Scratch);
		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        GameInfo.UIMgr.OpenUI(eUI.Lobby);
    }

    public static void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// Settles the current card once: the End check makes a second call do nothing until a new card
    /// resets End.
    /// </summary>
    public void Lottery(object vObject)
    {
        if (mOUIScratch.End)
        {
            return;
        }
        mPanel_BonusMoney.SetActive(true);
        // A prize of 0 is a loss: the loss title, the loss sound and the gray card face are shown.
        // A win instead starts the coin effect for the amount and records it.
        if (mMoney == 0)
        {
            Lose.SetActive(true);
            mOUIScratch.Audio_Lose.Play();
            mPanel_CardGray.SetActive(true);
            mPanel_CardTrue.SetActive(false);
            mOUIScratch.ChangeButtonTimer = 0.3f;
        }
        else
        {
			mOUIScratch.DoEffect("Effect_Coin", 3, mMoney);
            if (mMoney >= mBigLottery)
            {
                mOUIScratch.Audio_BLottery.Play();
            }
            else
            {
                mOUIScratch.Audio_SLottery.Play();
            }
            mPanel_CardGray.SetActive(false);
            mPanel_CardTrue.SetActive(true);
            mOUIScratch.ChangeButtonTimer = 0.3f;
            mOUIScratch.DoRecord(null, mMoney.ToString());
        }
        // After either outcome the card is cleared, marked ended and recounted, which also makes
        // NextLuckyCard accept the next request.
        mOUIScratch.AllClear();
        mOUIScratch.End = true;
        mOUIScratch.ScratchCalNum();
        // In auto mode a win waits 3.5 s and a loss waits 2.0 s before the next automatic step, so
        // the coin effect has more time to play.
        if (OUIScratch.AutoMode)
        {
            if (mMoney > 0)
            {
                OUIScratch.AutoNextTimer = 3.5f;
            }
            else
            {
                OUIScratch.AutoNextTimer = 2.0f;
            }
            OUIScratch.NextAutoStage = AutoModeStage.Lottery;
        }

		// Tells the server that the card is settled. The message carries no payload.
		ByteArrayBuffer vMessage = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(25, 3, vMessage);

        mLbl_Money.text = GameInfo.RoleMgr.GMoney.ToString();
    }

    /// <summary>
    /// Toggles the comment panel. Both the Comment and the Cancel buttons use this handler, so each
    /// of them flips the current state.
    /// </summary>
    private void ControlComment(object vObject)
    {
        bComment = !bComment;
        mPanel_Comment.SetActive(bComment);
    }

    /// <summary>
    /// Runs only when the previous request has been answered (bNext) and the current card has
    /// ended.
    /// </summary>
    public void NextLuckyCard(object vObject)
    {
        if (!bNext)
        {
            return;
        }
        if (!mOUIScratch.End)
        {
            return;
        }
        // Not enough money for another card stops auto mode and offers the shop instead of buying.
        // For example, a balance of 4 with a card price of 5 takes this branch.
        if (GameInfo.RoleMgr.GMoney < mCardPrice)
        {
            StopAutoMode(null);
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg("", Const_Common.GetDataString(50857), 0,
                OpenShop, Button_Cancel, Const_Common.GetDataString(50858), Const_Common.GetDataString(50859)));
        }
        else
        {
			mPanel_BonusMoney.SetActive(false);
            // Any coin effect still playing is stopped: DeEffct is set, the number count-up is
            // halted and the effect object is destroyed, before the next card appears.
            if (mOUIScratch.Effect != null)
            {
                DeEffct = true;
                mBonusMoney.StopNumJumper();
                mOUIScratch.DestroyEffect();
            }
            bNext = false;
            if (OUIScratch.AutoMode)
            {
                OUIScratch.AutoLotteryTimer = 3.5f;
                OUIScratch.NextAutoStage = AutoModeStage.NextCard;
            }

			// Buy request with the card type and card number, each written as an unsigned 16-bit
			// value.
			ByteArrayBuffer vMessage = new ByteArrayBuffer();
            vMessage.WriteUShort(mGameType);
            vMessage.WriteUShort(mCardNum);
            GameInfo.NetMgr.SendMessage(25, 2, vMessage);

            if (OUIScratch.AutoMode)
            {
                GameInfo.CoroutineMgr.StartCoroutine(OUIScratch.AutoMove());
            }
        }
    }

    /// <summary>
    /// Opens the record screen for game kind 14, but not while the comment panel is open.
    /// </summary>
    private void ControlRecord(object vObject)
    {
        if (bComment)
        {
            return;
        }
        string vGameType = mGameType.ToString();
		// Card type 1 is passed as an empty type string. Every other type is passed as its number.
		if(vGameType == "1")
			vGameType = "";

        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(14, CloseDataInfo, vGameType));
    }

    private void CloseDataInfo(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.SlotDataInfo);
    }

    private void OpenShop(object vObject)
    {
        GameInfo.GameMgr.OpenShop();
    }

	/// <summary>
	/// Builds the texture path from the language folder. With vLoadTex the bundle becomes
	/// "Mat_Game" plus the card type; otherwise it is "Mat_Game1". "Paint" and "Scratch" textures
	/// also get the type and the language string added to their names. For example, type 7 loads
	/// "Scratch7" plus the language string from Mat_Game7.
	/// </summary>
	private IEnumerator LoadIcon(string vIconName, UITexture vTex, ushort vGameType = 0, bool vLoadTex = false, List<Texture> vList = null)
	{
        TResObject vObject = new TResObject();
        string newpath = Application.persistentDataPath + "/Resources/"+GameInfo.LangPath+"Games/Scratch/Mats/";
        string vBundleName = "Mat_Game1";
        if (vLoadTex)
        {
            vBundleName = "Mat_Game" + vGameType;
        }
        if (vIconName != "Paint" && vIconName != "Scratch")
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(newpath, vBundleName, vIconName, vObject));
        }
        else
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(newpath, vBundleName, vIconName + vGameType + GameInfo.RoleMgr.LanguageString, vObject));
        }

        Texture vIcon = vObject.Obj as Texture;
        // A texture that is not found leaves the target's current texture as it is, without an
        // error.
        if (vIcon != null)
        {
            vTex.mainTexture = vIcon;
        }
        vObject.Dispose();
	}

	private void OpenUserInfo(object vObject)
	{
		GameInfo.UIMgr.OpenUI(eUI.UserInfo);
	}

	/// <summary>
	/// Starts auto play after checking money as NextLuckyCard does.
	/// </summary>
	public void AutoMode(object vObject)
	{
		if (GameInfo.RoleMgr.GMoney < mCardPrice)
        {
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg("", Const_Common.GetDataString(50857), 0,
                OpenShop, Button_Cancel, Const_Common.GetDataString(50858), Const_Common.GetDataString(50859)));
        }
        else
        {
			// A hidden Next button means a card is still in play, so the automatic steps start
			// from it directly.
			if(!mBtn_Next.activeSelf)
				GameInfo.CoroutineMgr.StartCoroutine(OUIScratch.AutoMove());

			// The manual Next and Lottery buttons are disabled while auto mode runs. StopAutoMode
			// enables them again.
			mBtn_Next.GetComponent<UIButton>().isEnabled = false;
			mBtn_Lottery.GetComponent<UIButton>().isEnabled = false;
			if(mBtn_Next.activeSelf)
                OUIScratch.NextAutoStage = AutoModeStage.Lottery;
            else
                OUIScratch.NextAutoStage = AutoModeStage.NextCard;

			// Shows the remaining number of automatic rounds on the Stop button before the button
			// is shown.
			FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Stop/AutoCount/Value").GetComponent<UILabel>().text = mOUIScratch.AutoModeCount.ToString();
            mBtn_Stop.SetActive(true);
            mBtn_Auto.SetActive(false);
            mOUIScratch.AutoMode = true;
        }
	}

    /// <summary>
    /// The Auto button only opens the auto-play settings dialog for game kind 14. It does not start
    /// auto mode itself.
    /// </summary>
    private void SetAutoMode(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(14));
    }

    /// <summary>
    /// Turns auto mode off and restores the manual buttons, and sets the next-step timer to 1.0 s.
    /// </summary>
    public void StopAutoMode(object vObject)
    {
        OUIScratch.AutoModeIcon.SetActive(false);
        OUIScratch.AutoCoinEnd = false;
        mBtn_Stop.SetActive(false);
        mBtn_Auto.SetActive(true);
		mBtn_Next.GetComponent<UIButton>().isEnabled = true;
		mBtn_Lottery.GetComponent<UIButton>().isEnabled = true;
        mOUIScratch.AutoMode = false;
        OUIScratch.AutoNextTimer = 1.0f;
    }

	/// <summary>
	/// Only types 7, 8, 11 and 13 have extra icons: 3 "gem" icons or 5 or 6 "item" icons, numbered
	/// from 1. The loader is started but not awaited, so this coroutine ends at once and
	/// bLoadTexEnd signals completion. Every other type sets the flag right away.
	/// </summary>
	private IEnumerator CheckTempTex(ushort vGameType)
	{
		switch (vGameType)
		{
			case 7:
				GameInfo.CoroutineMgr.StartCoroutine(LoadTempTex(3, "gem", vGameType, 1));
				yield break;
			case 8:
				GameInfo.CoroutineMgr.StartCoroutine(LoadTempTex(6, "item", vGameType, 1));
				yield break;
			case 11:
				GameInfo.CoroutineMgr.StartCoroutine(LoadTempTex(5, "item", vGameType, 1));
				yield break;
			case 13:
				GameInfo.CoroutineMgr.StartCoroutine(LoadTempTex(5, "item", vGameType, 1));
				yield break;
			default:
				bLoadTexEnd = true;
				yield break;
		}
	}
	/// <summary>
	/// Loads vCount icons one after another into hidden UITexture objects under the paint panel.
	/// Names are vIconName plus (i + vIconGap). For example, type 7 with a gap of 1 loads gem1,
	/// gem2 and gem3 from Mat_Game7.
	/// </summary>
	private IEnumerator LoadTempTex(int vCount, string vIconName, ushort vGameType, int vIconGap = 0)
	{
		// The list is replaced on each call, so a second load does not add to the old entries.
		mTempTexList = new List<Texture>();
		UITexture[] vTexAry = new UITexture[vCount];
		for(int i = 0; i < vCount; i ++)
		{
			GameObject vTexPanel = new GameObject();
			vTexPanel.transform.parent = mPanel_paint.transform;
		    vTexPanel.transform.localScale = Vector3.one;
			// Placed at x = 10000, which keeps the loader objects out of view. They exist only to
			// receive the textures.
			vTexPanel.transform.localPosition = new Vector3(10000, 0, 0);
		    UITexture vTex = vTexPanel.AddComponent<UITexture>();
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(vIconName + (i + vIconGap), vTex, vGameType, true));

            vTexAry[i] = vTex;
            // Waits for this texture's load to finish. LoadIcon assigns mainTexture only when the
            // texture is found, so a missing texture stays empty and loading goes on.
            if (vTexAry[i].mainTexture == null)
            {
                yield return new WaitForEndOfFrame();
            }
		}
		// Called once after all icons are processed, so the list order matches the icon numbers.
		SetData(vTexAry);
	}

	/// <summary>
	/// Copies each loaded texture, null where loading failed, into mTempTexList in order, then sets
	/// the flag that the wait in BuildUI checks.
	/// </summary>
	private void SetData(UITexture[] vTex)
	{
		for(int i = 0; i < vTex.Length; i ++)
		{
			mTempTexList.Add(vTex[i].mainTexture);
		}
		bLoadTexEnd = true;
	}
}
