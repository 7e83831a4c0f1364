/*
 * Builds the scratch-select screen's pages from the item count of its UI. CreatItem needs Item
 * assigned first, then computes PageCount and clones Item once per page under the given parent.
 * DeleteObj removes list children by fixed path.
 */
using System;
using UnityEngine;


public class OUIScratchSelect : OUIBaseList
{
    private ushort mPageCount;

    private GameObject mItem;

    public ushort PageCount
    {
        get
        {
            return mPageCount;
        }
    }
    public GameObject Item { set { mItem = value; } }

    public TUI_ScratchSelect UI { get { return GetUI(); } }

    protected override void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.ScratchSelect);
    }


    public void CreatItem(GameObject vParent)
    {
        // Stored so PageCount reports how many pages were built.
        mPageCount = CheckPageCount(UI.Count);

        for (int i = 0; i < mPageCount; i++)
        {
            var tmp = GameObject.Instantiate(mItem);
            tmp.transform.parent = vParent.transform;
            tmp.name = i.ToString();
            // Pages sit 700 units apart on x and are named by index from "0".
            tmp.transform.localPosition = new Vector3(i * 700, 0, 0);
            tmp.transform.localScale = Vector3.one;
        }
    }

    private TUI_ScratchSelect GetUI()
    {
        return mUI as TUI_ScratchSelect;
    }

    /// <summary>
    /// Rounds up to whole pages of nine: 20 gives 20 % 9 = 2, so 20 / 9 + 1 = 3; 18 gives 2; 0
    /// gives 0.
    /// </summary>
    private ushort CheckPageCount(ushort vTotalCount)
    {
        ushort num = (ushort)(vTotalCount % 9);
        if (num > 0)
        {
            num = (ushort)(vTotalCount / 9 + 1);
        }
        else
        {
            num = (ushort)(vTotalCount / 9);
        }

        return num;
    }

    public void DeleteObj()
    {
        // Targets the children named "01" to "09" under the list panel.
        for (int i = 1; i <= 9; i++)
        {
            Destroy(mUI.FindChild("Panel_ScratchSelect/Panel_Main/Panel_List/0" + i.ToString()));
        }
    }
}
