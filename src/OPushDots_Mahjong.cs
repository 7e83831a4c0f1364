/*
 * Plays the tile-dealing and door-opening sequence of a PushDots round. A wall of twenty tiles
 * slides in, the unused tiles are removed, the last four are set out as doors, and the banker may
 * pick a door. The chosen door then lifts and three dice roll. Each step queues the next through a
 * single delayed-action slot ticked in Update, so the steps follow one another over time. Update
 * also hides everything outside the PushCards and OpenCard1 stages, and IsFinish turns true once
 * the dice have been shown.
 */
using System;
using LanmeLor.Memory;
using UnityEngine;

public class OPushDots_Mahjong : MonoBehaviour
{
    #region member
    protected TUI_Base mUI;

    /// <summary>
    /// -1 marks no pending step; any other value is the seconds left before mDelayAction runs.
    /// </summary>
    private float mDelayTime = -1f;

    private System.Action mDelayAction;
    Vector3 mGroup01_Pos = new Vector3(-190f, 34.5f, 0f);
    Vector3 mGroup02_Pos = new Vector3(275f, 36.5f, 0f);
    Vector3 mAssignEff_Pos = new Vector3(0f, 225f, 0f);
    Vector3 mOpenEff_Pos = new Vector3(0f, 165f, 0f);
    Vector3 mArror_Pos = new Vector3(0f, 35f, 0f);

    /// <summary>
    /// Wall end positions for start index 0 to 3, paired with mCardCenterPos, where the four doors
    /// settle; an index above 3 is out of range for both.
    /// </summary>
    Vector3[] mMahjonMovePos = new Vector3[]
    {
        new Vector3(0f, 144f, 0f),
        new Vector3(-80f, 144f, 0f),
        new Vector3(-150f, 144f, 0f),
        new Vector3(-225f, 144f, 0f)
    };
    Vector3[] mCardCenterPos = new Vector3[]
    {
        new Vector3(-32f, -57f, 0f),
        new Vector3(48f, -57f, 0f),
        new Vector3(118f, -57f, 0f),
        new Vector3(193f, -57f, 0f),
    };
    Vector3[] mCard_Pos;
    GameObject mMahjong;
    GameObject mGroup01;
    GameObject mGroup02;
    GameObject[] mCard;
    GameObject mSelect;

    GameObject mPanel_AssignEff;
    GameObject mPanel_OpenEff;
    GameObject[] mPanel_Arrow;
    GameObject mPanel_Dice;
    Animation mAnim_Dice;
    UISprite[] mSprite_Dice;
    /// <summary>
    /// Indexed by dice value: 1 to 6 pick the matching sprite, and index 0 repeats sb-1.
    /// </summary>
    string[] mDiceName = new string[]{"sb-1","sb-1", "sb-2", "sb-3",
    "sb-4", "sb-5", "sb-6"};

    int mStartIdx;
    public Boolean IsFinish;

    int[] mDiceNum;
    byte mOpenDoor;

    public TAudio mAud_OpenDoor;
    public TAudio mAud_Dice;

    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }

    #endregion

    #region MonoBehaviour
    void Awake()
    {
        IsFinish = false;
        mMahjong = transform.Find("A01").gameObject;
        mGroup01 = transform.Find("A01/B01").gameObject;
        mGroup02 = transform.Find("A01/B02").gameObject;
        mSelect = transform.Find("Select").gameObject;
        mCard = new GameObject[20];
        mCard_Pos = new Vector3[4];
        for (int i = 0; i < mCard.Length; i++)
        {
            string vTemp = "A01";
            // Tiles 0 to 15 live under B01 as 01 to 16, and tiles 16 to 19 under B02 as 17 to 20.
            // The B02 start positions are saved in mCard_Pos[0..3] so Play can undo a door's lift.
            if (i <= 15) vTemp = vTemp + "/B01/" + (i + 1).ToString("00");
            else vTemp = vTemp + "/B02/" + (i + 1).ToString("00");
            mCard[i] = transform.Find(vTemp).gameObject;

            if (i > 15)
            {
                mCard_Pos[i - 16]
                    = mCard[i].transform.localPosition;
            }
        }

        mPanel_AssignEff
            = transform.Find("02" + GameInfo.RoleMgr.LanguageString).gameObject;
        mPanel_OpenEff
            = transform.Find("03" + GameInfo.RoleMgr.LanguageString).gameObject;
        // Door arrows sit on tiles 17, 19 and 20, the doors picked by buttons 1, 3 and 4.
        mPanel_Arrow = new GameObject[3];
        mPanel_Arrow[0]
            = transform.Find("A01/B02/17/Arraw").gameObject;
        mPanel_Arrow[1]
            = transform.Find("A01/B02/19/Arraw").gameObject;
        mPanel_Arrow[2]
            = transform.Find("A01/B02/20/Arraw").gameObject;

        mPanel_Dice = transform.Find("dice").gameObject;
        mAnim_Dice = transform.Find("dice").GetComponent<Animation>();
        // Dice start at 1 so PlayDice has valid sprite indexes before ShowOpenEff supplies real
        // values.
        mDiceNum = new Int32[] { 1, 1, 1 };
        mSprite_Dice = new UISprite[3];
        mSprite_Dice[0] = transform.Find("dice/S01/SB/Sprite")
            .GetComponent<UISprite>();
        mSprite_Dice[1] = transform.Find("dice/S02/SB2/Sprite")
            .GetComponent<UISprite>();
        mSprite_Dice[2] = transform.Find("dice/S03/SB3/Sprite")
            .GetComponent<UISprite>();

        DisAppear();
    }
    void Update()
    {
        HandleDelayByTime();
        Show();
    }
    #endregion

    private void Show()
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null)
        {
            return;
        }

        if (vUI.PushDots == null)
        {
            return;
        }

        // Outside PushCards and OpenCard1, the whole board is hidden again on every frame.
        if (vUI.PushDots.Stage != Const_PushDots.Stage.PushCards &&
            vUI.PushDots.Stage != Const_PushDots.Stage.OpenCard1)
        {
            DisAppear();
        }

        if (vUI.PushDots.Stage != Const_PushDots.Stage.PushCards)
        {
            HideSelect();
        }
    }

    public void Free()
    {
        mGroup01 = null;
        mGroup02 = null;
        for (int i = 0; i < mCard.Length; i ++)
        {
            mCard[i] = null;
        }
        mPanel_AssignEff = null;
        mPanel_OpenEff = null;
        for (int i = 0; i < mPanel_Arrow.Length; i ++ )
        {
            mPanel_Arrow[i] = null;
        }
        for (int i = 0; i < mSprite_Dice.Length; i ++)
        {
            mSprite_Dice[i] = null;
        }
        mAnim_Dice = null;
        mPanel_Dice = null;
        mSelect = null;
    }

    /// <summary> 消失 </summary>
    public void DisAppear()
    {
        mMahjong.transform.localPosition = new Vector3(0f, 10000f, 0f);
        mPanel_OpenEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
        for (int i = 0; i < mPanel_Arrow.Length; i ++ )
        {
            mPanel_Arrow[i].transform.localPosition = new Vector3(0f, 10000f, 0f);
        }
        HideDice();
        HideSelect();
    }

    /// <summary> 開始播放 </summary>
    public void Play(int vStartIdx)
    {
        IsFinish = false;
        DisAppear();
        // vStartIdx counts from 1 and is clamped below at 0. For example, 3 gives mStartIdx 2,
        // hides the first 8 tiles, slides the wall to x -150 and later settles the doors at x 118.
        mStartIdx = vStartIdx - 1;
        if (mStartIdx < 0)
        {
            mStartIdx = 0;
        }
        // Every tile is re-enabled and the four doors are put back first, so a replay starts from
        // a full wall.
        for (int i = 0; i < mCard.Length; i ++)
        {
            mCard[i].SetActive(true);

            if( i > 15 )
            {
                mCard[i].transform.localPosition = mCard_Pos[i - 16];
            }
        }
        // The wall starts far to the left and tweens in over 0.35 s, and the next step waits 0.5
        // s.
        mMahjong.transform.localPosition = new Vector3(-929, 144, 0f);
        mGroup01.transform.localPosition = mGroup01_Pos;
        mGroup02.transform.localPosition = mGroup02_Pos;

        int vHide = mStartIdx * 4;
        for (int i = 0; i < vHide; i ++)
        {
            mCard[i].SetActive(false);
        }
        TweenPosition.Begin(mMahjong, 0.35f, mMahjonMovePos[mStartIdx]);
        SetDelayByTime(0.5f, MoveGroup2);
    }
    private void MoveGroup2()
    {
        TweenPosition.Begin(mGroup02, 0.1f, 
            new Vector3(275f, -57f, 0f));
        SetDelayByTime(0.15f, MoveGroup2ToCenter);
    }
    private void MoveGroup2ToCenter()
    {
        TweenPosition.Begin(mGroup02, 0.1f, 
            mCardCenterPos[mStartIdx]);
        SetDelayByTime(0.15f, MoveGroup1);
    }
    private void MoveGroup1()
    {
        // Slides the remaining wall out to x -1000 at its current height. HideGroup1 is queued
        // first, and the door buttons appear only when the local player is the banker.
        TweenPosition.Begin(mGroup01, 0.35f, 
            new Vector3(-1000f, mGroup01.transform.localPosition.y, 0f));
        SetDelayByTime(0.4f, HideGroup1);
        TUI_PushDots vUI = (TUI_PushDots)mUI;
        if (vUI == null)
        {
            return;
        }

        if (vUI.PushDots.mBankerID == GameInfo.RoleMgr.PlayerID)
        {
            ShowSelect();
        }
    }
    private void HideGroup1()
    {
        mGroup01.transform.localPosition = new Vector3(0f, 10000f, 0f);
        
        // Needs UI set to a TUI_PushDots by this point; only the banker gets the arrows over all
        // three doors.
        if (((TUI_PushDots)mUI).PushDots.mBankerID 
            == GameInfo.RoleMgr.PlayerID)
        {
            ShowAssignEff();
        }
    }
    private void ShowAssignEff()
    {
        for (int i = 0; i < mPanel_Arrow.Length; i ++ )
        {
            mPanel_Arrow[i].transform.localPosition = mArror_Pos;
        }
    }
    public void ShowOpenEff(byte vOpenDoor, int vDice1, int vDice2, int vDice3)
    {
        HideSelect();
        mOpenDoor = vOpenDoor;
        mDiceNum[0] = vDice1;
        mDiceNum[1] = vDice2;
        mDiceNum[2] = vDice3;

        // Clears the banker's door-picking state before the reveal; the door opens 1 s later.
        mPanel_AssignEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
        for (int i = 0; i < mPanel_Arrow.Length; i ++ )
        {
            mPanel_Arrow[i].transform.localPosition = 
                new Vector3(0f, 10000f, 0f);
        }
        mPanel_OpenEff.transform.localPosition = mOpenEff_Pos;
        SetDelayByTime(1.0f, OpenDoor);
    }
    public void ShowAssignArrow(int vIndex)
    {
        HideSelect();
        int vDoorIdx = 0;
        // Maps doors 1, 3 and 4 to arrows 0, 1 and 2; any other value keeps vDoorIdx at 0 and
        // shows the first arrow.
        switch( vIndex )
        {
            case 1: vDoorIdx = 0; break;
            case 3: vDoorIdx = 1; break;
            case 4: vDoorIdx = 2; break; 
        }
        for (int i = 0; i < mPanel_Arrow.Length; i++)
        {
            if (vDoorIdx != i)
            {
                mPanel_Arrow[i].transform.localPosition 
                    = new Vector3(0f, 10000f, 0f);
            }
            else
            {
                mPanel_Arrow[i].transform.localPosition 
                    = mArror_Pos;
            }
        }
    }
    private void OpenDoor()
    {
        if (mAud_OpenDoor != null) { mAud_OpenDoor.Play(); }
        // The door number is offset into the B02 tiles: door 1 is tile 16 (child 17) and door 4 is
        // tile 19, so only 1 to 4 stay inside the array. The tile lifts 25 over 0.2 s.
        int vCardIdx = 15 + mOpenDoor;
        float x = mCard[vCardIdx].transform.localPosition.x;
        float y = mCard[vCardIdx].transform.localPosition.y;
        float z = mCard[vCardIdx].transform.localPosition.z;
        TweenPosition.Begin(mCard[vCardIdx], 0.2f,
            new Vector3(x, y + 25f, z));
        SetDelayByTime(0.5f, PlayDice);
    }
    private void PlayDice()
    {
        mPanel_OpenEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
        HideDice();
        // Stopping first makes Play restart the dice animation from its beginning, and the sprites
        // are set while the dice panel is still hidden.
        mAnim_Dice.Stop();

        for (int i = 0; i < mSprite_Dice.Length; i ++)
        {
            mSprite_Dice[i].spriteName = mDiceName[mDiceNum[i]];
        }

        mPanel_Dice.transform.localPosition = Vector3.zero;
        mAnim_Dice.Play();
        if (mAud_Dice != null) { mAud_Dice.Play(); }
        SetDelayByTime(2f, Finish);
    }
    private void Finish()
    {
        HideDice();
        // Set 2 s after the dice start; only Play and Awake set it back to false.
        IsFinish = true;
    }
    private void HideDice()
    {
        mPanel_Dice.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void MoveCard(int vIndex, Vector3 vPosition, float vSec)
    {
        // Only the upper bound is checked, so a negative index throws.
        if (vIndex >= mCard.Length)
        {
            return;
        }
        TweenPosition.Begin(mCard[vIndex], vSec, vPosition);
    }

    private void SetDelayByTime(float vDelayTime, System.Action vFunc)
    {
        // Single slot: a new call replaces any step still waiting, so calling ShowOpenEff during
        // Play's chain drops the rest of that chain.
        mDelayTime = vDelayTime;
        mDelayAction = vFunc;
    }
    private void HandleDelayByTime()
    {
        if (mDelayTime == -1f)
        {
            return;
        }

        // Counts down by frame time, and the action fires on the first frame the value is 0 or
        // less. The slot is reset before the call so the action can queue the next step.
        if (mDelayTime > 0f)
        {
            mDelayTime -= Time.deltaTime;
            return;
        }

        mDelayTime = -1f;
        if (mDelayAction != null)
        {
            mDelayAction();
        }
    }

    /// <summary>   
    /// 設定介面
    /// </summary>
    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
        // Each button passes its door number boxed as a byte, which Send_OpenDoor unboxes.
        mUI.OnUIClick("Panel_PushDots/Mahjong/Select/01", Send_OpenDoor, (byte)1);
        mUI.OnUIClick("Panel_PushDots/Mahjong/Select/03", Send_OpenDoor, (byte)3);
        mUI.OnUIClick("Panel_PushDots/Mahjong/Select/04", Send_OpenDoor, (byte)4);
    }
    /// <summary> 送出選門請求 </summary>
    private void Send_OpenDoor(System.Object vObject)
    {
        // Unboxing needs exactly a byte; the one-byte door number is passed to NetMgr.SendMessage
        // with 33 and 5.
        byte vSelectDoor = (byte)vObject;
        ByteArrayBuffer vBuf = new ByteArrayBuffer();
        vBuf.WriteByte(vSelectDoor);
        GameInfo.NetMgr.SendMessage(33, 5, vBuf);
    }
    public void HideSelect()
    {
        // The assign effect panel is hidden and shown together with the buttons.
        mSelect.transform.localPosition = new Vector3(0f, 10000f, 0f);
        mPanel_AssignEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }
    public void ShowSelect()
    {
        mSelect.transform.localPosition = Vector3.zero;
        mPanel_AssignEff.transform.localPosition = mAssignEff_Pos;
    }
}
