/*
 * Runs a settings panel for the automatic play of many different games, built from UIInput fields,
 * check sprites and labels. A caller sets GameKind first, and that setter already stops any auto
 * run in that game. On Start the panel loads its labels, reshapes itself for the chosen kind, and
 * copies that game's stored auto-stop settings into its toggles and number fields. Toggle buttons
 * flip boolean flags through properties whose setters also swap the check sprites, and arrow
 * buttons step three number fields within bounds. On confirm, SetAutoData packs the flags and
 * parsed field text into the game's own auto-stop object and starts its auto mode, and then the
 * panel closes.
 */
using UnityEngine;

/// <summary>
/// Holds no reference to any game object. Every method that needs a game looks up that game's UI
/// through GameInfo.UIMgr.GetUI by an eUI id and casts it, so each switch case must pair an
/// eGameKind value with the matching eUI id and TUI_ type. Adding a new kind means adding a case to
/// SetAutoData, SetData, SetUI and, where it applies, SetSlotAutoStop and GetSlotCoinNum.
/// </summary>
public class OUISlotAuto : MonoBehaviour
{
    /// <summary>
    /// The panel's own UI object, fetched in Awake. Every child lookup by path, such as
    /// "Panel_SlotAuto/...", and every click binding goes through it.
    /// </summary>
    TUI_Base mUI;
    /// <summary>
    /// The three number fields for round count, coin threshold and bonus count. Their text is the
    /// only store of these numbers: arrow handlers parse it, change it and write it back, and
    /// SetAutoData parses it again with ToInt at confirm time.
    /// </summary>
    UIInput mSlotCycleInPut, mSlotCoinInPut, mSlotBonusInPut;
    /// <summary>
    /// Check-box sprites whose spriteName is swapped between "check" and "uncheck". mBonus and
    /// mBonus2 both mirror the one flag mIsSlotBonus, because two rows toggle that same flag.
    /// </summary>
    UISprite mQuickStop, mCycleLimited, mCoinLimited, mBonus ,mBonus2,mLottory;
    /// <summary>
    /// Awake sets these flags false directly, which leaves the sprites unchanged. Every later
    /// change goes through the Is* properties so that the matching sprite follows the flag.
    /// </summary>
    bool mIsQuickStop, mIsSlotCycle, mIsSlotCoin, mIsSlotBonus, mIsSlotLottory;
    /// <summary>
    /// mGameKind holds an eGameKind value cast to int. mSlotCycleNum is only stored and read back
    /// through SlotCycleNum. mSlotCoinNum caches the rounded balance that GetSlotCoinNum last
    /// computed.
    /// </summary>
    int mGameKind, mSlotCycleNum, mSlotCoinNum;
    /// <summary>
    /// Rounding unit for the player's balance. GetSlotCoinNum rounds the balance up to a multiple
    /// of it, so with 100 a balance of 1234 becomes 1300.
    /// </summary>
    double mSlotCoinCeiling = 100;
    /// <summary>
    /// Bounds for the round-count field, used by the cycle arrows and as the floor in SetData.
    /// SetData lowers the upper bound to 99 for RedDog, which makes that range 10..99.
    /// </summary>
    int mMaxCycle = 999,mMinCycle = 10;
    /// <summary>
    /// Step sizes for the cycle and bonus arrows. SetUI sets the cycle step to 1 for Scratch, so
    /// its field moves one round per press instead of ten.
    /// </summary>
    int mCycleChange = 10,mBonusChange = 1;
    /// <summary>
    /// Bounds for the bonus field. RedDog narrows them to 1..11 in SetData, and every other kind
    /// has its bonus field reset to mMinBonus each time SetData runs.
    /// </summary>
    int mMinBonus = 5,mMaxBonus = 99;
    /// <summary>
    /// Upper clamp and step size for the coin field. The lower clamp is not a field; it is
    /// SlotCoinNum, the live balance rounded up.
    /// </summary>
    int mMaxCoin = 200000000,mCoinChange = 100;
    /// <summary>
    /// Base id for text-table lookups. SetWords and SetUI read Const_Common.GetDataString at this
    /// value plus offsets 0 through 16, so every label id moves if this base changes.
    /// </summary>
    public int string_Num = 45761;
    /// <summary>
    /// The getter reads the flag. The setter goes through SetQuickStop so the sprite changes as
    /// well. For RedDog this flag is sent to the game as bAutoOpen.
    /// </summary>
    public bool IsQuickStop
    {
        get
        {
            return mIsQuickStop;
        }
        set
        {
            SetQuickStop(value);
        }
    }

    /// <summary>
    /// The setter goes through SetSlotTurn. Clearing the flag also resets the cycle field to "10".
    /// </summary>
    public bool IsSlotCycle
    {
        get
        {
            return mIsSlotCycle;
        }
        set
        {
            SetSlotTurn(value);
        }
    }

    /// <summary>
    /// The setter goes through SetSlotCoin. Clearing the flag also resets the coin field to the
    /// current rounded balance.
    /// </summary>
    public bool IsSlotCoin
    {
        get
        {
            return mIsSlotCoin;
        }
        set
        {
            SetSlotCoin(value);
        }
    }

    /// <summary>
    /// The setter goes through SetSlotBonus, which updates both bonus sprites.
    /// </summary>
    public bool IsSlotBonus
    {
        get
        {
            return mIsSlotBonus;
        }
        set
        {
            SetSlotBonus(value);
        }
    }

    /// <summary>
    /// The setter goes through SetSlotLottory, which swaps the lottery sprite.
    /// </summary>
    public bool IsSlotLottory
    {
        get
        {
            return mIsSlotLottory;
        }
        set
        {
            SetSlotLottory(value);
        }
    }

    /// <summary>
    /// Only stores and returns mSlotCycleNum. SetAutoData reads the round count from the input
    /// field, so setting this value does not change what is sent to a game.
    /// </summary>
    public int SlotCycleNum
    {
        get
        {
            return mSlotCycleNum;
        }
        set
        {
            SetSlotTurnNum(value);
        }
    }

    /// <summary>
    /// Reading this is not a plain field read. Each get calls GetSlotCoinNum, which fetches the
    /// live balance from the game's UI, rounds it up, caches it and returns it. A value written
    /// through the setter is therefore replaced on the next read, except on the MythSlot path when
    /// its UI lookup returns null.
    /// </summary>
    public int SlotCoinNum
    {
        get
        {
            return GetSlotCoinNum();
        }
        set
        {
            SetSlotCoinNum(value);
        }
    }

    /// <summary>
    /// The setter stores the kind and at once calls SetSlotAutoStop, which halts that game's
    /// running auto mode. It must be set before Start, because Start passes GameKind to SetUI and
    /// SetData to build and fill the panel.
    /// </summary>
    public int GameKind
    {
        get
        {
            return mGameKind;
        }
        set
        {
            SetGameKind(value);
        }
    }

    /// <summary>
    /// Changing the rounding unit affects the next SlotCoinNum read. Coin values already written
    /// into the field are not recomputed.
    /// </summary>
    public double SlotCoinCeiling
    {
        get
        {
            return mSlotCoinCeiling;
        }
        set
        {
            SetSlotCoinCeiling(value);
        }
    }

    /// <summary>
    /// The bound setters from here down only store the new value. They do not re-clamp text already
    /// in a field; a new bound takes effect at the next arrow press or the next SetData.
    /// </summary>
    public int MaxCycle
    {
        get
        {
            return mMaxCycle;
        }
        set
        {
            mMaxCycle = value;
        }
    }

    public int MinCycle
    {
        get
        {
            return mMinCycle;
        }
        set
        {
            mMinCycle = value;
        }
    }

    public int CycleChange
    {
        get
        {
            return mCycleChange;
        }
        set
        {
            mCycleChange = value;
        }
    }

    public int MaxCoin
    {
        get
        {
            return mMaxCoin;
        }
        set
        {
            mMaxCoin = value;
        }
    }

    public int CoinChange
    {
        get
        {
            return mCoinChange;
        }
        set
        {
            mCoinChange = value;
        }
    }

    public int MaxBonus
    {
        get
        {
            return mMaxBonus;
        }
        set
        {
            mMaxBonus = value;
        }
    }

    public int MinBonus
    {
        get
        {
            return mMinBonus;
        }
        set
        {
            mMinBonus = value;
        }
    }

    public int BonusChange
    {
        get
        {
            return mBonusChange;
        }
        set
        {
            mBonusChange = value;
        }
    }

    /// <summary>
    /// Must run before Start: it caches the fields and sprites that the toggle setters and SetData
    /// write, and it binds every button. Each path must exist in the prefab, or the following
    /// GetComponent call has nothing to work on.
    /// </summary>
    void Awake()
    {
        // The panel's own UI has to be registered with the UI manager by this point, because all
        // later FindChild calls go through mUI.
        mUI = GameInfo.UIMgr.GetUI(eUI.SlotAuto);
        // Each number field sits at Item_Input/Input under its row, and each check sprite is the
        // row's Background child. SetUI relies on the same layout when it moves rows.
        mSlotCycleInPut = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Item_Input/Input").GetComponent<UIInput>();
        mSlotCoinInPut = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input").GetComponent<UIInput>();
        mSlotBonusInPut = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Item_Input/Input").GetComponent<UIInput>();
        mQuickStop = mUI.FindChild("Panel_SlotAuto/Button_QuickStop/Background").GetComponent<UISprite>();
        mCycleLimited = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Background").GetComponent<UISprite>();
        mCoinLimited = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Background").GetComponent<UISprite>();
        mBonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Background").GetComponent<UISprite>();
        mBonus2 = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Background").GetComponent<UISprite>();
        mLottory = mUI.FindChild("Panel_SlotAuto/Button_Lottory/Background").GetComponent<UISprite>();
        // All five flags start false. The sprites keep whatever the prefab shows until SetData or
        // a toggle assigns them through a property.
        mIsQuickStop = false;
        mIsSlotCycle = false;
        mIsSlotCoin = false;
        mIsSlotBonus = false;
        mIsSlotLottory = false;
        // A click anywhere on a row toggles that row's flag. Button_Bonus and Button_Bonus2 are
        // both bound to Button_Bonus, so either row flips the same mIsSlotBonus.
        mUI.OnUIClick("Panel_SlotAuto/Button_QuickStop", Button_QuickStop);
        mUI.OnUIClick("Panel_SlotAuto/Button_Turnnum", Button_Turn);
        mUI.OnUIClick("Panel_SlotAuto/Button_MoneyLimite", Button_Money);
        mUI.OnUIClick("Panel_SlotAuto/Button_Bonus", Button_Bonus);
        mUI.OnUIClick("Panel_SlotAuto/Button_Bonus2", Button_Bonus);
        mUI.OnUIClick("Panel_SlotAuto/Button_Lottory", Button_Lottory);
        // Arrow clicks pass 0 as the handler argument. The money handlers use it as i in
        // CoinChange * (i + 1), so a click moves the coin field by exactly one CoinChange.
        mUI.OnUIClick("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input/Button_UP",Button_MoneyUP,0);
        mUI.OnUIClick("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input/Button_Down",Button_MoneyDown, 0);
        mUI.OnUIClick("Panel_SlotAuto/Button_Turnnum/Item_Input/Input/Button_UP", Button_CycleUP, 0);
        mUI.OnUIClick("Panel_SlotAuto/Button_Turnnum/Item_Input/Input/Button_Down", Button_CycleDown, 0);
        mUI.OnUIClick("Panel_SlotAuto/Button_Bonus2/Item_Input/Input/Button_UP", Button_BonusUp, 0);
        mUI.OnUIClick("Panel_SlotAuto/Button_Bonus2/Item_Input/Input/Button_Down", Button_BonusDown, 0);
        mUI.OnUIClick("Panel_SlotAuto/Button_Confirm", Button_SetAutoData);
        // The same arrow objects also get press handlers through OnUIEvenPress with a long
        // argument. The cycle and bonus handlers fix i at 0 and ignore their argument, so they
        // step by one unit either way.
        GameObject mgo = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input/Button_UP").gameObject;
        mUI.OnUIEvenPress(mgo, Button_MoneyUP, 3000000L);
        mgo = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input/Button_Down").gameObject;
        mUI.OnUIEvenPress(mgo, Button_MoneyDown, 3000000L);
        mgo = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Item_Input/Input/Button_UP").gameObject;
        mUI.OnUIEvenPress(mgo, Button_CycleUP, 3000000L);
        mgo = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Item_Input/Input/Button_Down").gameObject;
        mUI.OnUIEvenPress(mgo, Button_CycleDown, 3000000L);
        mgo = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Item_Input/Input/Button_UP").gameObject;
        mUI.OnUIEvenPress(mgo, Button_BonusUp, 3000000L);
        mgo = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Item_Input/Input/Button_Down").gameObject;
        mUI.OnUIEvenPress(mgo, Button_BonusDown, 3000000L);
    }

    /// <summary>
    /// The order matters. SetWords writes the default labels, SetUI then overwrites some of them
    /// for the kind and hides or moves rows, and SetData runs last so the toggles and fields show
    /// the game's stored settings rather than defaults.
    /// </summary>
    void Start()
    {
        SetWords();
        SetUI(GameKind);
        SetData(GameKind);
    }

    void Update()
    {

    }

    /// <summary>
    /// Each label's text comes from the text table at string_Num plus an offset. Back and Confirm
    /// use fixed ids 40000 and 40001, which do not move with string_Num. MakePixelPerfect follows
    /// each text change so the label's size matches its new text.
    /// </summary>
    void SetWords()
    {
        UILabel title = mUI.FindChild("Panel_SlotAuto/Title").GetComponent<UILabel>();
        title.text = Const_Common.GetDataString(string_Num + 0);
        title.MakePixelPerfect();
        UILabel QuickStop = mUI.FindChild("Panel_SlotAuto/Button_QuickStop/Rules").GetComponent<UILabel>();
        QuickStop.text = Const_Common.GetDataString(string_Num + 1);
        QuickStop.MakePixelPerfect();
        UILabel SlotCoin = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>();
        SlotCoin.text = Const_Common.GetDataString(string_Num + 2);
        SlotCoin.MakePixelPerfect();
        UILabel SlotCycle = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Rules").GetComponent<UILabel>();
        SlotCycle.text = Const_Common.GetDataString(string_Num + 2);
        SlotCycle.MakePixelPerfect();
        UILabel Gift = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>();
        Gift.text = Const_Common.GetDataString(string_Num + 3);
        Gift.MakePixelPerfect();
        UILabel Lottory = mUI.FindChild("Panel_SlotAuto/Button_Lottory/Rules").GetComponent<UILabel>();
        Lottory.text = Const_Common.GetDataString(string_Num + 4);
        Lottory.MakePixelPerfect();
        UILabel Bonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
        Bonus.text = Const_Common.GetDataString(string_Num + 5);
        Bonus.MakePixelPerfect();
        UILabel Back = mUI.FindChild("Panel_SlotAuto/Button_Back/Text").GetComponent<UILabel>();
        Back.text = Const_Common.GetDataString(40000);
        Back.MakePixelPerfect();
        UILabel Confirm = mUI.FindChild("Panel_SlotAuto/Button_Confirm/Text").GetComponent<UILabel>();
        Confirm.text = Const_Common.GetDataString(40001);
        Confirm.MakePixelPerfect();
    }

    /// <summary>
    /// Each toggle reads the backing field and writes the opposite value through the property, so
    /// the flag and its sprite change together.
    /// </summary>
    void Button_QuickStop(object vObject)
    {
        IsQuickStop = !mIsQuickStop;
    }

    void Button_Turn(object vObject)
    {
        IsSlotCycle = !mIsSlotCycle;
    }

    void Button_Money(object vObject)
    {
        IsSlotCoin = !mIsSlotCoin;
    }

    void Button_Bonus(object vObject)
    {
        IsSlotBonus = !mIsSlotBonus;
    }

    void Button_Lottory(object vObject)
    {
        IsSlotLottory = !mIsSlotLottory;
    }

    /// <summary>
    /// Parses the coin field, adds CoinChange * (i + 1) and clamps at MaxCoin. With CoinChange 100
    /// and i 0, a field of 1200 becomes 1300; a field of 199999950 becomes 200000050, which is
    /// clamped to 200000000.
    /// </summary>
    void Button_MoneyUP(object vObject)
    {
        // The cast unboxes vObject, so this handler expects a boxed int such as the 0 passed by
        // the OnUIClick binding.
        int i = (int)vObject;
        int value = 0;
        value = mSlotCoinInPut.value.ToInt();
        value += CoinChange * (i + 1);
        if (value >= MaxCoin)
            value = MaxCoin;
        mSlotCoinInPut.value = value.ToString();
    }

    /// <summary>
    /// Subtracts one step and clamps from below at SlotCoinNum, the live balance rounded up. With a
    /// balance of 1234 the floor is 1300, so with step 100 a field of 1500 goes to 1400, then 1300,
    /// and a further press computes 1200, which is raised back to 1300.
    /// </summary>
    void Button_MoneyDown(object vObject)
    {
        int i = (int)vObject;
        int value = 0;
        value = mSlotCoinInPut.value.ToInt();
        value -= CoinChange * (i + 1);
        // SlotCoinNum is a property that queries the game's UI. On the clamp path it is read
        // twice, once in the test and once in the assignment, and each read fetches and rounds the
        // balance anew.
        if (value <= SlotCoinNum)
            value = SlotCoinNum;
        mSlotCoinInPut.value = value.ToString();
    }

    /// <summary>
    /// i is fixed at 0, so the step is always mCycleChange whatever vObject holds. With step 10, a
    /// field of 995 becomes 1005 and is clamped to mMaxCycle, 999.
    /// </summary>
    void Button_CycleUP(object vObject)
    {
        int i = 0;
        int value = 0;
        value = mSlotCycleInPut.value.ToInt();
        value += mCycleChange * (i + 1);
        if (value >= mMaxCycle)
            value = mMaxCycle;
        mSlotCycleInPut.value = value.ToString();
    }

    /// <summary>
    /// With step 10 and a minimum of 10, a field of 15 becomes 5 and is raised to 10. The &lt;=
    /// test also writes the minimum when the result lands exactly on it, which leaves the value
    /// unchanged.
    /// </summary>
    void Button_CycleDown(object vObject)
    {
        int i = 0;
        int value = 0;
        value = mSlotCycleInPut.value.ToInt();
        value -= mCycleChange * (i + 1);
        if (value <= mMinCycle)
            value = mMinCycle;
        mSlotCycleInPut.value = value.ToString();
    }
    /// <summary>
    /// Steps by mBonusChange, which is 1 by default. With the default maximum, 98 goes to 99 and a
    /// further press stays at 99; for RedDog the ceiling is 11 instead.
    /// </summary>
    void Button_BonusUp(object vObject)
    {
        int i = 0;
        int value = 0;
        value = mSlotBonusInPut.value.ToInt();
        value += mBonusChange * (i + 1);
        if (value >= mMaxBonus)
            value = mMaxBonus;
        mSlotBonusInPut.value = value.ToString();
    }

    /// <summary>
    /// The lower clamp is mMinBonus: 5 by default, or 1 for RedDog once SetData has run. A field of
    /// 5 stays 5 under the default bound.
    /// </summary>
    void Button_BonusDown(object vObject)
    {
        int i = 0;
        int value = 0;
        value = mSlotBonusInPut.value.ToInt();
        value -= mBonusChange * (i + 1);
        if (value <= mMinBonus)
            value = mMinBonus;
        mSlotBonusInPut.value = value.ToString();
    }
    /// <summary>
    /// Stores the flag first, then picks the sprite from it. Like the setters below, it never reads
    /// or changes number fields.
    /// </summary>
    void SetQuickStop(bool vIsQuickStop)
    {
        mIsQuickStop = vIsQuickStop;
        if (mIsQuickStop)
        {
            mQuickStop.spriteName = "check";
        }
        else
        {
            mQuickStop.spriteName = "uncheck";
        }
    }

    /// <summary>
    /// Clearing the flag also writes "10" into the cycle field. SetData assigns IsSlotCycle before
    /// it writes the cycle field, so when a stored false flag is loaded this reset is immediately
    /// replaced by the stored or floored value.
    /// </summary>
    void SetSlotTurn(bool vIsSlotCycle)
    {
        mIsSlotCycle = vIsSlotCycle;
        if (mIsSlotCycle)
        {
            mCycleLimited.spriteName = "check";
        }
        else
        {
            mCycleLimited.spriteName = "uncheck";
            mSlotCycleInPut.value = "10";
        }
    }

    /// <summary>
    /// Clearing the flag also writes the current rounded balance into the coin field, which means a
    /// balance query through SlotCoinNum. SetData later overwrites the field in the same call.
    /// </summary>
    void SetSlotCoin(bool vSlotCoin)
    {
        mIsSlotCoin = vSlotCoin;
        if (mIsSlotCoin)
        {
            mCoinLimited.spriteName = "check";
        }
        else
        {
            mCoinLimited.spriteName = "uncheck";
            mSlotCoinInPut.value = SlotCoinNum.ToString();
        }
    }

    /// <summary>
    /// Both sprites follow the single flag, because the Bonus and Bonus2 rows are both bound to the
    /// same toggle.
    /// </summary>
    void SetSlotBonus(bool vSlotBonus)
    {
        mIsSlotBonus = vSlotBonus;
        if (mIsSlotBonus)
        {
            mBonus.spriteName = "check";
            mBonus2.spriteName = "check";
        }
        else
        {
            mBonus.spriteName = "uncheck";
            mBonus2.spriteName = "uncheck";
        }
    }

    /// <summary>
    /// Swaps only the lottery sprite. Kinds that hide the lottery row still have this flag loaded
    /// and sent if their SetData and SetAutoData cases use it.
    /// </summary>
    void SetSlotLottory(bool vSlotLottory)
    {
        mIsSlotLottory = vSlotLottory;
        if (mIsSlotLottory)
        {
            mLottory.spriteName = "check";
        }
        else
        {
            mLottory.spriteName = "uncheck";
        }
    }

    /// <summary>
    /// Only stores the value. Neither SetAutoData nor the arrows read mSlotCycleNum.
    /// </summary>
    void SetSlotTurnNum(int vSlotCycleNum)
    {
        mSlotCycleNum = vSlotCycleNum;
    }

    /// <summary>
    /// Stores the value, but the next SlotCoinNum read recomputes and overwrites it from the game's
    /// balance.
    /// </summary>
    void SetSlotCoinNum(int vSlotCoinNum)
    {
        mSlotCoinNum = vSlotCoinNum;
    }

    /// <summary>
    /// The kind is stored before SetSlotAutoStop runs, because that method switches on GameKind to
    /// find which game to stop.
    /// </summary>
    void SetGameKind(int vGameKind)
    {
        mGameKind = vGameKind;
        SetSlotAutoStop();
    }

    /// <summary>
    /// Only stores the unit. Rounding happens on the next GetSlotCoinNum call.
    /// </summary>
    void SetSlotCoinCeiling(double vCoinCeiling)
    {
        mSlotCoinCeiling = vCoinCeiling;
    }

    /// <summary>
    /// Confirm handler. CloseUI runs after SetAutoData even when SetAutoData returned early because
    /// a game UI lookup came back null, so the panel closes either way.
    /// </summary>
    void Button_SetAutoData(object vObject)
    {
        SetAutoData();
        GameInfo.UIMgr.CloseUI(eUI.SlotAuto);
    }

    /// <summary>
    /// Public, so a caller can also apply the panel's current state without closing it. Most cases
    /// build a fresh auto-stop object from the flags and parsed field text, assign it to the game,
    /// and call that game's start method.
    /// </summary>
    public void SetAutoData()
    {
        // Slot-style kinds follow one pattern: new object, flags copied, CycleTime and CoinTime
        // parsed from the fields, LottoryGet cleared, then DoSetAuto. The cases differ only in the
        // QuickStop and BonusTime lines.
        switch (GameKind)
        {
            case (int)eGameKind.NewHeroSlot:
                TUI_NewHeroSlot mHeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
                TNewHeroSlotAutoStop newHeroSlotAutoStop = new TNewHeroSlotAutoStop();
                newHeroSlotAutoStop.Cyclelimit = mIsSlotCycle;
                newHeroSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                newHeroSlotAutoStop.Coinlimit = mIsSlotCoin;
                newHeroSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                newHeroSlotAutoStop.Bonuslimit = mIsSlotBonus;
                // BonusTime is fixed at 1 for kinds whose Bonus2 row is hidden by SetUI. Only
                // OceanSlot and TreasureSlot, which keep that row, read it from the bonus field.
                newHeroSlotAutoStop.BonusTime = 1;
                newHeroSlotAutoStop.Lottory = mIsSlotLottory;
                // LottoryGet is set false on every confirm, so each new auto run starts with it
                // cleared.
                newHeroSlotAutoStop.LottoryGet = false;
                mHeroSlot.HeroSlot.SlotAutoStop = newHeroSlotAutoStop;
                mHeroSlot.HeroSlot.DoSetAuto();
                break;
            case (int)eGameKind.FruitMachine:
                TUI_FruitSlot mFruitSlot = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
                TFruitSlotAutoStop fruitSlotAutoStop = new TFruitSlotAutoStop();
                fruitSlotAutoStop.Cyclelimit = mIsSlotCycle;
                fruitSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                fruitSlotAutoStop.Coinlimit = mIsSlotCoin;
                fruitSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                fruitSlotAutoStop.Bonuslimit = mIsSlotBonus;
                fruitSlotAutoStop.BonusTime = 1;
                fruitSlotAutoStop.Lottory = mIsSlotLottory;
                fruitSlotAutoStop.LottoryGet = false;
                // QuickStop is copied only in the FruitMachine, Gibow, TSGirlsSlot, MythSlot,
                // SanGoSlot and HulaSlot cases. These match the kinds whose SetUI branch leaves
                // the QuickStop row visible, apart from RedDog, which reuses that row.
                fruitSlotAutoStop.QuickStop = mIsQuickStop;
                mFruitSlot.Slot.SlotAutoStopInfo = fruitSlotAutoStop;
                mFruitSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.Gibow:
                TUI_GibowSlot mGibowSlot = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
                TGibowSlotAutoStop gibowSlotAutoStop = new TGibowSlotAutoStop();
                gibowSlotAutoStop.Cyclelimit = mIsSlotCycle;
                gibowSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                gibowSlotAutoStop.Coinlimit = mIsSlotCoin;
                gibowSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                gibowSlotAutoStop.Bonuslimit = mIsSlotBonus;
                gibowSlotAutoStop.BonusTime = 1;
                gibowSlotAutoStop.Lottory = mIsSlotLottory;
                gibowSlotAutoStop.LottoryGet = false;
                gibowSlotAutoStop.QuickStop = mIsQuickStop;
                mGibowSlot.Slot.SlotAutoStopInfo = gibowSlotAutoStop;
                mGibowSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.OceanSlot:
                TUI_OceanSlot mOceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
                TOceanSlotAutoStop oceanSlotAutoStop = new TOceanSlotAutoStop();
                oceanSlotAutoStop.Cyclelimit = mIsSlotCycle;
                oceanSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                oceanSlotAutoStop.Coinlimit = mIsSlotCoin;
                oceanSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                oceanSlotAutoStop.Bonuslimit = mIsSlotBonus;
                // OceanSlot's layout hides Button_Bonus but keeps Bonus2 with its number field, so
                // the bonus count comes from that field. The field was set to mMinBonus by SetData
                // and may have been changed with the arrows since.
                oceanSlotAutoStop.BonusTime = mSlotBonusInPut.value.ToInt();
                oceanSlotAutoStop.Lottory = mIsSlotLottory;
                oceanSlotAutoStop.LottoryGet = false;
                mOceanSlot.Slot.SlotAutoStopInfo = oceanSlotAutoStop;
                mOceanSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.TSGirlsSlot:
                TUI_TSGirlsSlot mTsGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
                TTsGsSlotAutoStop tsGsSlotAutoStop = new TTsGsSlotAutoStop();
                tsGsSlotAutoStop.Cyclelimit = mIsSlotCycle;
                tsGsSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                tsGsSlotAutoStop.Coinlimit = mIsSlotCoin;
                tsGsSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                tsGsSlotAutoStop.Bonuslimit = mIsSlotBonus;
                tsGsSlotAutoStop.BonusTime = 1;
                tsGsSlotAutoStop.Lottory = mIsSlotLottory;
                tsGsSlotAutoStop.LottoryGet = false;
                tsGsSlotAutoStop.QuickStop = mIsQuickStop;
                mTsGirlsSlot.Slot.SlotAutoStopInfo = tsGsSlotAutoStop;
                mTsGirlsSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.FlowerSlot:
                TUI_FlowerSlot mFlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
                TFlowerSlotAutoStop flowerSlotAutoStop = new TFlowerSlotAutoStop();
                flowerSlotAutoStop.Cyclelimit = mIsSlotCycle;
                flowerSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                flowerSlotAutoStop.Coinlimit = mIsSlotCoin;
                flowerSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                flowerSlotAutoStop.Bonuslimit = mIsSlotBonus;
                flowerSlotAutoStop.BonusTime = 1;
                flowerSlotAutoStop.Lottory = mIsSlotLottory;
                flowerSlotAutoStop.LottoryGet = false;
                mFlowerSlot.Slot.SlotAutoStopInfo = flowerSlotAutoStop;
                mFlowerSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.TreasureSlot:
                TUI_TreasureSlot mTreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
                TTreasureSlotAutoStop treasureSlotAutoStop = new TTreasureSlotAutoStop();
                treasureSlotAutoStop.Cyclelimit = mIsSlotCycle;
                treasureSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                treasureSlotAutoStop.Coinlimit = mIsSlotCoin;
                treasureSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                treasureSlotAutoStop.Bonuslimit = mIsSlotBonus;
                // TreasureSlot also keeps the Bonus2 row, so its BonusTime is read from the bonus
                // field, as for OceanSlot.
                treasureSlotAutoStop.BonusTime = mSlotBonusInPut.value.ToInt();
                treasureSlotAutoStop.Lottory = mIsSlotLottory;
                treasureSlotAutoStop.LottoryGet = false;
                mTreasureSlot.Slot.SlotAutoStopInfo = treasureSlotAutoStop;
                mTreasureSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.MythSlot:
                TUI_MythSlot mMythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
                // The MythSlot case returns without applying anything if the UI or its Slot is
                // missing. Only the cycle, coin and quick-stop settings are written, matching the
                // rows SetUI leaves for this kind.
                if (mMythSlot == null || mMythSlot.Slot == null)
                    return;
                TMythSlotAutoStop mythSlotAutoStop = new TMythSlotAutoStop();
                mythSlotAutoStop.Cyclelimit = mIsSlotCycle;
                mythSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                mythSlotAutoStop.Coinlimit = mIsSlotCoin;
                mythSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                mythSlotAutoStop.QuickStop = mIsQuickStop;
                mMythSlot.Slot.SlotAutoStopInfo = mythSlotAutoStop;
                mMythSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.Scratch:
                TUI_Scratch mScratch = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);
                if (mScratch == null || mScratch.OUIScratch == null)
                    return;
                // Scratch has no auto-stop object. The count and on/off flag are written straight
                // onto OUIScratch before AutoMode(null) is invoked, so the cycle field doubles as
                // the Scratch auto count.
                mScratch.OUIScratch.AutoModeCount = mSlotCycleInPut.value.ToInt();
                mScratch.OUIScratch.AutoMode = mIsSlotCycle;
                mScratch.AutoMode(null);
                break;
            case (int)eGameKind.RedDog:
                ///紅狗
                TUI_RedDog mRedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);

                if (mRedDog == null || mRedDog.RedDog == null)
                    return;

                // RedDog edits its existing RedDogAutoStop in place rather than building a new
                // object. The quick-stop toggle maps to bAutoOpen, Cyclelimit is forced true
                // because SetUI hides that row's check sprite, and the bonus field and toggle map
                // to mAutoDouble and bAutoDouble.
                mRedDog.RedDog.RedDogAutoStop.bAutoOpen = mIsQuickStop;
                mRedDog.RedDog.RedDogAutoStop.Cyclelimit = true;
                mRedDog.RedDog.RedDogAutoStop.CycleTime = (mSlotCycleInPut.value.ToInt());
                mRedDog.RedDog.RedDogAutoStop.Coinlimit = mIsSlotCoin;
                mRedDog.RedDog.RedDogAutoStop.CoinTime = (mSlotCoinInPut.value.ToInt());
                mRedDog.RedDog.RedDogAutoStop.mAutoDouble = mSlotBonusInPut.value.ToInt();
                mRedDog.RedDog.RedDogAutoStop.bAutoDouble = mIsSlotBonus;

                // Auto is switched on before DoAutoStart is called, and it is left as it is if
                // already true.
                if (mRedDog.RedDog.Auto == false)
                    mRedDog.RedDog.Auto = true;

                mRedDog.RedDog.DoAutoStart();
                break;
            case (int)eGameKind.SouthSlot:
                TUI_SouthSlot mSouthSlot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
                TSouthSlotAutoStop southSlotAutoStop = new TSouthSlotAutoStop();
                southSlotAutoStop.Cyclelimit = mIsSlotCycle;
                southSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                southSlotAutoStop.Coinlimit = mIsSlotCoin;
                southSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                southSlotAutoStop.Bonuslimit = mIsSlotBonus;
                southSlotAutoStop.BonusTime = 1;
                southSlotAutoStop.Lottory = mIsSlotLottory;
                southSlotAutoStop.LottoryGet = false;
                mSouthSlot.Slot.SlotAutoStopInfo = southSlotAutoStop;
                mSouthSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.SanGoSlot:
                TUI_SanGoSlot mSanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
                TSanGoSlotAutoStop sanGoSlotAutoStop = new TSanGoSlotAutoStop();
                sanGoSlotAutoStop.Cyclelimit = mIsSlotCycle;
                sanGoSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                sanGoSlotAutoStop.Coinlimit = mIsSlotCoin;
                sanGoSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                sanGoSlotAutoStop.Bonuslimit = mIsSlotBonus;
                sanGoSlotAutoStop.BonusTime = 1;
                sanGoSlotAutoStop.Lottory = mIsSlotLottory;
                sanGoSlotAutoStop.LottoryGet = false;
                sanGoSlotAutoStop.QuickStop = mIsQuickStop;
                mSanGoSlot.Slot.SlotAutoStopInfo = sanGoSlotAutoStop;
                mSanGoSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.JokerSlot:
                TUI_JokerSlot mJokerSlot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
                TJokerSlotAutoStop jokerSlotAutoStop = new TJokerSlotAutoStop();
                jokerSlotAutoStop.Cyclelimit = mIsSlotCycle;
                jokerSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                jokerSlotAutoStop.Coinlimit = mIsSlotCoin;
                jokerSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                jokerSlotAutoStop.Bonuslimit = mIsSlotBonus;
                jokerSlotAutoStop.BonusTime = 1;
                jokerSlotAutoStop.Lottory = mIsSlotLottory;
                jokerSlotAutoStop.LottoryGet = false;
                mJokerSlot.Slot.SlotAutoStopInfo = jokerSlotAutoStop;
                mJokerSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.HulaSlot:
                TUI_HulaSlot mHulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
                THulaSlotAutoStop hulaSlotAutoStop = new THulaSlotAutoStop();
                hulaSlotAutoStop.Cyclelimit = mIsSlotCycle;
                hulaSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                hulaSlotAutoStop.Coinlimit = mIsSlotCoin;
                hulaSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                hulaSlotAutoStop.Bonuslimit = mIsSlotBonus;
                hulaSlotAutoStop.BonusTime = 1;
                hulaSlotAutoStop.Lottory = mIsSlotLottory;
                hulaSlotAutoStop.LottoryGet = false;
                hulaSlotAutoStop.QuickStop = mIsQuickStop;
                mHulaSlot.Slot.SlotAutoStopInfo = hulaSlotAutoStop;
                mHulaSlot.Slot.DoSetAuto();
                break;
            case (int)eGameKind.SkySonSlot:
                TUI_SkySonSlot mSkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
                TSkySonSlotAutoStop skySonSlotAutoStop = new TSkySonSlotAutoStop();
                skySonSlotAutoStop.Cyclelimit = mIsSlotCycle;
                skySonSlotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                skySonSlotAutoStop.Coinlimit = mIsSlotCoin;
                skySonSlotAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                skySonSlotAutoStop.Bonuslimit = mIsSlotBonus;
                skySonSlotAutoStop.BonusTime = 1;
                skySonSlotAutoStop.Lottory = mIsSlotLottory;
                skySonSlotAutoStop.LottoryGet = false;

                mSkySonSlot.Slot.SlotAutoStopInfo = skySonSlotAutoStop;
                mSkySonSlot.Slot.DoSetAuto();
                break;
            // Tarot uses TAskGodtAutoStop, which has no coin settings here, and starts through
            // DoStartAuto rather than DoSetAuto. Its coin row is hidden by SetUI.
            case (int)eGameKind.Tarot:
                TUI_AskGod mTarot = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
                TAskGodtAutoStop tarotAutoStop = new TAskGodtAutoStop();
                tarotAutoStop.Cyclelimit = mIsSlotCycle;
                tarotAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                tarotAutoStop.Bonuslimit = mIsSlotBonus;
                tarotAutoStop.BonusTime =1;
                tarotAutoStop.Lottory = mIsSlotLottory;
                tarotAutoStop.LottoryGet = false;
                mTarot.AskGod.AskGodAutoStop = tarotAutoStop;
                mTarot.AskGod.DoStartAuto();
                break;

            // Basketball follows the same shape as Tarot: no coin fields, a fixed BonusTime of 1,
            // and start through DoStartAuto.
            case (int)eGameKind.Basketball:
                TUI_Basketball mBasketBall = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);
                TBasketballAutoStop basketAutoStop = new TBasketballAutoStop();
                basketAutoStop.Cyclelimit = mIsSlotCycle;
                basketAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                basketAutoStop.Bonuslimit = mIsSlotBonus;
                basketAutoStop.BonusTime =1;
                basketAutoStop.Lottory = mIsSlotLottory;
                basketAutoStop.LottoryGet = false;
                mBasketBall.Basketball.BasketballAutoStop = basketAutoStop;
                mBasketBall.Basketball.DoStartAuto();
                break;
            // MowCowSlot follows the common slot pattern without QuickStop, because SetUI hides
            // that row for this kind.
            case (int)eGameKind.MowCowSlot:
                TUI_MowCowSLot mMowCow = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
                TMowCowSlotAutoStop mMowCowStop = new TMowCowSlotAutoStop();
                mMowCowStop.Cyclelimit = mIsSlotCycle;
                mMowCowStop.CycleTime = mSlotCycleInPut.value.ToInt();
                mMowCowStop.Coinlimit = mIsSlotCoin;
                mMowCowStop.CoinTime = mSlotCoinInPut.value.ToInt();
                mMowCowStop.Bonuslimit = mIsSlotBonus;
                mMowCowStop.BonusTime = 1;
                mMowCowStop.Lottory = mIsSlotLottory;
                mMowCowStop.LottoryGet = false;
                mMowCow.Slot.SlotAutoStopInfo = mMowCowStop;
                mMowCow.Slot.DoSetAuto();
                break;
            // A kind with no case applies nothing. The confirm handler still closes the panel.
            default:
                break;
        }
    }

    /// <summary>
    /// Public. Called from the GameKind setter to halt the chosen game's auto mode before the panel
    /// edits it. Only slot-style kinds have cases here: Scratch, RedDog, Tarot and Basketball fall
    /// to default and are not stopped by this method.
    /// </summary>
    public void SetSlotAutoStop()
    {
        switch (GameKind)
        {
            case (int)eGameKind.NewHeroSlot:
                TUI_NewHeroSlot mHeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
                mHeroSlot.HeroSlot.DoSetStopAuto();
                break;
            case (int)eGameKind.FruitMachine:
                TUI_FruitSlot mFruitSlot = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
                mFruitSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.Gibow:
                TUI_GibowSlot mGibowSlot = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
                mGibowSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.OceanSlot:
                TUI_OceanSlot mOceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
                mOceanSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.TSGirlsSlot:
                TUI_TSGirlsSlot mTsGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
                mTsGirlsSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.FlowerSlot:
                TUI_FlowerSlot mFlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
                mFlowerSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.TreasureSlot:
                TUI_TreasureSlot mTreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
                mTreasureSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.MythSlot:
                TUI_MythSlot mMythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
                // MythSlot, JokerSlot, HulaSlot and SkySonSlot return quietly when their UI or
                // Slot is missing. The other cases call through without that check.
                if (mMythSlot == null || mMythSlot.Slot == null)
                    return;
                mMythSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.SouthSlot:
                TUI_SouthSlot mSouthSlot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
                mSouthSlot.Slot.DoSetStopAuto();
                break;

            case (int)eGameKind.SanGoSlot:
                TUI_SanGoSlot mSanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
                mSanGoSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.JokerSlot:
                TUI_JokerSlot mJokerSlot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
                if (mJokerSlot == null || mJokerSlot.Slot == null)
                    return;
                mJokerSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.HulaSlot:
                TUI_HulaSlot mHulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
                if (mHulaSlot == null || mHulaSlot.Slot == null)
                    return;
                mHulaSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.SkySonSlot:
                TUI_SkySonSlot mSkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
                if (mSkySonSlot == null || mSkySonSlot.Slot == null)
                    return;
                mSkySonSlot.Slot.DoSetStopAuto();
                break;
            case (int)eGameKind.MowCowSlot:
                TUI_MowCowSLot mMowCow = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
                mMowCow.Slot.DoSetStopAuto();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Fetches the player's balance from the chosen game's UI and rounds it up to a multiple of
    /// mSlotCoinCeiling. Most kinds read Coin.Value; MythSlot and HulaSlot read
    /// Slot.PlayerHaveChip; RedDog reads PlayerMoney plus 100. The result is cached in mSlotCoinNum
    /// and returned.
    /// </summary>
    int GetSlotCoinNum()
    {
        // vCoin stays 0 for kinds without a case, such as Scratch, Tarot and Basketball, so for
        // them the result is 0.
        int vCoin = 0;
        switch (GameKind)
        {
            case (int)eGameKind.NewHeroSlot:
                vCoin = ((TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot)).Coin.Value;
                break;
            case (int)eGameKind.FruitMachine:
                vCoin = ((TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot)).Coin.Value;
                break;
            case (int)eGameKind.Gibow:
                vCoin = ((TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot)).Coin.Value;
                break;
            case (int)eGameKind.OceanSlot:
                vCoin = ((TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot)).Coin.Value;
                break;
            case (int)eGameKind.TSGirlsSlot:
                vCoin = ((TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot)).Coin.Value;
                break;
            case (int)eGameKind.FlowerSlot:
                vCoin = ((TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot)).Coin.Value;
                break;
            case (int)eGameKind.TreasureSlot:
                vCoin = ((TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot)).Coin.Value;
                break;
            case (int)eGameKind.MythSlot:
                TUI_MythSlot mMythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
                // If the MythSlot UI or its Slot is missing, the cached mSlotCoinNum is returned
                // as it stands, skipping both the query and the rounding.
                if (mMythSlot == null || mMythSlot.Slot == null)
                    return mSlotCoinNum;
                vCoin = mMythSlot.Slot.PlayerHaveChip;
                break;
            case (int)eGameKind.RedDog:
                // The extra 100 is added before rounding. A PlayerMoney of 1250 becomes 1350 and
                // then rounds to 1400 with the default unit.
                vCoin = ((TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog)).RedDog.PlayerMoney + 100;
                break;
            case (int)eGameKind.SouthSlot:
                vCoin = ((TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot)).Coin.Value;
                break;
            case (int)eGameKind.SanGoSlot:
                vCoin = ((TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot)).Coin.Value;
                break;
            case (int)eGameKind.JokerSlot:
                vCoin = ((TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot)).Coin.Value;
                break;
            case (int)eGameKind.HulaSlot:
                vCoin = ((TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot)).Slot.PlayerHaveChip;
                break;
            case (int)eGameKind.SkySonSlot:
                vCoin = ((TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot)).Coin.Value;
                break;
            case (int)eGameKind.MowCowSlot:
                vCoin = ((TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot)).Coin.Value;
                break;
        }
        double tNum = 0;
        // vCoin is an int and mSlotCoinCeiling a double, so the division is done in double and not
        // truncated. 1234 / 100 = 12.34, and Ceiling gives 13; an exact multiple such as 1200
        // gives 12.
        tNum = System.Math.Ceiling((vCoin / mSlotCoinCeiling));
        // Both the count and the unit are cast to int before multiplying, so with the default unit
        // 13 * 100 = 1300. A balance of 0 yields 0.
        mSlotCoinNum = (int)tNum * (int)mSlotCoinCeiling;
        return mSlotCoinNum;
    }

    /// <summary>
    /// Reshapes the panel for the chosen kind. It hides rows the game does not use, moves the
    /// remaining rows (x stays 140, y varies by kind) and relabels them. It runs once from Start,
    /// and nothing in this class reactivates a hidden row, so the panel is laid out for one kind
    /// per instance.
    /// </summary>
    void SetUI(int vGameType)
    {
        switch (GameKind)
        {
            case (int)eGameKind.NewHeroSlot:
                // NewHeroSlot hides QuickStop and Bonus2 and stacks coin, cycle, lottery and bonus
                // rows from top to bottom. SetUI runs after SetWords, so the Bonus label set here
                // replaces the one from SetWords.
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.transform.localPosition = new Vector3(140, 130);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 20);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.transform.localPosition = new Vector3(140, -80);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.transform.localPosition = new Vector3(140, -125);
                UILabel newbonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                newbonus.text = Const_Common.GetDataString(string_Num + 5);
                newbonus.MakePixelPerfect();
                break;
            // FruitMachine keeps QuickStop and hides only Bonus2. Rows stay at their prefab
            // positions, and only the Bonus label changes to offset 6.
            case (int)eGameKind.FruitMachine:
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                UILabel bonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                bonus.text = Const_Common.GetDataString(string_Num + 6);
                bonus.MakePixelPerfect();
                break;
            case (int)eGameKind.Gibow:
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                UILabel gbonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                gbonus.text = Const_Common.GetDataString(string_Num + 7);
                gbonus.MakePixelPerfect();
                break;
            // OceanSlot hides QuickStop and the plain Bonus row but keeps Bonus2 and its number
            // field. The rows are reordered so lottery sits on top, then Bonus2, coin and cycle.
            case (int)eGameKind.OceanSlot:
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.transform.localPosition = new Vector3(140, 15);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, -80);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.transform.localPosition = new Vector3(140, 150);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.transform.localPosition = new Vector3(140, 100);
                UILabel coin2 = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>();
                coin2.text = Const_Common.GetDataString(string_Num + 8);
                coin2.MakePixelPerfect();
                break;
            case (int)eGameKind.TSGirlsSlot:
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                UILabel Tbonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                Tbonus.text = Const_Common.GetDataString(string_Num + 9);
                Tbonus.MakePixelPerfect();
                break;
            case (int)eGameKind.FlowerSlot:
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.transform.localPosition = new Vector3(140, 130);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 20);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.transform.localPosition = new Vector3(140, -100);
                UILabel fbonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                fbonus.text = Const_Common.GetDataString(string_Num + 5);
                fbonus.MakePixelPerfect();
                break;
            // TreasureSlot hides QuickStop and the plain Bonus row, keeps Bonus2 with its number
            // field under a new label, and leaves rows at their prefab positions.
            case (int)eGameKind.TreasureSlot:
                mUI.FindChild("Panel_SlotAuto/Background").GetComponent<UITexture>();
                GameObject mTitleSprite = mUI.FindChild("Panel_SlotAuto/Title").gameObject;
                GameObject mSlotCycle = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
                GameObject btn_Restart = mUI.FindChild("Panel_SlotAuto/Button_Back").gameObject;
                GameObject btn_OK = mUI.FindChild("Panel_SlotAuto/Button_Confirm").gameObject;
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                UILabel tBonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>();
                tBonus.text = Const_Common.GetDataString(string_Num + 10);
                tBonus.MakePixelPerfect();
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.SetActive(false);
                break;
            // MythSlot hides both bonus rows and the lottery row, and clears the Bonus label. It
            // then shrinks the background to a height of 450, shifts it up by 25, and pulls Back
            // and Confirm up to y -130 to fit the shorter panel.
            case (int)eGameKind.MythSlot:
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>().text = "";
                GameObject BLCoin = mUI.FindChild("Panel_SlotAuto/Background").gameObject;
                BLCoin.transform.localPosition = new Vector3(0, 25, 0);
                BLCoin.GetComponent<UIWidget>().height = 450;
                mUI.FindChild("Panel_SlotAuto/Button_Back").gameObject.transform.localPosition = new Vector3(100, -130, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Confirm").gameObject.transform.localPosition = new Vector3(-100, -130, 0);
                break;
            // Scratch keeps only the round-count row. CycleChange becomes 1 so the arrows step by
            // one, the cycle check sprite is hidden, the background is cut to a height of 300, and
            // the title and row label use their own text ids.
            case (int)eGameKind.Scratch:
                CycleChange = 1;
                GameObject mTitleSprite1 = mUI.FindChild("Panel_SlotAuto/Title").gameObject;
                mTitleSprite1.GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 11);
                mTitleSprite1.GetComponent<UILabel>().MakePixelPerfect();
                mTitleSprite1.transform.localPosition = new Vector3(0, 130, 0);
                mUI.FindChild("Panel_SlotAuto/Background").GetComponent<UITexture>().height = 300;
                mCycleLimited.gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Back").gameObject.transform.localPosition = new Vector3(100, -80, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Confirm").gameObject.transform.localPosition = new Vector3(-100, -80, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 50, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 12);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().MakePixelPerfect();
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.SetActive(false);
                break;
            // RedDog reuses the rows for its own settings. QuickStop moves to the bottom with a
            // new label, and the cycle and bonus fields are limited to two characters, which fits
            // the ranges 10..99 and 1..11 that SetData sets.
            case (int)eGameKind.RedDog://紅狗
                Vector3 size = Vector3.zero;
                GameObject mTitleSprite2 = mUI.FindChild("Panel_SlotAuto/Title").gameObject;
                mTitleSprite2.GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 13);
                mTitleSprite2.GetComponent<UILabel>().MakePixelPerfect();
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.transform.localPosition = new Vector3(140, -135, 0);
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 14);
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop/Rules").GetComponent<UILabel>().MakePixelPerfect();

                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 160, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Item_Input/Input").GetComponent<UIInput>().characterLimit = 2;
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 15);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().MakePixelPerfect();
                // size only carries a position here. Each Rules label keeps its x and gets y 10 (z
                // 0), and the same is done for the Bonus2 and MoneyLimite check sprites.
                size = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").transform.localPosition = new Vector3(size.x, 10);
                // With the cycle check sprite hidden, the RedDog cycle row has no visible toggle,
                // which matches SetAutoData forcing Cyclelimit to true for this kind.
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Background").SetActive(false);

                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.transform.localPosition = new Vector3(140, 60, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 16);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().MakePixelPerfect();
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Item_Input/Input").GetComponent<UIInput>().characterLimit = 2;
                size = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").transform.localPosition = new Vector3(size.x, 10);
                size = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Background").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Background").transform.localPosition = new Vector3(size.x, 10);
                // When GameInfo.LangKind is 2, the Bonus2 label gets a smaller font, a fixed width
                // of 290 and ResizeHeight overflow, so it grows downward instead of widening.
                if (GameInfo.LangKind == 2)
                {
                    mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().fontSize = 22;
                    mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeHeight;
                    mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().width = 290;
                }

                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.transform.localPosition = new Vector3(140, -40, 0);
                size = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Rules").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Rules").transform.localPosition = new Vector3(size.x, 10);

                size = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Background").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Background").transform.localPosition = new Vector3(size.x, 10);



                // Back and Confirm drop to y -195 to sit below the QuickStop row, which this
                // branch moved to y -135.
                mUI.FindChild("Panel_SlotAuto/Button_Back").gameObject.transform.localPosition = new Vector3(100, -195, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Confirm").gameObject.transform.localPosition = new Vector3(-100, -195, 0);


                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.SetActive(false);

                break;
            case (int)eGameKind.SouthSlot:
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.transform.localPosition = new Vector3(140, 130);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 20);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.transform.localPosition = new Vector3(140, -100);
                UILabel Sfbonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                Sfbonus.text = Const_Common.GetDataString(string_Num + 5);
                Sfbonus.MakePixelPerfect();
                break;
            case (int)eGameKind.SanGoSlot:
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                UILabel Bonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                Bonus.text = Const_Common.GetDataString(string_Num + 5);
                Bonus.MakePixelPerfect();
                break;
            case (int)eGameKind.JokerSlot:
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.transform.localPosition = new Vector3(140, 130);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 20);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.transform.localPosition = new Vector3(140, -100);
                UILabel Jbonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                Jbonus.text = Const_Common.GetDataString(string_Num + 5);
                Jbonus.MakePixelPerfect();
                break;
            // HulaSlot hides both bonus rows but keeps QuickStop and lottery at their prefab
            // positions. Its SetAutoData case still sends the Bonuslimit value that SetData loaded
            // from the game.
            case (int)eGameKind.HulaSlot:
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                break;
            case (int)eGameKind.SkySonSlot:
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.transform.localPosition = new Vector3(140, 130);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 20);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.transform.localPosition = new Vector3(140, -100);
                // This label is given a literal string directly, not a text-table id, and is not
                // followed by MakePixelPerfect as most other label changes are.
                mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>().text = "進入Bonus時停止";
                break;
            // Tarot hides the coin, Bonus2 and QuickStop rows. Its labels use fixed ids 55058 to
            // 55060, not offsets of string_Num, so they do not move if string_Num changes.
            case (int)eGameKind.Tarot:
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 60);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55059);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.transform.localPosition = new Vector3(140, 140);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55058);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.transform.localPosition = new Vector3(140, -70);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55060);
                break;
            // Basketball uses the same layout as Tarot with its own fixed ids 55119 to 55121.
            case (int)eGameKind.Basketball:
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 60);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55120);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.transform.localPosition = new Vector3(140, 140);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55119);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.transform.localPosition = new Vector3(140, -70);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55121);
                break;
            // MowCowSlot uses the same layout as JokerSlot and SkySonSlot: no QuickStop, Bonus2 or
            // lottery, and the bonus row moved to y -100.
            case (int)eGameKind.MowCowSlot:
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject.transform.localPosition = new Vector3(140, 130);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject.transform.localPosition = new Vector3(140, 20);
                mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject.SetActive(false);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject.transform.localPosition = new Vector3(140, -100);
                UILabel mbonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                mbonus.text = Const_Common.GetDataString(string_Num + 5);
                mbonus.MakePixelPerfect();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Copies the chosen game's stored auto-stop settings into the panel. Flags are assigned
    /// through the properties so the sprites follow. Number fields are written after the flags,
    /// because clearing a flag resets its field. The cycle field is floored at mMinCycle and the
    /// coin field at the current rounded balance.
    /// </summary>
    void SetData(int vGameType)
    {
        switch (GameKind)
        {
            case (int)eGameKind.NewHeroSlot:
                TUI_NewHeroSlot mHeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
                IsSlotCycle = mHeroSlot.HeroSlot.SlotAutoStop.Cyclelimit;
                IsSlotCoin = mHeroSlot.HeroSlot.SlotAutoStop.Coinlimit;
                IsSlotBonus = mHeroSlot.HeroSlot.SlotAutoStop.Bonuslimit;
                IsSlotLottory = mHeroSlot.HeroSlot.SlotAutoStop.Lottory;
                // A stored CycleTime of 0 is not above 10, so the field shows "10"; a stored value
                // of 50 shows "50". A stored value of exactly 10 takes the else branch, which
                // writes the same 10.
                if (mHeroSlot.HeroSlot.SlotAutoStop.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mHeroSlot.HeroSlot.SlotAutoStop.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                // Each SlotCoinNum read refetches and rounds the balance. With a balance of 1234
                // and a stored CoinTime of 1000, the test compares against 1300 and the field
                // shows 1300.
                if (mHeroSlot.HeroSlot.SlotAutoStop.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mHeroSlot.HeroSlot.SlotAutoStop.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.FruitMachine:
                TUI_FruitSlot mFruitSlot = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
                // The quick-stop flag is loaded only for kinds that send QuickStop in SetAutoData,
                // so toggling it for other kinds changes only the sprite.
                IsQuickStop = mFruitSlot.Slot.SlotAutoStopInfo.QuickStop;
                IsSlotCycle = mFruitSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mFruitSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mFruitSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mFruitSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mFruitSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mFruitSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value =  mMinCycle.ToString();
                if (mFruitSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mFruitSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.Gibow:
                TUI_GibowSlot mGibowSlot = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
                IsQuickStop = mGibowSlot.Slot.SlotAutoStopInfo.QuickStop;
                IsSlotCycle = mGibowSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mGibowSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mGibowSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mGibowSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mGibowSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mGibowSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mGibowSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mGibowSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.OceanSlot:
                TUI_OceanSlot mOceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
                IsSlotCycle = mOceanSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mOceanSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mOceanSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mOceanSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mOceanSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mOceanSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mOceanSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mOceanSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.TSGirlsSlot:
                TUI_TSGirlsSlot mTsGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
                IsQuickStop = mTsGirlsSlot.Slot.SlotAutoStopInfo.QuickStop;
                IsSlotCycle = mTsGirlsSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mTsGirlsSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mTsGirlsSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mTsGirlsSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mTsGirlsSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mTsGirlsSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mTsGirlsSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mTsGirlsSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.FlowerSlot:
                TUI_FlowerSlot mFlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
                IsSlotCycle = mFlowerSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mFlowerSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mFlowerSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mFlowerSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mFlowerSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mFlowerSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mFlowerSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mFlowerSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.TreasureSlot:
                TUI_TreasureSlot mTreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
                IsSlotCycle = mTreasureSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mTreasureSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mTreasureSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mTreasureSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mTreasureSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mTreasureSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mTreasureSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mTreasureSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            // The MythSlot case returns early, with the fields left untouched, when its UI or Slot
            // is missing. Bonus and lottery flags are not loaded, matching the rows SetUI hides
            // for this kind.
            case (int)eGameKind.MythSlot:
                TUI_MythSlot mMythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
                if (mMythSlot == null || mMythSlot.Slot == null)
                    return;
                IsQuickStop = mMythSlot.Slot.SlotAutoStopInfo.QuickStop;
                IsSlotCycle = mMythSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mMythSlot.Slot.SlotAutoStopInfo.Coinlimit;
                if (mMythSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mMythSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mMythSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mMythSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();

                break;
            // Scratch loads nothing from the game. All flags stay false from Awake, and the field
            // starts at "10" and steps by 1 under the CycleChange set in SetUI.
            case (int)eGameKind.Scratch:
                mSlotCycleInPut.value = "10";
                break;
            case (int)eGameKind.RedDog:

                //紅狗
                TUI_RedDog mRedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);

                if (mRedDog == null || mRedDog.RedDog == null)
                    return;

                // The quick-stop toggle shows bAutoOpen, the same mapping SetAutoData writes back.
                IsQuickStop = mRedDog.RedDog.RedDogAutoStop.bAutoOpen;
                IsSlotCycle = mRedDog.RedDog.RedDogAutoStop.Cyclelimit;
                IsSlotCoin = mRedDog.RedDog.RedDogAutoStop.Coinlimit;

                if (mRedDog.RedDog.RedDogAutoStop.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mRedDog.RedDog.RedDogAutoStop.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mRedDog.RedDog.RedDogAutoStop.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mRedDog.RedDog.RedDogAutoStop.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();

                // After the stored values are copied, this block narrows the bonus range to 1..11
                // and the cycle maximum to 99, then overwrites the bonus field with 7 and the
                // cycle field with 50. So a RedDog panel always opens showing 50 and 7, whatever
                // was stored.
                mMinBonus = 1;
                mMaxBonus = 11;
                mMaxCycle = 99;
                mSlotBonusInPut.value = "7";
                mSlotCycleInPut.value = "50";
                break;
            case (int)eGameKind.SouthSlot:
                TUI_SouthSlot mSouthSlot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
                IsSlotCycle = mSouthSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mSouthSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mSouthSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mSouthSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mSouthSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mSouthSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mSouthSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mSouthSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.SanGoSlot:
                TUI_SanGoSlot mSanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
                IsQuickStop = mSanGoSlot.Slot.SlotAutoStopInfo.QuickStop;
                IsSlotCycle = mSanGoSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mSanGoSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mSanGoSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mSanGoSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mSanGoSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mSanGoSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mSanGoSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mSanGoSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.JokerSlot:
                TUI_JokerSlot mJokerSlot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
                IsSlotCycle = mJokerSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mJokerSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mJokerSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mJokerSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mJokerSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mJokerSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value =mMinCycle.ToString();
                if (mJokerSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mJokerSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.HulaSlot:
                TUI_HulaSlot mHulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
                IsQuickStop = mHulaSlot.Slot.SlotAutoStopInfo.QuickStop;
                IsSlotCycle = mHulaSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mHulaSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mHulaSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mHulaSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mHulaSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mHulaSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mHulaSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mHulaSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.SkySonSlot:
                TUI_SkySonSlot mSkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
                IsSlotCycle = mSkySonSlot.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mSkySonSlot.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mSkySonSlot.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mSkySonSlot.Slot.SlotAutoStopInfo.Lottory;
                if (mSkySonSlot.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mSkySonSlot.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mSkySonSlot.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mSkySonSlot.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            // Tarot loads Coinlimit and CoinTime into the coin toggle and field even though SetUI
            // hides that row and SetAutoData does not send coin settings for this kind.
            case (int)eGameKind.Tarot:
                TUI_AskGod mTarot = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
                IsSlotCycle = mTarot.AskGod.AskGodAutoStop.Cyclelimit;
                IsSlotCoin = mTarot.AskGod.AskGodAutoStop.Coinlimit;
                IsSlotBonus = mTarot.AskGod.AskGodAutoStop.Bonuslimit;
                IsSlotLottory = mTarot.AskGod.AskGodAutoStop.Lottory;
                if (mTarot.AskGod.AskGodAutoStop.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mTarot.AskGod.AskGodAutoStop.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mTarot.AskGod.AskGodAutoStop.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mTarot.AskGod.AskGodAutoStop.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.Basketball:
                TUI_Basketball mBasketBall = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);
                IsSlotCycle = mBasketBall.Basketball.BasketballAutoStop.Cyclelimit;
                IsSlotCoin = mBasketBall.Basketball.BasketballAutoStop.Coinlimit;
                IsSlotBonus = mBasketBall.Basketball.BasketballAutoStop.Bonuslimit;
                IsSlotLottory = mBasketBall.Basketball.BasketballAutoStop.Lottory;
                if (mBasketBall.Basketball.BasketballAutoStop.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mBasketBall.Basketball.BasketballAutoStop.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mBasketBall.Basketball.BasketballAutoStop.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mBasketBall.Basketball.BasketballAutoStop.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            case (int)eGameKind.MowCowSlot:
                TUI_MowCowSLot mMowCow = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
                IsSlotCycle = mMowCow.Slot.SlotAutoStopInfo.Cyclelimit;
                IsSlotCoin = mMowCow.Slot.SlotAutoStopInfo.Coinlimit;
                IsSlotBonus = mMowCow.Slot.SlotAutoStopInfo.Bonuslimit;
                IsSlotLottory = mMowCow.Slot.SlotAutoStopInfo.Lottory;
                if (mMowCow.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
                    mSlotCycleInPut.value = mMowCow.Slot.SlotAutoStopInfo.CycleTime.ToString();
                else
                    mSlotCycleInPut.value = mMinCycle.ToString();
                if (mMowCow.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
                    mSlotCoinInPut.value = mMowCow.Slot.SlotAutoStopInfo.CoinTime.ToString();
                else
                    mSlotCoinInPut.value = SlotCoinNum.ToString();
                break;
            default:
                break;
        }

        // Every kind except RedDog has its bonus field reset to mMinBonus (5 by default) on each
        // open. OceanSlot and TreasureSlot therefore start from 5 rather than from a stored bonus
        // count.
        if (mGameKind != (int)eGameKind.RedDog)
            mSlotBonusInPut.value = mMinBonus.ToString();
    }
}
