/*
 * Drives one hand tile in the mahjong UI: it registers press and release handlers on its sprite
 * and moves the tile with the pointer each frame while it is held. On release it raises the tile
 * as selected, throws it, or tweens it back to its slot. It throws on a second press of a selected
 * tile or on a drag high enough. Every handler first checks that the table exists, has finished
 * init, allows a throw, and that the sprite is visible. The throw tells the player action object
 * to send either a listen or a throw request.
 */
using System;
using UnityEngine;

/// <summary>
/// 輔助 麻將玩家操作 之類的 如下
/// 畫面上麻將的動畫
/// 操作介面上的按鈕是否可被按壓
/// 手指滑動麻將碰觸到的麻將變大
/// 選定麻將放開後觸發打出牌的事件
/// </summary>
public class OUIMahjongAction : MonoBehaviour
{
    /// <summary>
    /// Set when a press starts and cleared on release or reset; while set, Update drags the tile
    /// with the pointer.
    /// </summary>
    private bool bPress = false;
    /// <summary>
    /// Marks the tile as selected; a later press while the tile sits at y 25 throws it instead of
    /// starting a drag.
    /// </summary>
    private bool bClick = false;
    public bool Click
    {
        get { return bClick; }
        set { SetClick(value); }
    }
    private bool bEnabled = false;
    private Byte mID = 0;
    public Byte ID
    {
        get { return mID; }
        set { SetID(value); }
    }
    /// <summary>
    /// Holds the sprite's starting depth so that UnMousePress can restore it after a press has
    /// raised it to 10.
    /// </summary>
    private int mDepth = 0;

    private TUI_Mahjong mUI;

    private float OffsetX = 0f;
    private float OffsetY = 0f;

    private UISprite mSprite;

    private OMahjongPlayerAction mPlayerAction;
    public OMahjongPlayerAction PlayerAction
    {
        set { mPlayerAction = value; }
    }

    // Use this for initialization
    void Start()
    {
        mPrePos = Vector3.zero;
        mUI = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
        mSprite = GetComponent<UISprite>();
        mDepth = mSprite.depth;
        if (mUI != null)
        {
            // The handlers are only hooked up when the mahjong UI is found; otherwise the tile
            // never reacts to presses.
            mUI.OnUIPress(mSprite.gameObject, OnMousePress, UnMousePress);
        }
    }

    // Update is called once per frame
    void Update()
    {
        MahjongMove();
    }

    /// <summary>
    /// 滑鼠按下事件
    /// </summary>
    /// <param name="value"></param>
    private void OnMousePress(int value)
    {
        if (mUI.MahJong == null)
            return;
        if (mUI.MahJong.IsInitFinish == false)
            return;
        if (mUI.MahJong.CanThrowCard == false)
            return;
        if (mSprite.enabled == false)
            return;

        // A first press selects the tile and starts a drag; a press on an already selected tile
        // returns without dragging.
        if(bClick == false)
        {
            bClick = true;
            mPlayerAction.ClickIndex = mID;
        }
        else
        {
            // The y of 25 is the raised height that UnMousePress sets, so only a tile left raised
            // is thrown here.
            if (transform.localPosition.y == 25)
            {
                ThrowCard();
                bClick = false;
            }
            return;
        }

        bPress = true;

        mSprite.depth = 10;
        mPrePos = Input.mousePosition;
    }

    /// <summary>
    /// 操作手指拖動麻將的處理
    /// </summary>
    private void MahjongMove()
    {
        if (mUI.MahJong == null)
            return;
        if (mUI.MahJong.IsInitFinish == false)
            return;
        if (mUI.MahJong.CanThrowCard == false)
            return;
        if (mSprite.enabled == false)
            return;

        if (bPress == false)
            return;



        // Button_Card is called on every frame the tile is held, not just once per press.
        mUI.MahJong.Button_Card((int)mID);

        // Moves the tile by the pointer's change since the last frame: a mouse at (100,200) then
        // (110,230) shifts the tile by (10,30).
        Vector3 vMove = Input.mousePosition - mPrePos;
        transform.localPosition += vMove;
        mPrePos = Input.mousePosition;
    }

    /// <summary>
    /// 放掉麻將牌的處理
    /// </summary>
    /// <param name="value"></param>
    private void UnMousePress(int value)
    {
        if (mUI.MahJong == null)
            return;
        if (mUI.MahJong.IsInitFinish == false)
            return;
        if (mUI.MahJong.CanThrowCard == false)
            return;
        if (mSprite.enabled == false)
            return;
        bPress = false;
        // The exact check for y 4 means any drag that changed the tile's height skips the raise.
        if (transform.localPosition.y == 4 && bClick)
        {
            Vector3 vPos = transform.localPosition;
            vPos.y = 25;
            transform.localPosition = vPos;
        }

        // Above 50 the tile is thrown; otherwise a tile not left raised at 25 drops its selection
        // and glides back to its slot over 0.2 seconds.
        if (transform.localPosition.y > 50)
        {
            ThrowCard();
        }
        else if (transform.localPosition.y != 25)
        {
            mPlayerAction.ClickIndex = -1;
            TweenPosition.Begin(mSprite.gameObject, 0.2f, Const_Mahjong.MahjongPos[mID]);
        }

        mSprite.depth = mDepth;
    }

    /// <summary>
    /// 初始化麻將
    /// </summary>
    public void Reset()
    {
        bPress = false;
        bClick = false;
    }

    /// <summary>
    /// 設定麻將ID
    /// </summary>
    /// <param name="vID"></param>
    private void SetID(Byte vID)
    {
        mID = vID;
    }

    /// <summary>
    /// 釋放資源
    /// </summary>
    public void Free()
    {
        mSprite = null;
    }

    private Vector3 mPrePos = Vector3.zero;


    /// <summary>
    /// 丟出麻將
    /// </summary>
    private void ThrowCard()
    {
        if (mUI.MahJong == null)
            return;
        if (mUI.MahJong.IsInitFinish == false)
            return;
        if (mUI.MahJong.CanThrowCard == false)
            return;

        // CanThrowCard is cleared right after the index is stored, so the guards block any further
        // throw until other code sets it again.
        mUI.MahJong.ThrowCardIndex = mID;
        Reset();
        mPlayerAction.ResetMask();


        mUI.MahJong.CanThrowCard = false;
        if (mUI.MahJong.ReadyLisen)
        {
            mPlayerAction.SendListen(mID);
        }
        else
        {
            mPlayerAction.SendThrowCard(mID);
        }

    }

    public void ResetPos()
    {
        bPress = false;
        bClick = false;
        transform.localPosition = Const_Mahjong.MahjongPos[mID];
    }

    /// <summary>
    /// Whatever the value, the tile snaps back to its slot position for its ID.
    /// </summary>
    private void SetClick(bool vClick)
    {
        bClick = vClick;
        transform.localPosition = Const_Mahjong.MahjongPos[mID];
    }
}
