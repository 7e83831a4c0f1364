/*
 * A row in the shop's category list. Awake caches the two background sprites and the name label,
 * and registers a click that makes the owning OUIMarketList select this row. The list fills Kind,
 * Num, Name and IsSelect whenever it creates or recycles the row. When the row is selected, its
 * Num is the value the list hands to the shop list.
 */
using UnityEngine;

public class OUIMarketInfo : OUIBaseInfo
{
    private UISprite mBackground1;//选中背景
    private UISprite mBackground2;//未选中背景
    private UILabel mValue;//名字
    private bool mIsSelect;//是否选中
    private int mKind;//所属用途
    private int mNum;//第几个
    private string mName = string.Empty;//名字

    public TUI_Shop UI { get { return GetUI(); } }

    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }

    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }

    public int Num
    {
        get { return mNum; }
        set { SetNum(value); }
    }

    public string Name
    {
        get { return mName; }
        set { SetName(value); }
    }

    #region 主要组件
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        this.mBackground1 = this.transform.Find("Background1").GetComponent<UISprite>();
        this.mBackground2 = this.transform.Find("Background2").GetComponent<UISprite>();
        this.mValue = this.transform.Find("Name").GetComponent<UILabel>();

        mUI.OnUIClick(gameObject, new OnUIClickEvent(this.Button_Select));
    }
    #endregion

    #region 对象方法
    TUI_Shop GetUI() { return (TUI_Shop)mUI; }

    /// <summary>
    /// 选中 不选中
    /// </summary>
    /// <param name="vIsSelect"> 选中/不选中 状态 </param>
    public void SetIsSelect(bool vIsSelect)
    {
        this.mIsSelect = vIsSelect; /* 记录状态 */
        /* 设置状态, 改变图片 */
        if (this.mBackground1 != null)
        {
            this.mBackground1.gameObject.SetActive(vIsSelect);
        }

        if (this.mBackground2 != null)
        {
            this.mBackground2.gameObject.SetActive(!vIsSelect);
        }
    }

    void SetKind(int vKind)
    {
        this.mKind = vKind;
    }

    void SetNum(int vNum)
    {
        this.mNum = vNum;
    }

    void SetName(string vName)
    {
        this.mName = vName;
        // A name set before Awake is kept in mName but is not displayed, because Awake does not
        // apply it again.
        if (this.mValue != null)
        {
            this.mValue.text = vName;
        }
    }
    #endregion

    #region UI事件
    // 点击
    void Button_Select(System.Object vObject)
    {
        (this.List as OUIMarketList).Selected = this;
    }
    #endregion
}
