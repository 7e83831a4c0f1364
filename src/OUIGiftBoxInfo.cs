/*
 * Fills one gift-box row from an rGift: the name comes from the item data, the count is shown as
 * "x" plus the number (3 gives "x3"), and the end time is shown to the minute. The icon is loaded
 * through the list's texture pool, and the Get button hands the gift to OUIGiftBoxList.Button_Get.
 */
using UnityEngine;

/// <summary>
/// One row of the gift box: the gift's item (icon, name, count), until when it can be taken, and a
/// button that takes it.
/// </summary>
public class OUIGiftBoxInfo : OUIBaseInfo
{
    private rGift mGift;            // 禮物
    private UITexture mIcon;        // 道具圖示
    private UILabel mName;          // 道具名稱
    private UILabel mNum;           // 數量
    private UILabel mTime;          // 期限

    public rGift Gift
    {
        get { return mGift; }
        set { SetGift(value); }
    }

    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.GiftBox);
        mIcon = transform.Find("Icon").GetComponent<UITexture>();
        mName = transform.Find("Name").GetComponent<UILabel>();
        mNum = transform.Find("Num").GetComponent<UILabel>();
        mTime = transform.Find("Time").GetComponent<UILabel>();
        mUI.OnUIClick(transform.Find("Button_Get").gameObject, Button_Get);
    }

    private void SetGift(rGift vGift)
    {
        mGift = vGift;

        rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vGift.ItemID);
        mName.text = Const_Common.GetDataGameString(vItem.Name);
        mNum.text = "x" + vGift.ItemNum;
        mTime.text = vGift.EndTime.ToDateTime().ToString("yyyy/MM/dd HH:mm");

        // The old icon is cleared first, so a row given another gift never shows the previous
        // gift's icon while the new one loads or when the new item has none.
        mIcon.mainTexture = null;
        // An icon is requested only when the item names both a material and an icon.
        if (!string.IsNullOrEmpty(vItem.Mat) && !string.IsNullOrEmpty(vItem.Icon) && gameObject.activeInHierarchy)
        {
            string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(vPath, vItem.Mat, vItem.Icon, SetIcon));
        }
    }

    private void SetIcon(Texture vTex)
    {
        // The load finishes frames later, and by then the row may already be destroyed.
        if (mIcon != null)
            mIcon.mainTexture = vTex;
    }

    private void Button_Get(object vObject)
    {
        ((OUIGiftBoxList)List).Button_Get(mGift);
    }
}
