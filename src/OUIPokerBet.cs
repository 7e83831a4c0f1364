/*
 * Steps the selected chip in a bet chip list one place left or right with two arrow buttons.
 * Assigning UI wires both button clicks, caches their UIButton components and the chip list, and
 * sets the starting enabled state. Update then re-derives each frame which arrows are enabled from
 * the list's SelectIndex and Info count. A click selects the neighbouring chip by calling that
 * chip's own Button_Click, and plays the change sound when one is set. UI must be assigned before
 * the first Update, because Update reads BetList and both buttons.
 */
using UnityEngine;
using System;

public class OUIPokerBet : MonoBehaviour
{
    /// <summary>
    /// UI Control
    /// </summary>
    private TUI_Base mUI;
    private UIButton mLButton;
    private UIButton mRButton;

    private OUIBetChipList mBetList;
    private TAudio mAud_ChangeChip;

    public TUI_Base UI
    {
        set { SetUI(value); }
        get { return mUI; }
    }

    public OUIBetChipList BetList
    {
        get { return mBetList; }
        set { mBetList = value; }
    }

    public TAudio Aud_ChangeChip
    {
        get { return mAud_ChangeChip; }
        set { mAud_ChangeChip = value; }
    }

    private void Awake()
    {
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The left arrow is disabled only at the first chip, index 0.
        if (BetList.SelectIndex == 0)
        {
            if (mLButton.isEnabled == true)
            {
                mLButton.isEnabled = false;
            }
        }
        else
        {
            if (mLButton.isEnabled == false)
            {
                mLButton.isEnabled = true;
            }
        }

        // The right arrow is disabled at the last chip; for example, with 5 entries in Info,
        // SelectIndex 4 gives 4 + 1 == 5.
        if ((BetList.SelectIndex + 1) == BetList.Info.Count)
        {
            if (mRButton.isEnabled == true)
            {
                mRButton.isEnabled = false;
            }
        }
        else
        {
            if (mRButton.isEnabled == false)
            {
                mRButton.isEnabled = true;
            }
        }
    }

    private void OnDestroy()
    {
        if (mAud_ChangeChip != null)
        {
            // Free is called on the assigned sound when the object is destroyed, and the button
            // references are then dropped.
            mAud_ChangeChip.Free();
        }

        mLButton = null;
        mRButton = null;
    }

    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
        if (mUI != null)
        {

            mUI.OnUIClick("Panel_PokerBet/Container_ChipButton/Back/Button_01", Button_Left);
            mUI.OnUIClick("Panel_PokerBet/Container_ChipButton/Back/Button_02", Button_Right);

            mLButton = mUI.FindChild("Panel_PokerBet/Container_ChipButton/Back/Button_01").GetComponent<UIButton>();
            mRButton = mUI.FindChild("Panel_PokerBet/Container_ChipButton/Back/Button_02").GetComponent<UIButton>();

            // Selection starts with the left arrow off, and the right arrow is also turned off
            // when the list holds a single entry.
            mLButton.isEnabled = false;

            BetList = mUI.FindChild("Panel_PokerBet/Container_ChipButton/ButtonContent").GetComponent<OUIBetChipList>();
            if (BetList.Info.Count == 1)
            {
                mRButton.isEnabled = false;
            }
        }        
    }

    private void Button_Left(object vObject)
    {
        if ((BetList.SelectIndex - 1) >= 0)
        {
            // The target index is taken modulo Container.Count, and the chip at that position in
            // Container is clicked; for example, SelectIndex 3 with 4 children gives 2.
            int vList = (BetList.SelectIndex - 1) % BetList.Container.Count;
            BetList.Container[vList].GetComponent<OUIBetChipInfo>().Button_Click(null);
            if (mAud_ChangeChip != null)
            {
                mAud_ChangeChip.Play();
            }

            if (mRButton.isEnabled == false)
            {
                mRButton.isEnabled = true;
            }

            if (vList == 0)
            {
                mLButton.isEnabled = false;
            }
        }
    }

    private void Button_Right(object vObject)
    {
        if ((BetList.SelectIndex + 1) < BetList.Info.Count)
        {
            int vList = (BetList.SelectIndex + 1) % BetList.Container.Count;
            BetList.Container[vList].GetComponent<OUIBetChipInfo>().Button_Click(null);
            if (mAud_ChangeChip != null)
            {
                mAud_ChangeChip.Play();
            }

            if (mLButton.isEnabled == false)
            {
                mLButton.isEnabled = true;
            }

            // After moving to vList, the right arrow is turned off if vList is now the last Info
            // entry.
            if ((vList + 1) == BetList.Info.Count)
            {
                mRButton.isEnabled = false;
            }
        }
    }

}
