/*
 * Fills a reward popup row that has three gift slots, Gift00 to Gift02. Each slot has an icon
 * texture, a count label, a name label and a loading indicator. Awake looks up the slot widgets by
 * name into parallel arrays. SetItemInfo then chooses which slots show from the number of items
 * given, writes the counts, and calls SetItemID to fetch names and start icon loads. Icons load in
 * coroutines on GameInfo.CoroutineMgr and come back through SetIcon with their slot index.
 */
using UnityEngine;

public class OUIPopInfo : OUIBaseInfo
{
    /// <summary>
    /// Slot count; the arrays below are indexed 0..MAX_ITEM-1.
    /// </summary>
    private const int MAX_ITEM = 3;

    private string mValue = string.Empty;

    private GameObject[] mObj;
    private UITexture[] mIcon;
    private UILabel[] mCount;
    private UILabel[] mText;

    private OUILoading[] mLoading;

    private int mItemID;
    private int mItemCount;
    
    public string Value
    {
        set { SetValue(value); }
        get { return (mValue); }
    }

    //--------------------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.ItemList);

        transform.Find("Gift00").gameObject.AddComponent<UIDragScrollView>();     

        // Each array is built only while still null, so it is filled once per instance.
        if (mObj == null)
        {
            mObj = new GameObject[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                // "D2" pads the index to two digits, so slot 1 maps to "Gift01".
                mObj[i] = transform.Find("Gift" + i.ToString("D2")).gameObject;
            }
        }

        // Each slot gets a drag forwarder, so a drag that starts on a gift still scrolls the
        // enclosing view.
        for (int i = 0; i < MAX_ITEM; i++)
        {
            transform.Find("Gift" + i.ToString("D2")).gameObject.AddComponent<UIDragScrollView>();
        }

        if (mIcon == null)
        {
            mIcon = new UITexture[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mIcon[i] = transform.Find("Gift" + i.ToString("D2") + "/Icon/Texture").GetComponent<UITexture>();
            }
        }

        if (mCount == null)
        {
            mCount = new UILabel[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mCount[i] = transform.Find("Gift" + i.ToString("D2") + "/Icon/Count").GetComponent<UILabel>();
            }
        }

        if (mText == null)
        {
            mText = new UILabel[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mText[i] = transform.Find("Gift" + i.ToString("D2") + "/Text").GetComponent<UILabel>();
            }
        }
        
        if (mLoading == null)
        {
            mLoading = new OUILoading[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mLoading[i] = transform.Find("Gift" + i.ToString("D2") + "/Icon/Loading").gameObject.AddComponent<OUILoading>();
            }
        }
    }

    private void SetPosition()
    {
        // Re-centres the visible slots: two items sit at x 125 and 375, and one item at x 250.
        // Other counts keep the prefab positions.
        if (mItemCount == 2)
        {
            mObj[0].transform.localPosition = new Vector3(125,0,0);
            mObj[1].transform.localPosition = new Vector3(375,0,0);
        }
        else if(mItemCount == 1)
        {
            mObj[0].transform.localPosition = new Vector3(250,0,0);
        }
    }

    //--------------------------------------------------------------------
    private void SetItemID(int vItemID, int vIndex)
    {
        var tData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vItemID);

        if (mText[vIndex] != null)
        {
            mText[vIndex].text = Const_Common.GetDataGameString(tData.Name);
        }

        // An item ID of 0 or below still gets its name written but no icon load, and the slot
        // stays blank.
        if (mIcon[vIndex] != null && vItemID > 0)
        {
            LoadIcon(tData.Icon, tData.Mat, new EVT_SetTex2(SetIcon), vIndex);
        }
    }

    public void SetItemInfo(TManItem[] vInfo)
    {
        int tCount = vInfo.Length;

        mItemCount = vInfo.Length;
        
        // A single item uses the middle slot (index 1) and hides the outer two, so no
        // repositioning is needed.
        if (tCount == 1)
        {
            SetItemID(vInfo[0].ID, 1);
            mCount[1].text = vInfo[0].Num.ToString();

            transform.Find("Gift" + 0.ToString("D2")).gameObject.SetActive(false);
            transform.Find("Gift" + 2.ToString("D2")).gameObject.SetActive(false);
        }
        else if (tCount >= 3)
        {
            for (int i = 0; i < 3; i++)
            {
                SetItemID(vInfo[i].ID, i);
                mCount[i].text = vInfo[i].Num.ToString();
            }
        }
        else
        {
            // Handles 0 or 2 items: slots below tCount are filled and the rest hidden, then
            // SetPosition moves the shown ones. With 2 items, slot 2 is hidden and slots 0 and 1
            // move to x 125 and 375.
            for (int i = 0; i < 3; i++)
            {
                if (i < tCount)
                {
                    SetItemID(vInfo[i].ID, i);
                    mCount[i].text = vInfo[i].Num.ToString();
                }
                else
                {
                    mObj[i].gameObject.SetActive(false);
                }
            }

            SetPosition();
        }
    }

    //--------------------------------------------------------------------
    private void SetValue(string vValue) { mValue = vValue; }
    
    private void SetIcon(int vIndex, Texture vTex)
    {
        if (mIcon != null)
        {
            // vIndex is the slot passed to LoadTexture, so the texture lands in the slot that
            // requested it.
            mIcon[vIndex].mainTexture = vTex;
        }
        mLoading[vIndex].IsLoading = false;
    }
    private void LoadIcon(string vName, string vMat, EVT_SetTex2 vCallback, int vIndex)
    {
        // Blanks the slot first, so an empty name or material leaves it clear rather than showing
        // an older icon.
        mIcon[vIndex].mainTexture = null;

        if (vName == null || vName == "")
        {
            return;
        }

        if (vMat == null || vMat == "")
        {
            return;
        }

        mLoading[vIndex].IsLoading = true;
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // Nothing starts while the object is inactive, and the slot keeps its loading flag set.
        if (gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(tPath, vMat, vName, vIndex, vCallback));
        }
    }
}
