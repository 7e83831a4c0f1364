/*
 * Drives one seat's on-screen state in a banker-grabbing card round: name, money, banker mark and
 * frame, five cards, a bonus panel, a win-amount counter and flying-coin effects. Awake allocates
 * the card arrays and helper records. Setting ID then runs Init, which finds every child widget
 * through paths built from that seat number and clears the seat. So ID must be assigned before any
 * setter or method that touches those widgets. ShowCard reads the stored CardKind values, so they
 * must be set before it runs. Clear or SelfClear returns the seat to its empty look between
 * rounds.
 */
using UnityEngine;
using System.Collections;

public class OUIGrabBankerPlayerInfo:MonoBehaviour
{
    
	/// <summary>
	/// Fetched once in Awake from the UI manager; every widget lookup in Init and every call into
	/// the round logic goes through it.
	/// </summary>
	TUI_GrabBankerCow mUI;

    bool mIsBanker          = false;
    public bool IsBanker    { get { return mIsBanker; } set { SetIsBanker(value); } }
    
    bool mIsFinish          = false;
    public bool IsFinish    { get { return mIsFinish; } set { SetIsFinish(value); } }
    
    int  mID                = 0;
    public int ID           { get { return mID; }     set { SetID(value); } }

    int mServerID           = 0;
    public int ServerID     { get { return mServerID; } set { mServerID = value; } }

    int  mMoneyValue        = 0;
    public int MoneyValue   { get { return mMoneyValue; } set { SetMoneyValue(value); } }

    int mWinMoneyValue      = 0;
    public int WinMoneyValue{ get { return mWinMoneyValue; } set { mWinMoneyValue = value; } }

    int mTempValue          = 0;

    float mJumpTimer        = 0f;

    /// <summary>
    /// Fixed at five slots in Awake; the setter copies values into this array rather than replacing
    /// it.
    /// </summary>
    byte[] mCardKind        = null;
    public byte[] CardKind  { get { return mCardKind; } set { SetCardKind(value); } }

    byte mPicID             = 0;
    public byte PicID       { get { return mPicID; } set { SetPicID(value); } }
    
    /// <summary>
    /// Reads straight from the label, so there is no separate stored name and the getter only works
    /// after Init has found the label.
    /// </summary>
    public string PlayerName{ get { return mPlayerName.text; } set { SetPlayerName(value); } }


	GameObject mBankerMark      = null;
    GameObject mBankerFrame     = null;
	GameObject mBankerAction    = null; //上庄或下庄手势
	GameObject mCardObj         = null;
	GameObject mFinish          = null;

	UILabel mMoney          = null;
	UILabel mPlayerName     = null;

	UISprite[] mCard        = null;

	OUISymbol mSymbol       = null;
	OUINum mNum		        = null;

	rGrabBankerRate mGrabBankerInfo     = null;
	rGarbBankerBetRate mBetRateInfo     = null;
    rGBBonus mBonus                     = null;

    public GameObject BankerAction      { get { return mBankerAction; } } //获取抢庄的gameobj,在抢庄那里要specifytop

    public rGrabBankerRate GrabBankerInfo   { get { return mGrabBankerInfo; } }
    public rGarbBankerBetRate BetRateInfo   { get { return mBetRateInfo; } }

    eGrabBankerCowKind mBonusKind = eGrabBankerCowKind.None;
    public eGrabBankerCowKind BonusKind { get { return mBonusKind; } set { SetBonusKind(value); } }
    public rGBBonus Bonus { get { return mBonus; } }

    /// <summary>
    /// Allocates the records that Init fills in and the five-slot card arrays, so it must run
    /// before ID is set.
    /// </summary>
    void Awake()
    {
        mGrabBankerInfo = new rGrabBankerRate();
        mBetRateInfo = new rGarbBankerBetRate();
        mBonus = new rGBBonus();
        mCard = new UISprite[5];
        mCardKind = new byte[5];
        mUI = (TUI_GrabBankerCow)(GameInfo.UIMgr.GetUI(eUI.GrabBankerCow));
    }

    void Init()
	{
		// Info widgets live under "PlayerContainer/Player" plus the seat number, while card
		// widgets further down live under "CardContainer/" plus the bare seat number; with ID 2
		// the paths end in "Player2/..." and "CardContainer/2/...".
		mGrabBankerInfo.GrabBankerOjb   = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/GrabBankerRate").gameObject;
		mGrabBankerInfo.Background      = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/GrabBankerRate/Background").GetComponent<UISprite>();
		mGrabBankerInfo.Rate            = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/GrabBankerRate/Rate").GetComponent<UISprite>();
		
		mBetRateInfo.BetRateObj         = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/BetRate").gameObject;
        mBetRateInfo.Rate0              = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/BetRate/Rate0").GetComponent<UISprite>();
        mBetRateInfo.Rate1              = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/BetRate/Rate1").GetComponent<UISprite>();
		
		mBankerMark     = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/Mark").gameObject;
		mBankerFrame    = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/Banker").gameObject;

        mPlayerName     = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/Name").GetComponent<UILabel>();
        mMoney          = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/Money").GetComponent<UILabel>();

		mCardObj            = mUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/" + mID.ToString()).gameObject;
		mFinish             = mUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/" + mID.ToString() + "/Finish").gameObject;

        mBonus.Panel        = mUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/" + mID.ToString() + "/Bonus").gameObject;
        mBonus.Bonus        = mUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/" + mID.ToString() + "/Bonus/Bonus").GetComponent<UISprite>();
        mBonus.BGColor      = mUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/" + mID.ToString() + "/Bonus/BackgroundColor").GetComponent<UISprite>();

		// Adds a new component to the found object rather than fetching an existing one.
		mNum                = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/WinValue").AddComponent<OUINum>();
        mNum.Init("", eNumKind.NONE, -47, 0);
        mNum.ShowSigns      = true;
        
        mBankerAction       = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/BankerAction").gameObject;
        
        mSymbol             = mUI.FindChild("Panel_GrabBankerCow/InfoContainer/PlayerContainer/Player" + mID.ToString() + "/Symbol").AddComponent<OUISymbol>();
		
		for(int i = 0; i < mCard.Length; i++)
			mCard[i] = mUI.FindChild("Panel_GrabBankerCow/GrabBankerContainer/CardContainer/" + mID.ToString() + "/" + i.ToString()).GetComponent<UISprite>();

        // Ends with a full reset so a freshly numbered seat shows no name, money, cards or marks.
        Clear();
	}

	/// <summary>
	/// Only the mark follows this flag; the banker frame is driven separately by ShowFrame and
	/// HideFrame.
	/// </summary>
	void SetIsBanker(bool vIsBanker)
	{
        mIsBanker   = vIsBanker;
		
		if(vIsBanker == false)
			mBankerMark.SetActive(false);
        else
            mBankerMark.SetActive(true);
	}

	void SetMoneyValue(int vMoneyValue)
	{
		mMoneyValue = vMoneyValue;
		// Each assignment also refreshes the label, which UpdateMoney relies on after adding
		// winnings.
		mMoney.text = mMoneyValue.ToString();
	}

	void SetPlayerName(string vPlayerName)
	{
		mPlayerName.text = vPlayerName;
	}
    void SetCardKind(byte[] vCardKind)
    {
        // Copies element by element into the five slots: a null array throws, more than five
        // elements throws an index error, and fewer leaves the later slots with their earlier
        // values.
        for (int i = 0; i < vCardKind.Length; i++)
        { mCardKind[i] = vCardKind[i]; }
    }

    void SetID(int vID)
    {
        mID = vID;
        // Changing the seat number re-runs every widget lookup and the reset in Init.
        Init();
    }

	/// <summary>
	/// Unlike Clear, this keeps the name, money and the banker-action object's current state,
	/// resetting only the round-specific widgets and values.
	/// </summary>
	public void SelfClear()
	{
		
		mGrabBankerInfo.GrabBankerOjb.SetActive(false);
		mBetRateInfo.BetRateObj.SetActive(false);
        mBankerMark.SetActive(false);
		mBankerFrame.SetActive(false);
        mCardObj.SetActive(false);

        mBonusKind = eGrabBankerCowKind.None;
        mBonus.Hide();
        mWinMoneyValue = 0;
        mTempValue = 0;
        mNum.gameObject.SetActive(false);
        IsFinish = false;
        for (int a = 0; a < mCard.Length; a++)
        {
            // Cards go back to a single face sprite and are hidden, so a later deal or ShowCard
            // starts from the same look.
            mCard[a].spriteName = "card_face";
            mCard[a].enabled = false;
        }
    }

    public void Clear()
    {
        PlayerName = string.Empty;
        MoneyValue = 0;
        mGrabBankerInfo.GrabBankerOjb.SetActive(false);
        mBetRateInfo.BetRateObj.SetActive(false);
        mBankerMark.SetActive(false);
        mBankerFrame.SetActive(false);
        mCardObj.SetActive(false);
        mBankerAction.SetActive(false);
        mBonusKind = eGrabBankerCowKind.None;
        mBonus.Hide();
        mWinMoneyValue = 0;
        mTempValue = 0;
        IsFinish = false;
        mNum.gameObject.SetActive(false);
        for (int a = 0; a < mCard.Length; a++)
        {
            mCard[a].spriteName = "card_face";
            mCard[a].enabled = false;
        }
    }

    /// <summary>
    /// Coroutine for the caller to start: each card is enabled, placed at this seat's deal origin
    /// CardInitPos[mID] and tweened to its slot OtherPlayerCardInitPos[i], with a WaitSpeed pause
    /// between cards.
    /// </summary>
    public IEnumerator StartSendCard()
    {
        mCardObj.SetActive(true);
        for (int i = 0; i < mCard.Length; ++i )
        {
            mCard[i].enabled = true;
            mCard[i].gameObject.transform.localPosition = Const_GrabBankerCow.CardInitPos[mID];
            TweenPosition.Begin(mCard[i].gameObject, Const_GrabBankerCow.SendCardSpeed, Const_GrabBankerCow.OtherPlayerCardInitPos[i]);
            yield return new WaitForSeconds(Const_GrabBankerCow.WaitSpeed);
        }
        
    }

    /// <summary>
    /// Puts all five cards straight into their slots with no tween and shows the finish marker.
    /// </summary>
    public void ShowSelfCard()
    {
        mCardObj.SetActive(true);

        for (int i = 0; i < mCard.Length; ++i)
        {
            mCard[i].enabled = true;
            mCard[i].gameObject.transform.localPosition = Const_GrabBankerCow.OtherPlayerCardInitPos[i];
        }
        mFinish.SetActive(true);
    }
    
    /// <summary>
    /// Coroutine that gathers the cards, swaps in their faces from CardKind, then spreads them to
    /// OtherPlayerCardMovePos.
    /// </summary>
    public IEnumerator ShowCard()
	{

        mFinish.SetActive(false);

        // Every card except index 2, the middle of the five, tweens to local zero while that one
        // stays put.
        for (int i = 0; i < mCard.Length; i++)
            if (i != 2)
                TweenPosition.Begin(mCard[i].gameObject, Const_GrabBankerCow.MoveCardSpeed, Vector3.zero);
        // Waits 0.15 seconds so the gathering tween plays before the face sprites change.
        yield return new WaitForSeconds(0.15f);
        for (int i = 0; i < mCard.Length; i++)
        {
            // The sprite name comes from the byte stored by SetCardKind, so CardKind must be set
            // first.
            mCard[i].spriteName = Const_GrabBankerCow.GetColorName(mCardKind[i]);
            TweenPosition.Begin(mCard[i].gameObject, Const_GrabBankerCow.MoveCardSpeed, Const_GrabBankerCow.OtherPlayerCardMovePos[i]);
        }
        mBonus.Show();
        yield return new WaitForSeconds(0.15f);
        // Only seat 0 asks the round logic to check special kinds, and only when
        // CheckCanShowSpecialKind does not find the banker winning or losing against everyone.
        if (mID == 0)
            if (CheckCanShowSpecialKind())
                mUI.GrabBankerCow.CheckHaveSpecialKind();
        //更新显示牌型                
	}

    /// <summary>
    /// 检查是否可以显示特殊牌
    /// 如果所有閒家都赢庄家或者都输给庄家 不显示特殊花
    /// </summary>
    /// <returns></returns>
    bool CheckCanShowSpecialKind()
    {
        if (mUI.GrabBankerCow.CheckIsBankerAllWin())
            return false;
        if (mUI.GrabBankerCow.CheckIsBankerAllLose())
            return false;
        return true;
    }

	void SetBonusKind(eGrabBankerCowKind vKind)
    {
        mBonusKind = vKind;
        mBonus.SetBonus(vKind);
    }

    public void HideFrame()
	{
		// activeInHierarchy is also false when a parent is inactive; then the frame's own flag is
		// left as it is.
		if(mBankerFrame.activeInHierarchy == false)
			return;
		mBankerFrame.SetActive(false);
	}

    public void ShowFrame()
	{
		mBankerFrame.SetActive(true);
	}

	/// <summary>
	/// Property setter path: stores the byte and loads the head picture by that picture number.
	/// </summary>
	void SetPicID(byte vPicID)
	{
		mPicID = vPicID;
		mSymbol.LoadHeadPicByPicID(vPicID);
	}

    /// <summary>
    /// Overload that loads the head picture from a player number and leaves PicID unchanged.
    /// </summary>
    public void SetPicID(int vPlayerID)
    {
	    this.mSymbol.LoadHeadPic(vPlayerID, false);
    }

    /// <summary>
    /// Spawns FlyCoinCount coins 0.05 seconds apart under this object; each starts at
    /// FlyCoinPos[mID][mID], tweens to vToPos, and is destroyed after FlyCoinTime, the same length
    /// as its tween.
    /// </summary>
    IEnumerator FlyCoin(Vector3 vToPos)
    {
        for (int i = 0; i < Const_GrabBankerCow.FlyCoinCount; i++)
        {
            GameObject FlyCoin = GameObject.Instantiate(mUI.GrabBankerCow.Item_Coin) as GameObject;
            FlyCoin.transform.parent = gameObject.transform;
            FlyCoin.transform.localPosition = Const_GrabBankerCow.FlyCoinPos[mID][mID];
            FlyCoin.transform.localScale = Vector3.one;
            TweenPosition.Begin(FlyCoin, Const_GrabBankerCow.FlyCoinTime, vToPos);
            GameObject.Destroy(FlyCoin, Const_GrabBankerCow.FlyCoinTime);
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Sends coins from this seat towards the banker's seat, looked up through the round logic.
    /// </summary>
    public void DoBanlance()
    {
        int index = mUI.GrabBankerCow.GetBankerIndex();

        StartCoroutine(FlyCoin(Const_GrabBankerCow.FlyCoinPos[mID][index]));
    }

    /// <summary>
    /// Starts one coin coroutine per winning player index, so all the streams run at the same time.
    /// </summary>
    public void BankerBanlance()
    {
        int[] list = mUI.GrabBankerCow.GetWinPlayerIndex();
        for (int i = 0; i < list.Length; i++)
        {
            StartCoroutine(FlyCoin(Const_GrabBankerCow.FlyCoinPos[mID][list[i]]));
        }
    }

    /// <summary>
    /// Adds the pending win to the total and re-assigns it so the label updates; each call adds the
    /// win again.
    /// </summary>
    void UpdateMoney()
    {
        mMoneyValue += mWinMoneyValue;
        MoneyValue = mMoneyValue;
    }

    /// <summary>
    /// Chooses the counter's name before showing it: positive wins use "w", while zero and negative
    /// amounts use "g".
    /// </summary>
    public void JumpWinMoney()
    {
        if (mWinMoneyValue > 0)
            mNum.Name = "w";
        else
            mNum.Name = "g";

        mNum.gameObject.SetActive(true);
        mNum.NumJump3(0, mWinMoneyValue, 3f);

        // The total changes at once, while the counter animates; for example money 1000 with
        // WinMoneyValue -200 shows 800 on the money label.
        UpdateMoney();
    }
    
    /// <summary>
    /// The finish marker simply mirrors the flag, so Clear and SelfClear hide it by setting
    /// IsFinish to false.
    /// </summary>
    void SetIsFinish(bool vFinish)
    {
        mIsFinish = vFinish;
        if (mIsFinish)
            mFinish.SetActive(true);
        else
            mFinish.SetActive(false);
    }
}
