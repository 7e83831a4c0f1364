/*
 * Drives one betting spot on the PushDots table: two stacks of ten chip sprites, split into the
 * local player's chips and everyone else's, a bet amount badge for each, and an arrow marker.
 * Awake finds all children, deactivates the chips and badges, and hides the arrow. Each frame,
 * Update reads the game stage through the PushDots UI. The arrow is hidden outside BetTime, and
 * the chip stacks are held at their start spots during it. Other code sets the amounts and calls
 * MoveChip and DoChipUpdate.
 */
using UnityEngine;

public class OPushDots_BetArea : MonoBehaviour
{
    #region member
    GameObject OwnChip_Obj;
    public UISprite[] OwnChip_Sprite;
    GameObject OtherChip_Obj;
    public UISprite[] OtherChip_Sprite;

    GameObject BetNum_Obj;
    UILabel BetNum_Label;
    GameObject OtherBetNum_Obj;
    UILabel OtherBetNum_Label;

    GameObject mArraw;
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        OwnChip_Obj = transform.Find("OwnBet").gameObject;
        // Chip children must be named Chip_1 to Chip_10 under OwnBet and OtherBet; a missing one
        // makes Find return null and the GetComponent call throw.
        OwnChip_Sprite = new UISprite[10];
        for (int i = 0; i < OwnChip_Sprite.Length; i ++)
        {
            OwnChip_Sprite[i] 
                = transform.Find("OwnBet/Chip_" + (i + 1).ToString()).
                    GetComponent<UISprite>();
            OwnChip_Sprite[i].gameObject.SetActive(false);
        }

        OtherChip_Obj = transform.Find("OtherBet").gameObject;
        OtherChip_Sprite = new UISprite[10];
        for (int i = 0; i < OtherChip_Sprite.Length; i++)
        {
            OtherChip_Sprite[i] 
                = transform.Find("OtherBet/Chip_" + (i + 1).ToString()).
                    GetComponent<UISprite>();
            OtherChip_Sprite[i].gameObject.SetActive(false);
        }

        BetNum_Obj = transform.Find("BetNum").gameObject;
        BetNum_Label 
            = transform.Find("BetNum/BetNumLabel").GetComponent<UILabel>();
        BetNum_Obj.SetActive(false);

        OtherBetNum_Obj = transform.Find("OtherBetNum").gameObject;
        OtherBetNum_Label
            = transform.Find("OtherBetNum/BetNumLabel").GetComponent<UILabel>();
        OtherBetNum_Obj.SetActive(false);

        mArraw = transform.Find("Arraw").gameObject;
        HideArraw();
    }
    void Update() { Show(); }
    #endregion

    private void Show()
    {
        // Returns quietly while the PushDots UI or its game object does not exist yet.
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null)
        {
            return;
        }

        if (vUI.PushDots == null)
        {
            return;
        }

        if (vUI.PushDots.Stage != Const_PushDots.Stage.BetTime)
        {
            HideArraw();
        }
        if (vUI.PushDots.Stage == Const_PushDots.Stage.BetTime)
        {
            // Runs on every frame of BetTime, so the chip stacks are set back to x 25 and -25, y 0
            // for the whole stage.
            InitChip();
        }
    }
    public void SetBetNum(int vMoney)
    {
        // Only a positive amount shows the badge; zero or a negative value hides it, but the label
        // text is still written, so 0 is stored while hidden. The activeSelf checks skip SetActive
        // when the state already matches.
        if( vMoney > 0 )
        {
            if( !BetNum_Obj.activeSelf )
            {
                SetActiveBetNum(true);
            }
        }
        else
        {
            if( BetNum_Obj.activeSelf )
            {
                SetActiveBetNum(false);
            }
        }

        BetNum_Label.text = vMoney.ToString();
    }
    public void SetActiveBetNum(bool vActive)
    {
        BetNum_Obj.SetActive(vActive);
    }
    public void SetOtherNum(int vMoney)
    {
        // Same rule as SetBetNum, applied to the other-players badge.
        if (vMoney > 0)
        {
            if (!OtherBetNum_Obj.activeSelf)
            {
                SetActiveOtherNum(true);
            }
        }
        else
        {
            if (OtherBetNum_Obj.activeSelf)
            {
                SetActiveOtherNum(false);
            }
        }

        OtherBetNum_Label.text = vMoney.ToString();
    }
    public void SetActiveOtherNum(bool vActive)
    {
        OtherBetNum_Obj.SetActive(vActive);
    }
    public void SetAllBetNum(int vOwnBet, int vOtherBet)
    {
        SetBetNum(vOwnBet);
        SetOtherNum(vOtherBet);
    }

    public void ShowArraw()
    {
        // The arrow shows 85 above the spot; hiding moves it to y 10000 instead of deactivating
        // it.
        mArraw.transform.localPosition = new Vector3(0f, 85f, 0f);
    }
    public void HideArraw()
    {
        mArraw.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void InitChip()
    {
        OwnChip_Obj.transform.localPosition = new Vector3(25f, 0f, 0f);
        OtherChip_Obj.transform.localPosition = new Vector3(-25f, 0f, 0f);
    }
    public void MoveChip()
    {
        // Both stacks tween 100 up over 0.2 seconds from wherever they are; while the stage is
        // BetTime, Show also sets their positions every frame.
        TweenPosition.Begin(OwnChip_Obj, 0.2f,
            new Vector3(25f, 100f, 0f));
        TweenPosition.Begin(OtherChip_Obj, 0.2f,
            new Vector3(-25f, 100f, 0f));
    }
    public void Free()
    {
        for (int i = 0; i < OwnChip_Sprite.Length; i ++)
        {
            OwnChip_Sprite[i] = null;
        }
        OwnChip_Obj = null;
        for (int i = 0; i < OtherChip_Sprite.Length; i++)
        {
            OtherChip_Sprite[i] = null;
        }
        OtherChip_Obj = null;
        BetNum_Label = null;
        BetNum_Obj = null;
        OtherBetNum_Label = null;
        OtherBetNum_Obj = null;
        mArraw = null;
    }

    public void DoChipUpdate()
    {
        // Both arrays are walked with the OtherChip length, so they must stay the same size (10
        // each from Awake); MarkAsChanged flags each NGUI sprite to be redrawn.
        for (int i = 0; i < OtherChip_Sprite.Length; i++)
        {
            OtherChip_Sprite[i].MarkAsChanged();
            OwnChip_Sprite[i].MarkAsChanged();
        }
    }
}
