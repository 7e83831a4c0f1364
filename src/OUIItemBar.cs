/*
 * Drives the in-game item bar: it decides which owned items may be auto-used for the current game
 * kind, sends use-item network messages, and forwards settings to a child OUIItemBarList that
 * Awake creates. Usability is read through Tools.Get_ArrayMark from mark arrays on
 * GameInfo.RoleMgr.Base. The shared Slot_ObjMark is used when NewItemObj is false; when it is
 * true, the array specific to Nangoku, JokerSlot or CowKing is used. Set NewItemObj before using
 * GameKind, DoUseItem or DoAutoUseItem, because their guards depend on it. Set UI, IsActivity and
 * GameRate before GameKind, because SetGameKind copies those values into the list at that moment.
 */
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// 道具管理器
/// </summary>
public class OUIItemBar : MonoBehaviour {
    private TUI_Base mUI;
    /// <summary>
    /// Starts true and Start flips it through Button_Switch, so it is false after Start.
    /// </summary>
    private bool mIsOpen = true;
    private GameObject mContainer;
    private int mGameKind;
    private int mAchKind;

    private bool mIsActivity;

    private OUIItemBarList mItemBarList;

    private GameObject mName;
    private UISprite mBackground;
    private UILabel mValue;

    private GameObject mLeftArrow;
    private GameObject mRightArrow;

    private ushort mGameRate;

    private bool mNewItemObj;

    public TUI_Base UI {
        get { return mUI; }
        set { SetUI(value); }
    }
    public int GameKind {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }
    public int AchKind {
        get { return mAchKind; }
        set { SetAchKind(value); }
    }
    public bool IsActivity {
        get { return mIsActivity; }
        set { mIsActivity = value; }
    }
    public ushort GameRate {
        get { return mGameRate; }
        set { mGameRate = value; }
    }
    public bool NewItemObj {
        get { return mNewItemObj; }
        set { mNewItemObj = value; }
    }

    void Awake() {
        mContainer = transform.Find("Container").gameObject;
        mName = transform.Find("Container/Name").gameObject;
        mName.SetActive(false);
        mBackground = transform.Find("Container/Name/Background").GetComponent<UISprite>();
        mValue = transform.Find("Container/Name/Value").GetComponent<UILabel>();
        mLeftArrow = transform.Find("Container/LeftArrow").gameObject;
        mRightArrow = transform.Find("Container/RightArrow").gameObject;
        // Adds the list component at runtime, then gives it the item template object and a
        // back-reference to this bar.
        mItemBarList = transform.Find("Container/Panel_Item").gameObject.AddComponent<OUIItemBarList>();
        mItemBarList.Item = transform.Find("Container/Item").gameObject;
        mItemBarList.ItemBar = this;
    }

    // Use this for initialization
    void Start () {
        Button_Switch(null);
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    /// <summary>
    /// Allot 999 is usable when Slot_ObjTimeMode is 0, and 998 when Slot_ObjTimeExp is 0. An Allot
    /// equal to the current game kind is usable when the Slot_ObjMark entry for Value_1 is 0. Any
    /// other Allot falls through to the per-game check. For example, Allot 998 with Slot_ObjTimeExp
    /// 5 returns false without reaching CheckNewItemObj.
    /// </summary>
    private bool CheckCanUseItem(rItemData vItem) {
        if (vItem.Allot == 999) {
            if (GameInfo.RoleMgr.Base.Slot_ObjTimeMode == 0)
                return true;
        }
        else if (vItem.Allot == 998) {
            if (GameInfo.RoleMgr.Base.Slot_ObjTimeExp == 0)
                return true;
        }
        else if (vItem.Allot == mGameKind) {
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, vItem.Value_1) == 0)
                return true;
        }
        else if (CheckNewItemObj(vItem))
            return true;
        return false;
    }

    /// <summary>
    /// Returns true only when the current kind is Nangoku, JokerSlot or CowKing, its mark array
    /// exists, and the mark for Value_1 is 0; every other case returns false.
    /// </summary>
    public bool CheckNewItemObj(rItemData vItem) {
        bool vCanUse = false;
        switch (mGameKind) {
            case FrameworkEnum.GAME_SERVER_KIND_NANGOKU:
                if (GameInfo.RoleMgr.Base.Nangoku_ObjMark != null) {
                    if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Nangoku_ObjMark, vItem.Value_1) == 0)
                        vCanUse = true;
                }
                break;
            case FrameworkEnum.GAME_SERVER_KIND_JOKERSLOT:
                if (GameInfo.RoleMgr.Base.JokerSlot_ObjMark != null) {
                    if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.JokerSlot_ObjMark, vItem.Value_1) == 0)
                        vCanUse = true;
                }
                break;
            case FrameworkEnum.GAME_SERVER_KIND_COWKING:
                if (GameInfo.RoleMgr.Base.CowKing_ObjMark != null) {
                    if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.CowKing_ObjMark, vItem.Value_1) == 0)
                        vCanUse = true;
                }
                break;
        }
        return vCanUse;
    }

    /// <summary>
    /// The mirror of CheckNewItemObj: it returns true only when the mark is greater than 0. A
    /// missing array or another game kind returns false from both methods.
    /// </summary>
    public bool CheckReloadNewItemObj(rItemData vItem) {
        bool vCanUse = false;
        switch (mGameKind) {
            case FrameworkEnum.GAME_SERVER_KIND_NANGOKU:
                if (GameInfo.RoleMgr.Base.Nangoku_ObjMark != null) {
                    if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Nangoku_ObjMark, vItem.Value_1) > 0)
                        vCanUse = true;
                }
                break;
            case FrameworkEnum.GAME_SERVER_KIND_JOKERSLOT:
                if (GameInfo.RoleMgr.Base.JokerSlot_ObjMark != null) {
                    if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.JokerSlot_ObjMark, vItem.Value_1) > 0)
                        vCanUse = true;
                }
                break;
            case FrameworkEnum.GAME_SERVER_KIND_COWKING:
                if (GameInfo.RoleMgr.Base.CowKing_ObjMark != null) {
                    if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.CowKing_ObjMark, vItem.Value_1) > 0)
                        vCanUse = true;
                }
                break;
        }
        return vCanUse;
    }

    /// <summary>
    /// Returns true only for the three per-game kinds whose mark array is null; every other kind
    /// reports false, even if its data is missing.
    /// </summary>
    private bool CheckObjNull() {
        switch (mGameKind) {
            case FrameworkEnum.GAME_SERVER_KIND_NANGOKU:
                if (GameInfo.RoleMgr.Base.Nangoku_ObjMark == null)
                    return true;
                break;
            case FrameworkEnum.GAME_SERVER_KIND_JOKERSLOT:
                if (GameInfo.RoleMgr.Base.JokerSlot_ObjMark == null)
                    return true;
                break;
            case FrameworkEnum.GAME_SERVER_KIND_COWKING:
                if (GameInfo.RoleMgr.Base.CowKing_ObjMark == null)
                    return true;
                break;
            default:
                return false;

        }
        return false;
    }

    private void SetUI(TUI_Base vUI) {
        mUI = vUI;
    }

    private void SetGameKind(int vValue) {
        // Without mark data the call returns early, so mGameKind keeps its old value and the list
        // is not updated.
        if (mNewItemObj) {
            if (CheckObjNull())
                return;
        }
        else if (GameInfo.RoleMgr.Base.Slot_ObjMark == null)
            return;

        mGameKind = vValue;
        mItemBarList.UI = mUI;
        mItemBarList.IsActivity = IsActivity;
        mItemBarList.GameRate = GameRate;
        // GameKind now returns the value just stored in mGameKind, so the list receives the new
        // kind.
        mItemBarList.GameType = GameKind;
        // Listed kinds place the container at a fixed offset; any other kind hides the container
        // instead.
        switch (mGameKind) {
            case FrameworkEnum.GAME_SERVER_KIND_GAME_LOBBY:
            case FrameworkEnum.GAME_SERVER_KIND_SLOT1:
            case FrameworkEnum.GAME_SERVER_KIND_SLOT2:
            case FrameworkEnum.GAME_SERVER_KIND_SLOT3:
            case FrameworkEnum.GAME_SERVER_KIND_NANGOKU:
            case FrameworkEnum.GAME_SERVER_KIND_JOKERSLOT:
            case FrameworkEnum.GAME_SERVER_KIND_SPIN:
            case FrameworkEnum.GAME_SERVER_KIND_COWKING:
            case FrameworkEnum.GAME_SERVER_KIND_COWKING_LOCK:
                mContainer.transform.localPosition = new Vector3(-388, -265, 0f);
                break;
            default:
                mContainer.SetActive(false);
                break;
        }
    }

    private void SetAchKind(int vValue) {
        mAchKind = vValue;
    }

    /// <summary>
    /// With vIsRcv true, this only pushes GameType to the list again; otherwise it asks the list to
    /// remove an item. Both paths need the same mark-data guard as SetGameKind.
    /// </summary>
    public void DoUseItem(bool vIsRcv = false) {
        if (mNewItemObj) {
            if (CheckObjNull())
                return;
        }
        else if (GameInfo.RoleMgr.Base.Slot_ObjMark == null)
            return;
        if (vIsRcv) {
            mItemBarList.GameType = GameKind;
            return;
        }
        mItemBarList.DoRemove();
    }

    public void DoAutoUseItem() {
        if(mNewItemObj){
            if (CheckObjNull())
                return;
        }else if (GameInfo.RoleMgr.Base.Slot_ObjMark == null) 
            return;

        // Looks up each owned item's data by ID and sends one use request per item that
        // CheckCanUseItem accepts, so several usable items produce several messages in one call.
        for (int i = 0; i < GameInfo.RoleMgr.Base.Item.Length; i++) {
            rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey((int)GameInfo.RoleMgr.Base.Item[i].ID);
            if (CheckCanUseItem(vItem)) {
                SendUseItem(vItem.ID);
            }
        }
    }

    private void Button_Switch(object vObject) {     
            mIsOpen = !mIsOpen;
    }

    public void Button_Show(int vItemID) {
        mName.SetActive(true);
        rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vItemID);
        mValue.text = Const_Common.GetDataGameString(vItem.Name);
        // Pads the background 10 pixels beyond the label in each dimension; a 120 by 30 label
        // gives a 130 by 40 background.
        mBackground.width = mValue.width + 10;
        mBackground.height = mValue.height + 10;
    }

    public void Button_Hide(int vItemID) {
        mName.SetActive(false);
    }

    //点击道具触发的请求协议
    private void SendUseItem(int vItemID) {
        // SuperBet items go through SendProRoule with the ID narrowed to ushort. Every other kind
        // writes the int ID into a buffer sent under PROD_COMMON with sub-id MobileUseItem.
        if (GameInfo.DataMgr.Data_ItemData.GetDataByKey(vItemID).Kind == (byte)eItemKind.SuperBet) {
            GameInfo.NetMgr.SendProRoule((ushort)vItemID);
        }
        else {
            ByteArrayBuffer vDataBuffer = new ByteArrayBuffer();
            vDataBuffer.WriteInt(vItemID);
            GameInfo.NetMgr.SendMessage((byte)EVENT_ID.PROD_COMMON, (byte)eItemKind.MobileUseItem, vDataBuffer);
        }
    }

    public void SetArrow(bool vBool) {
        // Both arrows are always shown or hidden together.
        mLeftArrow.SetActive(vBool);
        mRightArrow.SetActive(vBool);
    }

    
}
