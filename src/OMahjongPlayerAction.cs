/*
 * Drives one mahjong seat's table display in a Unity UI: the hand tiles, discards, flowers, melds
 * (pair groups), emote faces, table marker and the score-change digits. Init binds every sprite by
 * child path and must run after Awake has fetched the mahjong UI, and SetMahjongAction must follow
 * Init before masking or own-hand throws are used. Each tile slot keeps a type code next to its
 * sprite, with Const_Mahjong.NoneNumber marking an empty slot. Several methods rely on that code
 * staying in step with the sprite's enabled state. Game events from the shared UI controller
 * (mUI.MahJong) call in to show draws, throws, melds and reveals. Own-seat calls rearrange real
 * tile types, while other seats only hide face-down slots. Slot 16 holds a freshly drawn tile
 * until MoveLastCard folds it into the hand.
 */
using UnityEngine;
using System;
using System.Collections;
using LanmeLor.Memory;

public class OMahjongPlayerAction : MonoBehaviour {

    /// <summary>
    /// Index into Const_Mahjong.ThrowCenterPos for the discard start position; the value 1 also
    /// selects a different concealed-bar back sprite in DoBar.
    /// </summary>
    private byte mID = 3;

    public byte ID
    {
        get { return mID; }
        set { mID = value; }
    }
    private TUI_Mahjong mUI;
    private byte mSeat;

    private bool mListen;
    private bool mSortCard;
    /// <summary>
    /// Hand slot of the tile chosen for discard; 16 is the resting value that DoThrowCard restores
    /// after every throw.
    /// </summary>
    private byte mThrowIndex = 16;
    /// <summary>
    /// -1 means no hand tile was clicked; DoThrowCard only trusts mThrowIndex when this differs
    /// from -1.
    /// </summary>
    private int mClickIndex = -1;
    /// <summary>
    /// Per-slot overlay objects, found through the UI root under Player0 rather than under this
    /// transform, toggled by SetHandCardMask and cleared by ResetMask.
    /// </summary>
    private GameObject[] mMask;

    private rMahjongHandCard mHandCardData;
    private rMahjongFlowerCard mFlowerCardData;
    private rMahjongThrowCard mThrowCardData;
    private rMahjongPair[] mPair;
    private rMahjongFaceIcon mFaceIcon;
    private rMahjongAudioData mAudioData;
    private OUIMahjongAction[] mMahjongAct;
    private rMahjongTableMark mTableMark;
    private UISprite[] mSubNumber;
    private GameObject mGetCard;
    private GameObject mFinger;
    public rMahjongMaskDebugData mDebugData;

    public byte SeatID
    {
        get { return mSeat; }
        set { mSeat = value; }
    }

    public rMahjongHandCard HandCardData
    {
        get { return mHandCardData; }
    }
    public rMahjongFlowerCard FlowerCardData
    {
        get { return mFlowerCardData; }
    }
    public rMahjongThrowCard ThrowCardData
    {
        get { return mThrowCardData; }
    }
    public rMahjongAudioData AudioData
    {
        get { return mAudioData; }
        set { mAudioData = value; }
    }
    public OUIMahjongAction[] MahjongAct
    {
        get { return mMahjongAct; }
    }
    public rMahjongTableMark TableMark
    {
        get { return mTableMark; }
    }
    public bool Listen
    {
        get { return mListen; }
        set { mListen = value; }
    }
    public bool SortCard
    {
        get { return mSortCard; }
    }
    public Int32 ClickIndex
    {
        get { return mClickIndex; }
        set { mClickIndex = value; }
    }
    public Byte ThrowIndex
    {
        get { return mThrowIndex; }
        set { mThrowIndex = value; }
    }
    /// <summary>
    /// Write-only; assigning renders the signed amount into the seven SubMoney digit sprites via
    /// SetSubMoney.
    /// </summary>
    public Int32 SubMoney
    {
        set { SetSubMoney(value); }
    }
    void Awake()
    {
        // Cached here because Init and most handlers dereference mUI, so Init must not run before
        // Awake.
        mUI = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
    }
    public void Init()
    {
        // Every hand slot is bound, hidden and marked empty, so later code can treat NoneNumber as
        // "no tile" without checking sprites.
        mHandCardData = new rMahjongHandCard(1);
        for (int j = 0; j < Const_Mahjong.MaxCard; j++) {
            mHandCardData.HandCard[j] = transform.Find("HandCard/Hand" + j.ToString()).GetComponent<UISprite>();
            mHandCardData.HandCard[j].enabled = false;
            mHandCardData.CardType[j] = Const_Mahjong.NoneNumber;
        }
        mThrowCardData = new rMahjongThrowCard(1);
        for (int j = 0; j < Const_Mahjong.MaxThrowCard; j++) {
            mThrowCardData.ThrowCard[j] = transform.Find("ThrowCard/Throw" + j.ToString()).GetComponent<UISprite>();
            mThrowCardData.ThrowCard[j].enabled = false;
            mThrowCardData.ThrowType[j] = Const_Mahjong.NoneNumber;
        }
        mFlowerCardData = new rMahjongFlowerCard(1);
        for (int j = 0; j < Const_Mahjong.MaxFlower; j++) {
            mFlowerCardData.FlowerCard[j] = transform.Find("FlowerCard/Flower" + j.ToString()).GetComponent<UISprite>();
            mFlowerCardData.FlowerCard[j].enabled = false;
            mFlowerCardData.FlowerType[j] = Const_Mahjong.NoneNumber;
        }
        mMask = new GameObject[Const_Mahjong.MaxCard];
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            mMask[i] = mUI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/HandMark/Mark" + i.ToString()).gameObject;
            mMask[i].SetActive(false);
        }
        mDebugData = new rMahjongMaskDebugData();

        // Five meld groups of four cards each; card 3 is only used when a group becomes a bar.
        mPair = new rMahjongPair[5];
        for (int i = 0; i < mPair.Length; i++) {
            mPair[i] = new rMahjongPair(1);
            mPair[i].PairKind = eMahjongPairKind.None;
            for (int j = 0; j < 4; j++) {
                mPair[i].PairCard[j] = transform.Find("PairCard/Pair" + i + "/Card" + j).GetComponent<UISprite>();
                mPair[i].PairCard[j].enabled = false;
                mPair[i].PairType[j] = Const_Mahjong.NoneNumber;
            }
        }

        mFaceIcon = new rMahjongFaceIcon(Const_Mahjong.FaceIconCount);
        for (int i = 0; i < Const_Mahjong.FaceIconCount; i++) {
            mFaceIcon.FaceIcon[i] = transform.Find("Face/Face" + i).gameObject;
            mFaceIcon.FaceIcon[i].SetActive(false);
        }

        mTableMark = new rMahjongTableMark();
        mTableMark.EastMark = transform.Find("TableMark/EastMark").GetComponent<UISprite>();
        mTableMark.Mark = transform.Find("TableMark/Mark").GetComponent<UISprite>();
        mTableMark.MarkCount = transform.Find("TableMark/MarkCount").GetComponent<UISprite>();
        // Marker sprites are reset here; SetMarkCount later shows the count sprite.
        mTableMark.ResetItem();

        // The draw animation object is looked up from the UI root, not from this seat's transform,
        // and starts hidden.
        mGetCard = mUI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/HandCard/GetCard");
        mGetCard.SetActive(false);
        mFinger = mGetCard.transform.Find("FingerBase").gameObject;

        // Seven digit slots: ShowSubMoney fills them from index 6 downward and puts the sign
        // sprite just left of the digits.
        mSubNumber = new UISprite[7];
        for (int i = 0; i < mSubNumber.Length; i++)
        {
            mSubNumber[i] = transform.Find("SubMoney/Number" + i).GetComponent<UISprite>();
            mSubNumber[i].enabled = false;
        }
        
    }
    void Update()
    {
        // Polled every frame so the emote face hides itself once its timer runs out.
        CheckFaceIcon();        
    }
    public void SetMahjongAction()
    {
        // Attaches a click handler to each hand sprite, giving it its slot index and a back
        // reference; SetHandCardMask and ResetPosMahjong index this array, so this must run first.
        mMahjongAct = new OUIMahjongAction[Const_Mahjong.MaxCard];
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            mMahjongAct[i] = mHandCardData.HandCard[i].gameObject.AddComponent<OUIMahjongAction>();
            mMahjongAct[i].ID = (Byte)i;
            mMahjongAct[i].PlayerAction = this;
        }
    }
    /// <summary>
    /// Exchange-sorts the hand types in ascending order, then refreshes every slot's sprite name
    /// from its type. With vShowAll false the last slot is left out of the sort, so a drawn tile
    /// there keeps its place.
    /// </summary>
    private void SortCardData(Boolean vShowAll = true)
    {
        Byte tmpType = 0;

        Byte ShowDataCard = 0;
        if (!vShowAll)
        {
            ShowDataCard = 1;
        }
        for (int i = 0; i < Const_Mahjong.MaxCard - ShowDataCard; i++) {
            for (int j = i; j < Const_Mahjong.MaxCard - ShowDataCard; j++) {
                // A slot holding NoneNumber is never swapped out as the larger element. That makes
                // the sort depend on where SortNoneData left the empty slots.
                if (mHandCardData.CardType[i] > mHandCardData.CardType[j] && mHandCardData.CardType[i] != Const_Mahjong.NoneNumber) {
                    tmpType = mHandCardData.CardType[i];
                    mHandCardData.CardType[i] = mHandCardData.CardType[j];
                    mHandCardData.CardType[j] = tmpType;
                }
            }
        }
        // Sprite names are refreshed for all slots, including the one excluded from sorting and
        // the empty ones, which get the NoneNumber entry of the name list.
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            mHandCardData.HandCard[i].spriteName = Const_Mahjong.MahJongNameList[mHandCardData.CardType[i]];
        }

        mSortCard = false;
    }
    /// <summary>
    /// Swaps every empty slot with the first occupied slot in range and enables sprites by
    /// occupancy, then sorts. vMoveRight true includes the last slot; false leaves slot MaxCard-1
    /// untouched, e.g. a drawn tile waiting in slot 16.
    /// </summary>
    public void SortNoneData(Boolean vMoveRight, Boolean vShowAll = true)
    {
        // Set before sorting and cleared again at the end of SortCardData, so SortCard reads true
        // only while this pass runs.
        mSortCard = true;

        Byte tmpType = 0;
        Int32 tmpRight = 1;
        if (vMoveRight)
        {
            tmpRight = 0;
        }
        // Example with [A, None, B]: at i=1 the first occupied slot found from 0 is A, so the
        // result is [None, A, B].
        for (int i = 0; i < Const_Mahjong.MaxCard - tmpRight; i++) {
            if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber) {
                for (int j = 0; j < Const_Mahjong.MaxCard - tmpRight; j++) {
                    if (mHandCardData.CardType[j] != Const_Mahjong.NoneNumber) {
                        tmpType = mHandCardData.CardType[i];
                        mHandCardData.CardType[i] = mHandCardData.CardType[j];
                        mHandCardData.CardType[j] = tmpType;
                        break;
                    }
                }
            }
        }
        // Sprite visibility is derived from the type codes here, which lets callers such as
        // DoHidePair clear a type without touching the sprite.
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber) {
                mHandCardData.HandCard[i].enabled = false;
            }
            else {
                mHandCardData.HandCard[i].enabled = true;
            }
        }
        SortCardData(vShowAll);
    }
    /// <summary>
    /// Shows a face-down tile in a slot without changing its type code; ShowAllCard later finds
    /// such slots by this back sprite name.
    /// </summary>
    public void ShowHandBackCard(Byte vIndex)
    {
        mHandCardData.HandCard[vIndex].spriteName = Const_Mahjong.PlayerMahjongBack;
        mHandCardData.HandCard[vIndex].enabled = true;
    }
    /// <summary>
    /// Puts the flower into the first hidden flower slot; if all MaxFlower slots are visible the
    /// card is not shown.
    /// </summary>
    public void SetFlowerCard(Byte vCard)
    {
        for (int i = 0; i < Const_Mahjong.MaxFlower; i++) {
            if (mFlowerCardData.FlowerCard[i].enabled == false) {
                mFlowerCardData.FlowerCard[i].spriteName = Const_Mahjong.MahJongNameList[vCard];
                mFlowerCardData.FlowerCard[i].enabled = true;
                mFlowerCardData.FlowerType[i] = vCard;
                return;
            }
        }
    }
    public void HideFlowerCard(Byte vIndex)
    {
        mFlowerCardData.FlowerType[vIndex] = Const_Mahjong.NoneNumber;
        mFlowerCardData.FlowerCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[Const_Mahjong.NoneNumber];
        mFlowerCardData.FlowerCard[vIndex].enabled = false;
    }
    /// <summary>
    /// Depth 2 matches the reset done in SetHandCardMask, so a set tile draws at the normal hand
    /// layer.
    /// </summary>
    public void SetHandCard(Byte vIndex, Byte vCard)
    {
        mHandCardData.CardType[vIndex] = vCard;
        mHandCardData.HandCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[vCard];
        mHandCardData.HandCard[vIndex].depth = 2;
        mHandCardData.HandCard[vIndex].enabled = true;
    }
    /// <summary>
    /// The type is cleared before the sprite name is read from it, so the slot gets the NoneNumber
    /// entry of the name list.
    /// </summary>
    public void HideHandCard(Byte vIndex)
    {
        mHandCardData.CardType[vIndex] = Const_Mahjong.NoneNumber;
        mHandCardData.HandCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[mHandCardData.CardType[vIndex]];
        mHandCardData.HandCard[vIndex].enabled = false;
    }
    public void SetThrowCard(Byte vIndex, Byte vCard)
    {
        mThrowCardData.ThrowCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[vCard];
        mThrowCardData.ThrowType[vIndex] = vCard;
        mThrowCardData.ThrowCard[vIndex].enabled = true;
    }
    public void HideThrowCard(Byte vIndex)
    {

        mThrowCardData.ThrowType[vIndex] = Const_Mahjong.NoneNumber;
        mThrowCardData.ThrowCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[mThrowCardData.ThrowType[vIndex]];
        mThrowCardData.ThrowCard[vIndex].enabled = false;
    }
    /// <summary>
    /// Slot 16 is the drawn-tile slot used by ShowGetTile, MoveLastCard and FindSameCard.
    /// </summary>
    public UISprite GetLastCard()
    {
        return mHandCardData.HandCard[16];
    }
    /// <summary>
    /// Fills the first group whose first type is empty with all given tiles, then removes one
    /// matching hand tile per value and compacts the hand. vCard may hold up to four tiles, the
    /// size of a group.
    /// </summary>
    public void SetPairCard(Byte[] vCard)
    {
        for (int i = 0; i < mPair.Length; i++) {
            if (mPair[i].PairType[0] == Const_Mahjong.NoneNumber) {
                for (int j = 0; j < vCard.Length; j++) {
                    mPair[i].PairCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard[j]];
                    mPair[i].PairCard[j].enabled = true;
                    mPair[i].PairType[j] = vCard[j];
                }
                break;
            }
        }
        HidePairHandData(vCard);
    }
    /// <summary>
    /// For each value, only the first matching slot is hidden, so [5,5,5] removes three separate
    /// copies.
    /// </summary>
    private void HidePairHandData(Byte[] vCard)
    {
        for (int i = 0; i < vCard.Length; i++) {
            for (int j = 0; j < Const_Mahjong.MaxCard; j++) {
                if (mHandCardData.CardType[j] == vCard[i]) {
                    HideHandCard((Byte)j);
                    break;
                }
            }
        }
        SortNoneData(true, true);
    }
    /// <summary>
    /// Hides the first vCount visible slots regardless of type; used for other seats, whose hands
    /// are face-down sprites only.
    /// </summary>
    public void DoHideHandCard(Int32 vCount)
    {
        for (int i = 0; i < vCount; i++) {
            for (int j = 0; j < Const_Mahjong.MaxCard; j++) {
                if (mHandCardData.HandCard[j].enabled) {
                    HideHandCard((Byte)j);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Coroutine that plays a discard for this seat. It removes the tile from the hand and places
    /// it enlarged at the seat's throw center. For the own seat it also tidies the hand. It then
    /// waits until the shared controller reports a follow-up action or no tiles left, and finally
    /// tweens the tile to its discard slot.
    /// </summary>
    public IEnumerator DoThrowCard(Byte vActSeat, Byte vThrowCard)
    {
        // The clicked slot is only used when it still holds the thrown tile; otherwise that slot
        // is re-enabled and the last copy of the tile, searched from slot 16 down, is hidden
        // instead.
        if (mHandCardData.CardType[mThrowIndex] == vThrowCard && mClickIndex != -1)
        {
            HideHandCard(mThrowIndex);            
        }
        else
        {
            mHandCardData.HandCard[mThrowIndex].enabled = true;
            FindSameCard(vThrowCard);
        }
        
        // Selection state is reset so a later throw cannot reuse this click.
        mThrowIndex = 16;
        mClickIndex = -1;

        mUI.MahJong.CanThrowCard = false;
        mUI.MahJong.ReciprocalTimer.SetActive(false);

        Int32 zIndex = 0;
        Int32 vDepth = 0;
        Vector3 vTmpPos = Vector3.zero;
        // Takes the first slot that is hidden or empty. Its laid-out position is saved in vTmpPos
        // before the sprite is moved to the center, because the tween at the end returns it there.
        for (int i = 0; i < Const_Mahjong.MaxThrowCard; i++) {
            if (!mThrowCardData.ThrowCard[i].enabled || mThrowCardData.ThrowType[i] == Const_Mahjong.NoneNumber) {
                vTmpPos = mThrowCardData.ThrowCard[i].transform.localPosition;
                mThrowCardData.ThrowCard[i].transform.localPosition = Const_Mahjong.ThrowCenterPos[mID];
                mThrowCardData.ThrowCard[i].spriteName = Const_Mahjong.MahJongNameList[vThrowCard];
                mThrowCardData.ThrowCard[i].transform.localScale = Const_Mahjong.MahjongScaleSize;
                mThrowCardData.ThrowCard[i].enabled = true;
                mThrowCardData.ThrowType[i] = vThrowCard;
                vDepth = mThrowCardData.ThrowCard[i].depth;
                // Depth 40 keeps the enlarged tile above the table while it waits; the original
                // depth is restored after the tween.
                mThrowCardData.ThrowCard[i].depth = 40;
                zIndex = i;
                break;
            }
        }
        PlayAudio(vThrowCard);
        if (vActSeat == mUI.MahJong.MineSeat)
        {
            // The drawn tile is folded into the gap the throw left, then the hand is compacted and
            // sorted with slot 16 kept out of the sort.
            MoveLastCard();
            SortNoneData(false, true);

            mUI.MahJong.Rcv_Drop = false;
            ResetPosMahjong();
        }
        while (true)
        {
            // Polls once per frame; the enlarged tile stays at the center until ActKind becomes
            // one of the kinds in CheckCanOutLetCard or LastCard reaches 0.
            if (CheckCanOutLetCard(mUI.MahJong.ActKind) || mUI.MahJong.LastCard == 0) {
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        TweenPosition.Begin(mThrowCardData.ThrowCard[zIndex].gameObject, 0.2f, vTmpPos);
        TweenScale.Begin(mThrowCardData.ThrowCard[zIndex].gameObject, 0.2f, Vector3.one);
        if (!mUI.MahJong.OtherPlayerAction)
        {
            mUI.MahJong.Aud_DropCard.Play();
        }
        
        mThrowCardData.ThrowCard[zIndex].depth = vDepth;
    }
    private void ResetPosMahjong()
    {
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            mMahjongAct[i].ResetPos();
        }
    }
    /// <summary>
    /// Moves the tile in slot 16 into the first empty slot and clears slot 16; does nothing when
    /// slot 16 is empty. If no slot is empty, vTmpI stays 0.
    /// </summary>
    private void MoveLastCard()
    {

        if (mHandCardData.CardType[16] == Const_Mahjong.NoneNumber) {
            return;
        }

        Int32 vTmpI = 0;

        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber) {
                vTmpI = i;
                break;
            }
        }

        SetHandCard((Byte)vTmpI, mHandCardData.CardType[16]);
        HideHandCard(16);
    }
    /// <summary>
    /// Remembers the slot so DoThrowCard can match it when the throw is echoed back. The payload is
    /// the byte 6 followed by the tile type, sent with message codes 34 and 3.
    /// </summary>
    public void SendThrowCard(Byte vIndex)
    {
        ResetMask();
        ByteArrayBuffer data;
        data = new ByteArrayBuffer();
        data.WriteByte(6);
        data.WriteByte(mHandCardData.CardType[vIndex]);

        mThrowIndex = vIndex;
        GameInfo.NetMgr.SendMessage((Byte)34, (Byte)3, data);
    }
    /// <summary>
    /// Also stores the slot as the throw index, since the listen request passes through the shared
    /// UI controller.
    /// </summary>
    public void SendListen(Byte vIndex)
    {
        mThrowIndex = vIndex;
        mUI.MahJong.SendListen(mHandCardData.CardType[vIndex]);
    }
    public void ResetMask()
    {
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            mMask[i].SetActive(false);
            mMask[i].GetComponent<UISprite>().depth = 10;
        }
    }
    /// <summary>
    /// Counts occurrences over all slots including slot 16, e.g. 0 to 4 for an ordinary tile.
    /// </summary>
    public Int32 CheckSameCount(Byte vCard)
    {
        Int32 tmpSameCount = 0;
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            if (mHandCardData.CardType[i] == vCard) {
                tmpSameCount += 1;
            }
        }
        return tmpSameCount;
    }
    /// <summary>
    /// Type 0 masks every slot holding a tile from BanDropCard, reading that list only up to its
    /// first NoneNumber entry. Type 1 masks every occupied slot except those whose tile is in
    /// NeedDropCard. Other types only reset the hand depths.
    /// </summary>
    public void SetHandCardMask(Byte vType)
    {
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            mHandCardData.HandCard[i].depth = 2;
        }

        if (vType == 0) {
            for (int i = 0; i < mUI.MahJong.BanDropCard.Count; i++) {
                if (mUI.MahJong.BanDropCard[i] == Const_Mahjong.NoneNumber) {
                    break;
                }
                for (int j = 0; j < Const_Mahjong.MaxCard; j++) {
                    if (mHandCardData.CardType[j] == mUI.MahJong.BanDropCard[i]) {
                        mMask[j].SetActive(true);
                    }
                }
            }
        }
        if (vType == 1) {
            mDebugData.Reset();
            // Iterates mMahjongAct.Length, so SetMahjongAction must have run; mDebugData is
            // cleared first.
            for (int i = 0; i < mMahjongAct.Length; i++) {
                if (mHandCardData.CardType[i] != Const_Mahjong.NoneNumber) {
                    mMask[i].SetActive(true);
                    for (int j = 0; j < mUI.MahJong.NeedDropCard.Count; j++) {
                        if (mHandCardData.CardType[i] == mUI.MahJong.NeedDropCard[j]) {
                            mMask[i].SetActive(false);
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Shows a bar (four of a kind). If a bump group of the same tile exists it gains its fourth
    /// card and the own seat loses one hand tile. Otherwise the first empty group gets four cards.
    /// vKind 2 shows backs, except that the own seat's fourth card shows its face. Then three hand
    /// tiles are removed, or four for an own-seat vKind 2 bar.
    /// </summary>
    public void DoBar(Byte vCard, Byte vSeat, Byte vKind)
    {
        for (int i = 0; i < mPair.Length; i++) {
            if (mPair[i].PairKind == eMahjongPairKind.Bump && mPair[i].PairType[0] == vCard) {
                mPair[i].PairCard[3].spriteName = Const_Mahjong.MahJongNameList[vCard];
                mPair[i].PairCard[3].enabled = true;
                mPair[i].PairType[3] = vCard;
                mPair[i].PairKind = eMahjongPairKind.Bar;
                if (vSeat == mUI.MahJong.MineSeat) {
                    DoHideBarCard(vCard, vSeat, 1);
                }
                return;
            }
        }

        for (int i = 0; i < mPair.Length; i++) {
            if (!mPair[i].PairCard[0].enabled) {
                for (int j = 0; j < 4; j++) {
                    if (vKind == 2) {
                        // The own seat and the seat with mID 1 use PlayerMahjongBack, the rest
                        // BarMahjongBack; ShowAllCard checks for either name to find concealed
                        // bars.
                        if (vSeat == mUI.MahJong.MineSeat || mID == 1) {
                            mPair[i].PairCard[j].spriteName = Const_Mahjong.PlayerMahjongBack;
                        }
                        else {
                            mPair[i].PairCard[j].spriteName = Const_Mahjong.BarMahjongBack;
                        }
                    }
                    else {
                        mPair[i].PairCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard];
                    }

                    mPair[i].PairCard[j].enabled = true;
                    mPair[i].PairType[j] = vCard;

                    if (vSeat == mUI.MahJong.MineSeat) {
                        if (j == 3) {
                            mPair[i].PairCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard];
                        }
                    }
                }
                mPair[i].PairKind = eMahjongPairKind.Bar;
                if (vKind == 2 && vSeat == mUI.MahJong.MineSeat) {
                    DoHideBarCard(vCard, vSeat, 4);
                }
                else {
                    DoHideBarCard(vCard, vSeat, 3);
                }
                
                return;
            }
        }
    }
    /// <summary>
    /// For the own seat, clears one type per given value in slots below MaxCard-1 and lets
    /// SortNoneData hide the sprites. For other seats it disables vCard.Length + 1 visible slots
    /// among the first 16, e.g. three for a two-value array.
    /// </summary>
    public void DoHidePair(Byte[] vCard, Byte vPlayerSeat)
    {
        if (vPlayerSeat == mUI.MahJong.MineSeat) {
            for (int i = 0; i < vCard.Length; i++) {
                for (int j = 0; j < Const_Mahjong.MaxCard - 1; j++) {
                    if (mHandCardData.CardType[j] == vCard[i]) {
                        mHandCardData.CardType[j] = Const_Mahjong.NoneNumber;
                        break;
                    }
                }
            }
            SortNoneData(true, true);
        }
        else {
            for (int i = 0; i < vCard.Length + 1; i++) {
                for (int j = 0; j < 16; j++) {
                    if (mHandCardData.HandCard[j].enabled) {
                        mHandCardData.HandCard[j].enabled = false;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Places three tiles in the first free group, as Bump when all three are equal and as Eat
    /// otherwise. Only vCard[0] and vCard[2] are passed on for removal from the hand.
    /// </summary>
    public void DoPair(Byte[] vCard, Byte vSeat)
    {
        for (int i = 0; i < mPair.Length; i++) {
            if (!mPair[i].PairCard[0].enabled) {
                for (int j = 0; j < 3; j++) {
                    mPair[i].PairCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard[j]];
                    mPair[i].PairCard[j].enabled = true;
                    mPair[i].PairType[j] = vCard[j];
                }

                if (vCard[0] == vCard[1] && vCard[1] == vCard[2])
                {
                    mPair[i].PairKind = eMahjongPairKind.Bump;
                }
                else
                {
                    mPair[i].PairKind = eMahjongPairKind.Eat;
                }

                break;
            }
        }
        Byte[] tmpHideCard = new byte[2];
        tmpHideCard[0] = vCard[0];
        tmpHideCard[1] = vCard[2];
        DoHidePair(tmpHideCard, vSeat);
    }
    /// <summary>
    /// Hides the last visible slot of the leading run of visible discards, e.g. slot 4 when slots
    /// 0–4 are shown. When slot 0 is already hidden, tmpI stays 0 and slot 0 is the one hidden.
    /// </summary>
    public void HideOtherThrowCard()
    {
        Int32 tmpI = 0;
        for (int i = 0; i < Const_Mahjong.MaxThrowCard; i++) {
            if (mThrowCardData.ThrowCard[i].enabled == false) {
                break;
            }
            tmpI = i;
        }
        mThrowCardData.ThrowCard[tmpI].enabled = false;
    }
    /// <summary>
    /// Reveals face-down tiles. Each value in vCard replaces the first visible back-sprite slot;
    /// when none is found before the last index, the value goes to slot 16 via SetHandCard. Then
    /// each vBarCard value turns the next concealed bar group face up.
    /// </summary>
    public void ShowAllCard(Byte vCount, Byte[] vCard, Byte vBarCount = 0, Byte[] vBarCard = null)
    {
        for (int i = 0; i < vCount; i++) {
            for (int j = 0; j < Const_Mahjong.MaxCard; j++) {
                if (j == Const_Mahjong.MaxCard - 1)
                {
                    SetHandCard(16, vCard[i]);
                }
                else
                {
                    if (mHandCardData.HandCard[j].enabled && mHandCardData.HandCard[j].spriteName == Const_Mahjong.PlayerMahjongBack)
                    {
                        mHandCardData.HandCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard[i]];
                        break;
                    }
                }  
            }
        }

        Int32 tmpStartBar = 0;
        for (int i = 0; i < vBarCount; i++)
        {
            for (int a = tmpStartBar; a < mPair.Length; a++)
            {
                if (mPair[a].PairKind == eMahjongPairKind.Bar)
                {
                    if (mPair[a].PairCard[0].spriteName == Const_Mahjong.BarMahjongBack  ||
                        mPair[a].PairCard[0].spriteName == Const_Mahjong.PlayerMahjongBack)
                    {
                        for (Int32 j = 0; j < 4; j++)
                        {
                            mPair[a].PairCard[j].spriteName = Const_Mahjong.MahJongNameList[vBarCard[i]];
                            mPair[a].PairCard[j].enabled = true;
                            mPair[a].PairType[j] = vBarCard[i];
                        }
                        // Starting the next search after this group keeps one group from taking
                        // two bar values.
                        tmpStartBar = a + 1;
                        break;
                    }
                }
            }            
        }
        
    }
    /// <summary>
    /// Own seat: removes vCount matching tiles, moves any drawn tile into the gap and compacts
    /// without touching the last slot. Other seats: hides vCount visible slots.
    /// </summary>
    private void DoHideBarCard(Byte vCard, Byte vSeat, Int32 vCount)
    {
        if (vSeat == mUI.MahJong.MineSeat) {
            for (int i = 0; i < vCount; i++) {
                for (int j = 0; j < Const_Mahjong.MaxCard; j++) {
                    if (mHandCardData.CardType[j] == vCard) {
                        HideHandCard((Byte)j);
                        break;
                    }
                }
            }
            MoveLastCard();
            SortNoneData(false, true);
        }
        else {
            DoHideHandCard(vCount);
        }
    }
    /// <summary>
    /// Clears listen state and empties every hand, flower, discard and meld slot so a new deal
    /// starts with all types at NoneNumber.
    /// </summary>
    public void DoNewGame()
    {
        mListen = false;
        for (int i = 0; i < Const_Mahjong.MaxCard; i++) {
            HideHandCard((Byte)i);
        }
        for (int i = 0; i < Const_Mahjong.MaxFlower; i++) {
            HideFlowerCard((Byte)i);
        }
        for (int i = 0; i < Const_Mahjong.MaxThrowCard; i++) {
            HideThrowCard((Byte)i);
        }
        for (int i = 0; i < 5; i++) {
            mPair[i].PairKind = eMahjongPairKind.None;
            for (int j = 0; j < 4; j++) {
                mPair[i].PairCard[j].spriteName = "";
                mPair[i].PairCard[j].enabled = false;
                mPair[i].PairType[j] = Const_Mahjong.NoneNumber;
            }
        }
    }
    /// <summary>
    /// True for bar, eat, draw, bump or hu; DoThrowCard waits on this before moving the discard off
    /// center.
    /// </summary>
    private Boolean CheckCanOutLetCard(eMahjongActKind vKind)
    {
        if (vKind == eMahjongActKind.Bar || 
            vKind == eMahjongActKind.Eat ||
            vKind == eMahjongActKind.GetTile ||
            vKind == eMahjongActKind.Bump || 
            vKind == eMahjongActKind.Hu)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Ignored before the game starts or while another face is showing, so at most one face is
    /// visible per seat.
    /// </summary>
    public void ShowFaceIcon(Int32 vIndex)
    {
        if(!CheckCanUseFace())
        {
            return;
        }

        mFaceIcon.UseIndex = vIndex;
        mFaceIcon.FaceIcon[vIndex].SetActive(true);
        mFaceIcon.IsPlay = true;

    }
    /// <summary>
    /// Counts Timer down each frame; once it is not above zero the face is hidden and Timer is
    /// reloaded with FaceTime for the next use.
    /// </summary>
    private void CheckFaceIcon()
    {
        if (!mFaceIcon.IsPlay)
        {
            return;
        }
        if (mFaceIcon.Timer > 0.0f)
        {
            mFaceIcon.Timer -= Time.deltaTime;
            return;
        }

        mFaceIcon.FaceIcon[mFaceIcon.UseIndex].SetActive(false);
        mFaceIcon.Timer = Const_Mahjong.FaceTime;
        mFaceIcon.IsPlay = false;
        mFaceIcon.UseIndex = -1;
    }
    private Boolean CheckCanUseFace()
    {
        if (!mUI.MahJong.DoStart)
        {
            return false;
        }
        if (mFaceIcon.IsPlay)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Counts below 1 leave the marker unchanged; e.g. 3 shows the sprite "DiceMark3".
    /// </summary>
    public void SetMarkCount(Int32 vCount)
    {
        if (vCount < 1)
        {
            return;
        }
        mTableMark.MarkCount.enabled = true;
        mTableMark.MarkCount.spriteName = "DiceMark" + vCount.ToString();
    }
    /// <summary>
    /// Returns a tile that can form a bar. A bump group whose tile is still in the hand takes
    /// priority; otherwise the first tile held four times is returned. Returns 0 when neither
    /// exists.
    /// </summary>
    public Byte CheckBarCard()
    {
        Byte tmpBarCard = Const_Mahjong.NoneNumber;
        Byte tmpCheckCard = 0;
        for (int i = 0; i < mPair.Length; i++)
        {
            if (mPair[i].PairKind == eMahjongPairKind.Bump)
            {
                tmpBarCard = mPair[i].PairType[0];
                for (int j = 0; j < mHandCardData.CardType.Length; j++)
                {
                    if (mHandCardData.CardType[j] == tmpBarCard)
                    {                        
                        return tmpBarCard;
                    }
                }
            }
        }
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mHandCardData.CardType[i] != Const_Mahjong.NoneNumber)
            {
                tmpBarCard = mHandCardData.CardType[i];
                tmpCheckCard = 0;
                // Counting starts at i, so four copies are found from the first slot that holds
                // the value.
                for (int j = i; j < Const_Mahjong.MaxCard; j++)
                {                    
                    if (mHandCardData.CardType[j] == tmpBarCard)
                    {
                        tmpCheckCard += 1;
                    }
                    if (tmpCheckCard == 4)
                    {
                        return tmpBarCard;
                    }
                }
            }            
        }
        return 0;
    }
    /// <summary>
    /// Draw animation: slot 16 is lifted to y=130 and shown with the new tile. After 0.3 s the
    /// finger rotates from -5 to -50 degrees over 0.2 s; after another 0.7 s the overlay hides and
    /// the position and rotation are restored.
    /// </summary>
    public IEnumerator ShowGetTile(Byte vCard)
    {
        mFinger.transform.localRotation = Quaternion.Euler(0, 0, -5);
        mGetCard.SetActive(true);
        Vector3 tmpPos = mHandCardData.HandCard[16].transform.localPosition;        
        Vector3 tmpMoveTop = tmpPos;
        tmpMoveTop.y = 130;
        mHandCardData.HandCard[16].transform.localPosition = tmpMoveTop;
        SetHandCard(16, vCard);
        yield return new WaitForSeconds(0.3f);
        TweenRotation.Begin(mFinger, 0.2f, Quaternion.Euler(0, 0, -50));
        yield return new WaitForSeconds(0.7f);
        mGetCard.SetActive(false);
        mHandCardData.HandCard[16].transform.localPosition = tmpPos;
        mFinger.transform.localRotation = Quaternion.Euler(0, 0, -5);
    }
    private Boolean CheckDarkBar(Byte vCard)
    {
        if (mHandCardData.CardType[16] == vCard)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Maps the card code to a sound index by subtracting one per range, e.g. 12 plays Aud_Card[10]
    /// and 31 plays Aud_Card[27]; codes of 38 or more play nothing.
    /// </summary>
    private void PlayAudio(Byte vCard)
    {
        if (vCard < 10)
        {
            mAudioData.Aud_Card[vCard - 1].Play();
        }
        else if (vCard < 20)
        {
            mAudioData.Aud_Card[vCard - 2].Play();
        }
        else if (vCard < 30)
        {
            mAudioData.Aud_Card[vCard - 3].Play();
        }
        else if (vCard < 38)
        {
            mAudioData.Aud_Card[vCard - 4].Play();
        }

    }
    /// <summary>
    /// Positive amounts use "Positive" sprites, anything else uses "Minus" with the absolute value.
    /// The digits are extracted most significant first and written right-aligned into slots 6
    /// downward, with the sign sprite one slot left. Example 305: digits 3,0,5 go to slots 4,5,6
    /// and the sign to slot 3. It assumes the slots were cleared with ResetSubMoney, since it fills
    /// only disabled ones.
    /// </summary>
    private void SetSubMoney(Int32 vMoney)
    {
        String vSprite = String.Empty;
        
        if (vMoney > 0)
        {
            vSprite = "Positive";
        }
        else
        {
            vSprite = "Minus";
            vMoney = -vMoney;
        }
        
        Int32 tmpSubLength = vMoney.ToString().Length;
        Int32[] tmpSubIndex = new Int32[tmpSubLength];        
        Int32 vArraySub = (Int32)Mathf.Pow(10, tmpSubLength - 1);
        Int32 tmpSubNumber = vMoney;
        for (int i = 0; i < tmpSubLength; i++)
        {
            Int32 tmpArraySub = tmpSubNumber / vArraySub;
            tmpSubNumber = tmpSubNumber % vArraySub;
            tmpSubIndex[i] = tmpArraySub;
            vArraySub /= 10;
            // Once the remainder is a single digit it is the last digit, so it is stored directly
            // and the loop stops; e.g. for 305, after the first digit the remainder 5 fills the
            // final entry, and the middle entry keeps its default 0.
            if (tmpSubNumber < 10 && i < tmpSubLength - 1)
            {
                tmpSubIndex[tmpSubLength - 1] = tmpSubNumber;
                break;
            }
        }

        for (int i = tmpSubLength - 1; i >= 0; i--)
        {
            for (int j = 6; j > 6 - tmpSubLength; j--)
            { 
                if (!mSubNumber[j].enabled)
                {
                    mSubNumber[j].spriteName = vSprite + tmpSubIndex[i];                    
                    mSubNumber[j].enabled = true;
                    break;
                }
            }            
        }
        mSubNumber[6 - tmpSubLength].spriteName = vSprite;
        mSubNumber[6 - tmpSubLength].enabled = true;
    }
    /// <summary>
    /// Searches from slot 16 downward, so a drawn tile of that value is removed before any copy in
    /// the hand.
    /// </summary>
    private void FindSameCard(Byte vCard)
    {
        for (int i = 16; i >= 0; i--)
        {
            if (mHandCardData.CardType[i] == vCard)
            {
                HideHandCard((Byte)i);
                break;
            }
        }
    }
    public void ResetSubMoney()
    {
        for (int i = 0; i < mSubNumber.Length; i++)
        {
            mSubNumber[i].spriteName = "";
            mSubNumber[i].enabled = false;
        }
    }
    /// <summary>
    /// For each occupied slot, adds one when a bump group holds its tile and one when the tile
    /// occurs four times from that slot onward.
    /// </summary>
    public Int32 CheckCanBarCount()
    {
        Int32 tmpCount = 0;
        Int32 tmpCheckCard = 0;
        Byte tmpBarCard = 0;
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mHandCardData.CardType[i] != Const_Mahjong.NoneNumber)
            {
                tmpBarCard = mHandCardData.CardType[i];
                tmpCheckCard = 0;
                for (int j = 0; j < mPair.Length; j++)
                {
                    if (mPair[j].PairKind == eMahjongPairKind.Bump &&
                        mPair[j].PairType[0] == tmpBarCard)
                    {
                        tmpCount += 1;
                        break;
                    }
                }
                for (int j = i; j < Const_Mahjong.MaxCard; j++)
                {
                    if (mHandCardData.CardType[j] == tmpBarCard)
                    {
                        tmpCheckCard += 1;
                    }
                    if (tmpCheckCard == 4)
                    {
                        tmpCount += 1;
                        break;
                    }
                }
            }            
        }
        return tmpCount;
    }
    /// <summary>
    /// Returns four entries with bar candidates in hand order and NoneNumber in unused entries;
    /// candidates come from bump groups matching a held tile and from tiles held four times.
    /// </summary>
    public Byte[] GetCanBarCard()
    {
        Int32 tmpCount = 0;
        Int32 tmpCheckCard = 0;
        Byte tmpBarCard = 0;
        Byte[] tmpGetCard = new Byte[4];
        for (int i = 0; i < 4; i++)
        {
            tmpGetCard[i] = Const_Mahjong.NoneNumber;
        }
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mHandCardData.CardType[i] != Const_Mahjong.NoneNumber)
            {
                tmpBarCard = mHandCardData.CardType[i];
                tmpCheckCard = 0;
                for (int j = 0; j < mPair.Length; j++)
                {
                    
                    if (mPair[j].PairKind == eMahjongPairKind.Bump &&
                        mPair[j].PairType[0] == tmpBarCard)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            if (tmpGetCard[k] == Const_Mahjong.NoneNumber)
                            {
                                tmpGetCard[k] = tmpBarCard;
                                break;
                            }
                        }
                    }
                }
                for (int j = i; j < Const_Mahjong.MaxCard; j++)
                {                    
                    if (mHandCardData.CardType[j] == tmpBarCard)
                    {
                        tmpCheckCard += 1;
                    }
                    if (tmpCheckCard == 4)
                    {
                        tmpCount += 1;
                        for (int k = 0; k < 4; k++)
                        {
                            if (tmpGetCard[k] == Const_Mahjong.NoneNumber)
                            {
                                tmpGetCard[k] = tmpBarCard;
                                break;
                            }
                        }
                        break;
                    }
                }
            }            
        }
        return tmpGetCard;
    }
    /// <summary>
    /// Turns the first matching bar group back into three visible cards by clearing its fourth
    /// card, and hides slot 16 if it is shown.
    /// </summary>
    public void HideBarPair(Byte vBarCard)
    {
        for (int i = 0; i < mPair.Length; i++)
        {
            if (mPair[i].PairKind == eMahjongPairKind.Bar &&
                mPair[i].PairType[0] == vBarCard)
            {
                mPair[i].PairCard[3].enabled = false;
                mPair[i].PairType[3] = Const_Mahjong.NoneNumber;
                mPair[i].PairCard[3].spriteName = Const_Mahjong.MahJongNameList[mPair[i].PairType[3]];
                break;
            }
        }
        if (mHandCardData.HandCard[16].enabled)
        {
            mHandCardData.HandCard[16].enabled = false;
        }
    }
}
