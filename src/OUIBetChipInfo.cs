/*
 * Acts as one chip button in a bet-chip strip: it shows a sprite chosen from its chip value and,
 * once chosen, pushes that value into the current game's controller and makes itself the selection
 * of its parent OUIBetChipList. It gets chosen by a click or, each frame, by the strip's
 * UICenterOnChild centring it. A click on the chip that is already selected places a bet instead.
 * List must be assigned before GameKind, since SetGameKind looks up the container and panel
 * through List.
 */
using UnityEngine;

public class OUIBetChipInfo : OUIBaseInfo
{
    #region 屬性
    public TUI_Base UI
    {
        get { return this.mUI; }
        set { SetUI(value); }
    }
    public int ChipKind
    {
        get { return mChipKind; }
        set { SetChipKind(value); }
    }
    public int GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }
    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }
    #endregion


    #region 欄位
    //籌碼類型
    private int mChipKind = 0;
    //遊戲類型
    private int mGameKind = 0;
    //是否被選取
    private bool mIsSelect = false;

    private UICenterOnChild mCenterOnChild = null;
    private UIPanel mPanel = null;
    #endregion


    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Auto-selects the chip once the strip centres it. The mIsSelect check, which the list's
    /// SetSelected turns on, keeps DoButtonClick from re-running every frame while the chip stays
    /// centred.
    /// </summary>
    protected override void Update()
    {
        if (mCenterOnChild.centeredObject == gameObject)
        {
            if (mIsSelect == false)
            {
                DoButtonClick();
            }
        }
    }

    /// <summary>
    /// Hooks Button_Click to clicks on this object through the owning UI, so UI must be set before
    /// clicks do anything.
    /// </summary>
    private void SetUI(TUI_Base vTUI_Base)
    {
        this.mUI = vTUI_Base;
        this.mUI.OnUIClick(gameObject, Button_Click);
    }

    /// <summary>
    /// Values of 1000 and up use whole thousands with a k suffix, by integer division: 5000 gives
    /// "06_5k", 1500 gives "06_1k", and 500 gives "06_500". The same name goes to the Background
    /// sprite and all four UIButton states, so the chip looks the same hovered, pressed or
    /// disabled.
    /// </summary>
    private void SetChipKind(int vChipKind)
    {
        string vBackground = "";
        mChipKind = vChipKind;

        if (vChipKind / 1000 > 0)
        {
            vBackground = "06_" + (mChipKind / 1000).ToString() + "k";
        }
        else
        {
            vBackground = ("06_" + mChipKind);
        }

        UISprite mSprite = transform.Find("Background").GetComponent<UISprite>();
        UIButton mUIButton = GetComponent<UIButton>();

        mSprite.spriteName = vBackground;
        mUIButton.normalSprite = vBackground;
        mUIButton.hoverSprite = vBackground;
        mUIButton.pressedSprite = vBackground;
        mUIButton.disabledSprite = vBackground;
    }

    /// <summary>
    /// Takes the UICenterOnChild from the list's Container child, adding one when it is missing,
    /// and caches the list's UIPanel for the spring fallback in DoMoveItem.
    /// </summary>
    private void SetGameKind(int vGameKind)
    {
        mGameKind = vGameKind;
        mCenterOnChild = List.gameObject.transform.Find("Container").GetComponent<UICenterOnChild>();
        
        if(mCenterOnChild == null)
        {
            mCenterOnChild = List.gameObject.transform.Find("Container").gameObject.AddComponent<UICenterOnChild>();
        }

        mPanel = List.gameObject.GetComponent<UIPanel>();
    }

    public void SetIsSelect(bool vIsSelect)
    {
        mIsSelect = vIsSelect;
    }

    /// <summary>
    /// Each case casts mUI to that game's UI type, copies the chip value into its controller's
    /// BetChipKind when the controller exists, and then makes this the list's Selected, which also
    /// marks it selected. A game kind outside these seven cases changes nothing, not even the
    /// selection.
    /// </summary>
    private void DoButtonClick()
    {
        switch (mGameKind)
        {
            case eGameKind.Bull:
                {
                    TUI_BlackJack mUI = (TUI_BlackJack)this.mUI;

                    if (mUI.BJ != null)
                    {
                        mUI.BJ.BetChipKind = mChipKind;
                    }

                    ((OUIBetChipList)List).Selected = this;
                    break;
                }
            case eGameKind.Baccarat:
                {
                    TUI_Baccarat mUI = (TUI_Baccarat)this.mUI;

                    if (mUI.BCT != null)
                    {
                        mUI.BCT.BetChipKind = mChipKind;
                    }

                    ((OUIBetChipList)List).Selected = this;
                    break;
                }
            case eGameKind.Dice:
                {
                    TUI_SicBo mUI = (TUI_SicBo)this.mUI;

                    if (mUI.SB != null)
                    {
                        mUI.SB.BetChipKind = mChipKind;
                    }

                    ((OUIBetChipList)List).Selected = this;
                    break;
                }
            case eGameKind.VideoPoker:
                {
                    TUI_NiuNiu mUI = (TUI_NiuNiu)this.mUI;

                    if (mUI.NiuNiuBase != null)
                    {
                        mUI.NiuNiuBase.BetChipKind = mChipKind;
                    }
                    ((OUIBetChipList)List).Selected = this;
                    break;
                }
            case eGameKind.LuckySix:
                {
                    TUI_RedDog mUI = (TUI_RedDog)this.mUI;

                    if (mUI.RedDog != null)
                    {
                        mUI.RedDog.BetChipKind = mChipKind;
                    }

                    ((OUIBetChipList)List).Selected = this;
                    break;
                }
            case eGameKind.VegasDots:
                {
                    TUI_PushDots mUI = (TUI_PushDots)this.mUI;

                    if (mUI.PushDots != null)
                    {
                        mUI.PushDots.BetChipKind = mChipKind;
                    }

                    ((OUIBetChipList)List).Selected = this;
                    break;
                }
            case eGameKind.HorseRace:
                {
                    TUI_HorseRace mUI = (TUI_HorseRace)this.mUI;

                    if (mUI.HorseRace != null)
                    {
                        mUI.HorseRace.BetChipKind = mChipKind;
                    }

                    ((OUIBetChipList)List).Selected = this;
                    break;
                }
        }
    }

    /// <summary>
    /// Only the Bull, VideoPoker and LuckySix kinds forward a click on the selected chip as
    /// DoChipClickBet; every other kind ignores it.
    /// </summary>
    private void DoChipBet()
    {
        switch (mGameKind)
        {
            case eGameKind.Bull:
                {
                    TUI_BlackJack mUI = (TUI_BlackJack)this.mUI;

                    if (mUI.BJ != null)
                    {
                        mUI.BJ.DoChipClickBet();
                    }

                    break;
                }
            case eGameKind.VideoPoker:
                {
                    TUI_NiuNiu mUI = (TUI_NiuNiu)this.mUI;

                    if (mUI.NiuNiuBase != null)
                    {
                        mUI.NiuNiuBase.DoChipClickBet();
                    }

                    break;
                }
            case eGameKind.LuckySix:
                {
                    TUI_RedDog mUI = (TUI_RedDog)this.mUI;

                    if (mUI.RedDog != null)
                    {
                        mUI.RedDog.DoChipClickBet();
                    }

                    break;
                }
        }
    }

    /// <summary>
    /// With a UICenterOnChild present, the chip is centred only while that component is enabled; a
    /// present but disabled one means no movement. Without one, a clipped panel springs so the chip
    /// lands at the panel origin, and an axis the scroll view cannot move keeps the panel's current
    /// coordinate.
    /// </summary>
    private void DoMoveItem()
    {
        if (mCenterOnChild != null)
        {
            if (mCenterOnChild.enabled)
            {
                mCenterOnChild.CenterOn(transform);
            }
        }
        else if (mPanel != null && mPanel.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView m = mPanel.GetComponent<UIScrollView>();
            Vector3 vPos = -mPanel.cachedTransform.InverseTransformPoint(transform.position);

            if (!m.canMoveHorizontally)
                vPos.x = mPanel.cachedTransform.localPosition.x;
            if (!m.canMoveVertically)
                vPos.y = mPanel.cachedTransform.localPosition.y;

            SpringPanel.Begin(mPanel.cachedGameObject, vPos, 6f);
        }
    }

    #region 按鈕
    /// <summary>
    /// A chip with value 0 ignores clicks. On a chip that is not selected, DoMoveItem runs before
    /// DoButtonClick, so the chip scrolls to the centre and then becomes selected.
    /// </summary>
    public void Button_Click(object vObject)
    {
        if (mChipKind == 0)
        { return; }

        if (mIsSelect)
        {
            DoChipBet();
        }
        else
        {
            DoMoveItem();
            DoButtonClick();
        }
    }

    #endregion
}
