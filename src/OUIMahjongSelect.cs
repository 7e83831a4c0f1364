/*
 * Builds the paged table-selection grid. CreateItem clones one page template per six tables and
 * lays the pages side by side, 650 apart. It then hides the unused slots on the last page,
 * registers each active slot's OUIMahjongSelectInfo with the UI in page and slot order, and sets
 * the title. Awake must have fetched the UI first, since TableCount and the templates are read
 * from it.
 */
using UnityEngine;

public class OUIMahjongSelect : MonoBehaviour
{
    private TUI_MahjongSelect mUI;        // UI系统指针
    private int mPageCount;//总页数
    public int PageCount { get { return mPageCount; } }
    void Awake()
    {
        mUI = (TUI_MahjongSelect)GameInfo.UIMgr.GetUI(eUI.MahjongSelect);
    }

    public void CreateItem()
    {
        mPageCount = CalPage();
        for (int i = 0; i < mPageCount; i++)
        {
            GameObject _item = GameObject.Instantiate(mUI.ItemList) as GameObject;
            _item.transform.parent = mUI.Panel_List.transform;
            _item.transform.localScale = Vector3.one;
            _item.transform.localPosition = new Vector3(i * 650, 0, 0);
            _item.name = i.ToString();
        }
        // _last is the number of used slots on the last page: 14 tables over 3 pages give 6 - (18
        // - 14) = 2, so Slot06 down to Slot03 are hidden.
        int _last = 6 - (mPageCount * 6 - mUI.TableCount);
        for (int i = 6; i > _last; i--)
        {
            mUI.FindChild("Panel_MahjongSelect/Panel_Main/Panel_List/" + (mPageCount - 1).ToString() + "/Slot0"
                + i.ToString()).SetActive(false);
        }
        for (int i = 0; i < mPageCount; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                GameObject _item = mUI.FindChild("Panel_MahjongSelect/Panel_Main/Panel_List/" + i.ToString() + "/Slot0"
                    + (j + 1).ToString());
                // Only active slots are added, so the hidden trailing slots never enter
                // SelectInfo.
                if (_item != null && _item.activeSelf)
                {
                    OUIMahjongSelectInfo _info = _item.GetComponent<OUIMahjongSelectInfo>();
                    mUI.SelectInfo.Add(_info);
                }
            }
        }
        UILabel _Title = mUI.FindChild("Panel_MahjongSelect/Panel_Main/Title/Value").GetComponent<UILabel>();
        _Title.text = Const_Common.GetDataString(65020) + Const_Common.GetDataString(45701);
        _Title.MakePixelPerfect();
    }

    int CalPage()
    {
        int _page = 0;
        // Rounds TableCount / 6 up, with at least one page: 14 tables give 2, then 2.33 > 2 raises
        // it to 3, and 0 tables still give one page.
        _page = mUI.TableCount / 6;
        if (mUI.TableCount / 6.0f > _page)
        {
            _page++;
        }
        if (_page == 0)
            _page = 1;
        return _page;
    }

}
