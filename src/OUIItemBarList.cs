using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The row of item icons inside a slot's item bar. It shows the owned items whose effect is on in
/// the current game, the reverse of OUIItemBar.CheckCanUseItem: a 999 item while
/// Slot_ObjTimeMode is non-zero, a 998 item while Slot_ObjTimeExp is non-zero, an item of this
/// game kind whose mark bit is set, or an item the newer games mark (CheckReloadNewItemObj).
/// Holding an icon shows the item's name through the bar. Setting GameType rebuilds the row;
/// DoRemove, called after each spin, drops the icons whose effect has ended.
/// </summary>
public class OUIItemBarList : MonoBehaviour {
    private GameObject mItem;
    private OUIItemBar mItemBar;
    private TUI_Base mUI;
    private bool mIsActivity;
    private ushort mGameRate;
    private int mGameType;
    private float mItemWidth;
    private List<GameObject> mCells = new List<GameObject>();
    private List<rItemData> mCellItems = new List<rItemData>();

    /// <summary>
    /// The icon template; it is hidden and cloned once per shown item. The step between icons is
    /// the template's widget width.
    /// </summary>
    public GameObject Item {
        get { return mItem; }
        set { SetItem(value); }
    }
    public OUIItemBar ItemBar {
        get { return mItemBar; }
        set { mItemBar = value; }
    }
    public TUI_Base UI {
        get { return mUI; }
        set { mUI = value; }
    }
    /// <summary>Kept as copied from the bar when GameType is set.</summary>
    public bool IsActivity {
        get { return mIsActivity; }
        set { mIsActivity = value; }
    }
    /// <summary>Kept as copied from the bar when GameType is set.</summary>
    public ushort GameRate {
        get { return mGameRate; }
        set { mGameRate = value; }
    }
    public int GameType {
        get { return mGameType; }
        set { mGameType = value; DoRefresh(); }
    }

    private void SetItem(GameObject vItem) {
        mItem = vItem;
        if (mItem == null)
            return;
        mItem.SetActive(false);
        UIWidget vWidget = mItem.GetComponent<UIWidget>();
        mItemWidth = vWidget != null ? vWidget.width : 0f;
    }

    /// <summary>
    /// Rebuilds the row from the owned items.
    /// </summary>
    public void DoRefresh() {
        Clear();
        if (mItem == null || GameInfo.RoleMgr.Base.Item == null)
            return;
        for (int i = 0; i < GameInfo.RoleMgr.Base.Item.Length; i++) {
            if (GameInfo.RoleMgr.Base.Item[i].ID == 0)
                continue;
            rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey((int)GameInfo.RoleMgr.Base.Item[i].ID);
            if (vItem.ID == 0 || !CheckInEffect(vItem))
                continue;
            AddCell(vItem);
        }
        Layout();
    }

    /// <summary>
    /// Drops the icons whose effect has ended and closes the gaps.
    /// </summary>
    public void DoRemove() {
        for (int i = mCells.Count - 1; i >= 0; i--) {
            if (CheckInEffect(mCellItems[i]))
                continue;
            Destroy(mCells[i]);
            mCells.RemoveAt(i);
            mCellItems.RemoveAt(i);
        }
        Layout();
    }

    private bool CheckInEffect(rItemData vItem) {
        if (vItem.Allot == 999)
            return GameInfo.RoleMgr.Base.Slot_ObjTimeMode != 0;
        if (vItem.Allot == 998)
            return GameInfo.RoleMgr.Base.Slot_ObjTimeExp != 0;
        if (vItem.Allot == mGameType) {
            if (GameInfo.RoleMgr.Base.Slot_ObjMark == null)
                return false;
            return Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, vItem.Value_1) != 0;
        }
        return mItemBar != null && mItemBar.CheckReloadNewItemObj(vItem);
    }

    private void AddCell(rItemData vItem) {
        GameObject vCell = Instantiate(mItem) as GameObject;
        vCell.name = "Item_" + vItem.ID;
        vCell.transform.parent = transform;
        vCell.transform.localScale = Vector3.one;
        vCell.SetActive(true);
        if (mUI != null && mItemBar != null)
            mUI.OnUIPress(vCell, mItemBar.Button_Show, mItemBar.Button_Hide, null, vItem.ID);
        UITexture vIcon = vCell.GetComponentInChildren<UITexture>();
        if (vIcon != null)
            GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(vIcon, vItem));
        mCells.Add(vCell);
        mCellItems.Add(vItem);
    }

    /// <summary>
    /// Places the icons left to right from this object's origin, and shows the bar's arrows when
    /// there is more than one icon to page through.
    /// </summary>
    private void Layout() {
        for (int i = 0; i < mCells.Count; i++)
            mCells[i].transform.localPosition = new Vector3(i * mItemWidth, 0f, 0f);
        if (mItemBar != null)
            mItemBar.SetArrow(mCells.Count > 1);
    }

    private void Clear() {
        for (int i = 0; i < mCells.Count; i++)
            Destroy(mCells[i]);
        mCells.Clear();
        mCellItems.Clear();
    }

    /// <summary>
    /// Item icons come from the lobby materials, with the same defaults the message box uses for
    /// an item without a material or icon name.
    /// </summary>
    private IEnumerator LoadIcon(UITexture vTex, rItemData vItem) {
        string vMat = vItem.Mat;
        string vName = vItem.Icon;
        if (vMat == null || vMat == "" || vMat == "None")
            vMat = "Mat_Object";
        if (vName == null || vName == "" || vName == "None")
            vName = "slot_00000";
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMat, vName, vObject));
        if (vTex != null && vObject.Obj is Texture vTexture)
            vTex.mainTexture = vTexture;
        vObject.Dispose();
    }

    void OnDestroy() {
        Clear();
    }
}
