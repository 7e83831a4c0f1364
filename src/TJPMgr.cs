/*
 * Keeps the current jackpot amount for each game kind and shows it in that game's UI when the UI
 * is open. Rcv_JP takes a numeric kind and a value and calls the matching property setter. Each
 * setter stores the amount first, then looks up its UI through GameInfo.UIMgr and calls SetPrize
 * or SetJP on it only if that UI and its slot exist. Get_JP reads the stored amounts back using
 * its own set of codes. The constructor registers the instance as GameInfo.JPMgr, and Free removes
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
//************************************
public class TJPMgr
{
    /// <summary>
    /// Host MonoBehaviour passed to the constructor; the shown code only stores it and clears it in
    /// Free.
    /// </summary>
    private MonoBehaviour mMono = null;
    //**********************
    private ulong mDiamondPrize = 0;
    /// <summary>
    /// Only the DiamondFruitPrize getter reads this field; SetDiamondFruitPrize works from
    /// mDiamondPrize and does not assign this field.
    /// </summary>
    private ulong mDiamondFruitPrize = 0;
    private ulong mHeroPrize = 0;
    private ulong mOceanPrize = 0;
    private ulong mTsGirlsPrize = 0;
    private ulong mTreasurePrize = 0;
    private ulong mBingoPrize = 0;
    private ulong mSouthPrize = 0;
    private ulong mSanGoPrize = 0;
    private ulong mHorseRacePrize = 0;
    private ulong mLittleGamePrize = 0;
    private ulong mFlowerPrize = 0;
    /// <summary>
    /// Holds one entry for each hula kind from 17 to 20, indexed by the kind minus 17.
    /// </summary>
    private ulong[] mHulaPrize = new ulong[4];

    public ulong DiamondPrize
    {
        get { return mDiamondPrize; }
        set { SetDiamondPrize(value); }
    }

    public ulong DiamondFruitPrize
    {
        get { return mDiamondFruitPrize; }
        set { SetDiamondFruitPrize(value); }
    }
    public ulong HeroPrize
    {
        get { return mHeroPrize; }
        set { SetHeroPrize(value); }
    }

    public ulong OceanPrize
    {
        get { return mOceanPrize; }
        set { SetOceanPrize(value); }
    }

    public ulong TsGirlsPrize
    {
        get { return mTsGirlsPrize; }
        set { SetTsGirlsPrize(value); }
    }

    public ulong TreasurePrize
    {
        get { return mTreasurePrize; }
        set { SetTreasurePrize(value); }
    }

    public ulong BingoPrize
    {
        get { return mBingoPrize; }
        set { SetBingoPrize(value); }
    }

    public ulong FlowerPrize
    {
        get { return mFlowerPrize; }
        set { SetFlowerPrize(value); }
    }

    public ulong SouthPrize
    {
        get { return mSouthPrize; }
        set { SetSouthPrize(value); }
    }

    public ulong SanGoPrize
    {
        get { return mSanGoPrize; }
        set { SetSangoPrize(value); }
    }

    public ulong HorseRacePrize
    {
        get { return mHorseRacePrize; }
        set { SetHorseRacePrize(value); }
    }

    public ulong LittleGamePrize
    {
        get { return mLittleGamePrize; }
        set { SetLittleGamePrize(value); }
    }

    /// <summary>
    /// Returns the stored array itself, not a copy, so callers can change its entries directly.
    /// </summary>
    public ulong[] HulaPrize
    {
        get { return mHulaPrize; }
    }

    //**********************
    public TJPMgr(MonoBehaviour vMono)
    {
        // Registering here makes this instance the global manager, and constructing another
        // instance replaces this reference.
        GameInfo.JPMgr = this;
        mMono = vMono;
    }

    public void Free()
    {//GameInfo->JPMgr
        // Clears the global reference without checking that it still points to this instance.
        GameInfo.JPMgr = null;
        mMono = null;
    }

    private void SetDiamondPrize(ulong value)
    {
        // The amount is stored before any UI lookup, so Get_JP can read it even when no slot UI is
        // open.
        mDiamondPrize = value;

        // When the fruit slot UI is open, the amount goes to that slot and the method returns, so
        // the Gibow slot is updated only when the fruit slot is absent.
        TUI_FruitSlot uiFruitSlot = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (uiFruitSlot != null)
        {
            DiamondFruitPrize = value;
            return;
        }

        TUI_GibowSlot uiGibowSlot = (TUI_GibowSlot)GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (uiGibowSlot == null) return;
        if (uiGibowSlot.Slot == null) return;
        uiGibowSlot.Slot.SetPrize(1, mDiamondPrize);
    }

    private void SetDiamondFruitPrize(ulong value)
    {
        TUI_FruitSlot uiFruitSlot = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (uiFruitSlot == null) return;
        if (uiFruitSlot.Slot == null) return;
        // Passes mDiamondPrize, which SetDiamondPrize has just set to the same amount; the value
        // argument itself is not read.
        uiFruitSlot.Slot.SetPrize(1, mDiamondPrize);
    }

    private void SetHeroPrize(ulong value)
    {
        mHeroPrize = value;
        TUI_NewHeroSlot uiNewHeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (uiNewHeroSlot == null) return;
        if (uiNewHeroSlot.HeroSlot == null) return;
        // The hero slot takes the amount through SetJP rather than SetPrize, and kind 5 matches
        // the Rcv_JP case.
        uiNewHeroSlot.HeroSlot.SetJP(5, mHeroPrize);
    }

    private void SetOceanPrize(ulong value)
    {
        // Follows the same pattern as the other setters: store the amount first, then push it to
        // the UI only when both the UI and its Slot are present.
        mOceanPrize = value;
        TUI_OceanSlot uiOceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (uiOceanSlot == null) return;
        if (uiOceanSlot.Slot == null) return;
        uiOceanSlot.Slot.SetPrize(6, mOceanPrize);
    }

    private void SetTsGirlsPrize(ulong value)
    {
        mTsGirlsPrize = value;
        TUI_TSGirlsSlot uiTsGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (uiTsGirlsSlot == null) return;
        if (uiTsGirlsSlot.Slot == null) return;
        uiTsGirlsSlot.Slot.SetPrize(7, mTsGirlsPrize);
    }

    private void SetTreasurePrize(ulong value)
    {
        mTreasurePrize = value;
        TUI_TreasureSlot uiTreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (uiTreasureSlot == null) return;
        if (uiTreasureSlot.Slot == null) return;
        uiTreasureSlot.Slot.SetPrize(9, mTreasurePrize);
    }

    private void SetBingoPrize(ulong value)
    {
        mBingoPrize = value;
        TUI_Bingo uiBingoSlot = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (uiBingoSlot == null) return;
        if (uiBingoSlot.Bingo == null) return;
        uiBingoSlot.Bingo.SetPrize(10, mBingoPrize);
    }

    private void SetSouthPrize(ulong value)
    {
        mSouthPrize = value;
        TUI_SouthSlot uiSouthSlot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (uiSouthSlot == null) return;
        if (uiSouthSlot.Slot == null) return;
        uiSouthSlot.Slot.SetPrize(24, mSouthPrize);
    }

    private void SetFlowerPrize(ulong value)
    {
        mFlowerPrize = value;
        TUI_FlowerSlot uiSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (uiSlot == null) return;
        if (uiSlot.Slot == null) return;
        uiSlot.Slot.SetPrize(12, mFlowerPrize);
    }

    private void SetSangoPrize(ulong value)
    {
        mSanGoPrize = value;
        TUI_SanGoSlot uiSanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (uiSanGoSlot == null) return;
        if (uiSanGoSlot.Slot == null) return;
        uiSanGoSlot.Slot.SetPrize(7, mSanGoPrize);
    }

    private void SetHulaPrize(ulong value, int vKind)
    {
        // Accepts only kinds 17 to 20. For example, kind 19 gives index 2. Any other kind is
        // dropped without being stored.
        if (vKind < 17 || vKind > 20) return;
        int vIndex = vKind - 17;
        if (vIndex < 0 || vIndex >= 4) return;
        mHulaPrize[vIndex] = value;
        TUI_HulaSlot uiSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (uiSlot == null) return;
        if (uiSlot.Slot == null) return;
        // Only the kind is passed to the slot, not the amount.
        uiSlot.Slot.SetPrize(vKind);
    }

    private void SetHorseRacePrize(ulong value)
    {
        mHorseRacePrize = value;
        TUI_HorseRace uiHorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
        if (uiHorseRace == null) return;
        if (uiHorseRace.HorseRace == null) return;
        // The horse race prize needs three objects present before it is pushed: the UI, its
        // HorseRace, and that game's GameTable.
        if (uiHorseRace.HorseRace.GameTable == null) return;
        uiHorseRace.HorseRace.GameTable.SetPrize(22, mHorseRacePrize);
    }

    //************* 新增小遊戲***********
    private void SetLittleGamePrize(ulong value)
    {
        mLittleGamePrize = value;
        // The little-game amount goes through GameInfo.LittleGameMgr instead of UIMgr, and it
        // stays stored even when that manager is null.
        if (GameInfo.LittleGameMgr == null) return;
        GameInfo.LittleGameMgr.UpDateJP(mLittleGamePrize);
    }
    //------------------------------------------------------
    public void Add_JP()
    {
    }

    public void Del_JP()
    {
    }

    public void Pull_JP()
    {
    }

    public void Rcv_JP(byte vKind, ulong vValue)
    {
        // Kinds with no case here change nothing, but the game list below is still refreshed.
        switch (vKind)
        {
            case 1: DiamondPrize = vValue; break;           
            case 5: HeroPrize = vValue; break;
            case 6: OceanPrize = vValue; break;
            case 7: SanGoPrize = vValue; break;
            case 9: TreasurePrize = vValue; break;
            case 10: BingoPrize = vValue; break;
            case 12: FlowerPrize = vValue; break;
            case 24: SouthPrize = vValue; break;
            case 17:
            case 18:
            case 19:
            // The hula kinds pass the raw kind through so that SetHulaPrize can pick the array
            // entry.
            case 20: SetHulaPrize(vValue, vKind); break;
            
            case 22: HorseRacePrize = vValue; break;    //新版馬王
            case 23: LittleGamePrize = vValue; break;   //小游戏
        }

        // Runs after every received value, whatever its kind, so the game list's lottery display
        // is refreshed whenever the Game UI is open.
        TUI_Game uiGame = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (uiGame != null)
        {
            uiGame.GameList.UpdateLottory();
        }
    }

    public void Send_JP()
    {
    }

    public ulong Get_JP(int vKind)
    {
        ulong vValue = 0;
        // Uses codes that differ from the Rcv_JP kinds. For example, Get_JP(113) returns the ocean
        // prize that Rcv_JP stores under kind 6.
        switch (vKind)
        {
            case 111:
            // Codes 111 and 112 both return the diamond prize.
            case 112: vValue = DiamondPrize; break;
            case 110: vValue = HeroPrize; break;
            case 113: vValue = OceanPrize; break;
            case 114: vValue = TsGirlsPrize; break;
            case 116: vValue = TreasurePrize; break;
            case 16: vValue = BingoPrize; break;
            case 118: vValue = SouthPrize; break;
            // Only the first hula entry, the one received as kind 17, can be read through this
            // method.
            case 121: vValue = mHulaPrize[0]; break;
          
            case 20: vValue = HorseRacePrize; break;        //新版馬王
            case 201: vValue = LittleGamePrize; break;      //小遊戲


            case 115: vValue = FlowerPrize; break;
            case 119: vValue = SanGoPrize; break;
            // An unknown code returns 0, which callers cannot tell apart from a jackpot that is
            // actually zero.
            default: vValue = 0; break;
        }
        return vValue;
    }
}
