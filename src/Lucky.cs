using System.Collections.Generic;
using UnityEngine;

public class OUILuckyInfo : OUIBaseInfo
{
    private UISprite mBackground1;//选中背景
    private UISprite mBackground2;//未选中背景
    private UITexture mIcon;//图标
    private UILabel mValue;//名字
    private bool mIsSelect;//是否选中
    private int mNum;//编号
    private string mName = string.Empty;//技能名
    private string mText = string.Empty;//技能介绍
    private string mIconName = string.Empty;//图片文件名
    private string mModelName = string.Empty;//模型文件名
    private ushort mEvolutionItem;
    private ushort mEvolutionNum;
    private byte mNowLevel;
    private byte mTopLevel;

    public TUI_UserInfo UI { get { return GetUI(); } }

    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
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

    public string Text
    {
        get { return mText; }
        set { SetText(value); }
    }

    public string IconName
    {
        get { return mIconName; }
        set { SetIconName(value); }
    }

    public string ModelName
    {
        get { return mModelName; }
        set { SetModelName(value); }
    }

    public ushort EvolutionItem
    {
        get { return mEvolutionItem; }
        set { SetEvolutionItem(value); }
    }

    public ushort EvolutionNum
    {
        get { return mEvolutionNum; }
        set { SetEvolutionNum(value); }
    }

    public byte NowLevel
    {
        get { return mNowLevel; }
        set { SetNowLevel(value); }
    }

    public byte TopLevel
    {
        get { return mTopLevel; }
        set { SetTopLevel(value); }
    }

    #region 主要组件
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);
        this.mBackground1 = this.transform.Find("Background1").GetComponent<UISprite>();
        this.mBackground2 = this.transform.Find("Background2").GetComponent<UISprite>();
        this.mIcon = this.transform.Find("Icon").GetComponent<UITexture>();
        this.mValue = this.transform.Find("Value").GetComponent<UILabel>();

        mUI.OnUIClick(gameObject, new OnUIClickEvent(this.Button_Select));
    }

    void OnEnable()
    {
        if (this.mIcon != null)
        {
            this.LoadIcon(this.mIconName, new EVT_SetTex1(this.SetIcon));
        }
    }
    #endregion

    #region 对象方法
    TUI_UserInfo GetUI() { return (TUI_UserInfo)mUI; }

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

        /* 设置查看标签 */
        if (vIsSelect == true)
        {
            if (this.mValue != null)
            {
                this.mValue.text = "[FFFF00]" + this.mName;
            }
        }
        else
        {
            if (this.mValue != null)
            {
                this.mValue.text = "[FFFFFF]" + this.mName;
            }
        }
    }

    void SetNum(int vNum)
    {
        this.mNum = vNum;
    }

    /// <summary>
    /// 文字信息
    /// </summary>
    /// <param name="vName"> 文字信息 </param>
    void SetName(string vName)
    {
        this.mName = vName;
        if (this.mValue != null)
        {
            this.mValue.text = vName;
        }
    }

    void SetText(string vText)
    {
        this.mText = vText;
    }

    void SetIconName(string vIconName)
    {
        this.mIconName = vIconName;
        if (this.mIcon != null)
        {
            this.LoadIcon(this.mIconName, new EVT_SetTex1(this.SetIcon));
        }
    }

    void SetModelName(string vModelName)
    {
        this.mModelName = vModelName;
    }

    void SetEvolutionItem(ushort vEvolutionItem)
    {
        this.mEvolutionItem = vEvolutionItem;
    }

    void SetEvolutionNum(ushort vEvolutionNum)
    {
        this.mEvolutionNum = vEvolutionNum;
    }

    void SetNowLevel(byte vNowLevel)
    {
        this.mNowLevel = vNowLevel;
    }

    void SetTopLevel(byte vTopLevel)
    {
        this.mTopLevel = vTopLevel;
    }

    void SetIcon(Texture vTex)
    {
        if (this.mIcon != null)
            this.mIcon.mainTexture = vTex;
    }

    void LoadIcon(string vName, EVT_SetTex1 vCallback)
    {
        this.mIcon.mainTexture = null;
        if (vName == null || vName == "")
        {
            return;
        }

        string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
#if (UNITY_EDITOR)
        path = "Assets/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
#endif

        if (this.gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(this.LoadTexture(path, "Mat_Luck", vName, vCallback));
        }
    }
    #endregion

    #region UI事件
    // 点击
    void Button_Select(System.Object vObject)
    {
        (this.List as OUILuckyList).Selected = this;
    }
    #endregion
}

public class OUILuckyList : OUIBaseList
{
    private int mSelectIndex = -1;//当前选中
    private OUILuckyInfo mSelected;//选中物体

    public TUI_UserInfo UI { get { return GetUI(); } }

    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    public OUILuckyInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

    #region 主体组件
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);
        this.Bounds = new Vector4(0, -20, 210, 315);
        Direction = eDirection.Vertical;
        ItemCount = 5;
        ItemHeight = 60;
        ItemWidth = 200;
        FixY = 100;
    }

    // Use this for initialization
    protected override void Start()
    {
		base.Start();
		this.Clear();
        int c = GameInfo.DataMgr.Data_LuckEffect.Count;
        List<rLuckEffect> _AddData = new List<rLuckEffect>();
        List<byte> _LevelList = new List<byte>();
        for (int i = 0; i < c; i++)
        {
            rLuckEffect _Data = GameInfo.DataMgr.Data_LuckEffect.GetDataByIndex(i);
            if (CheckLevel(_Data))
            {
                _LevelList.Add(_Data.Level);
            }
            if(CheckAddLuckData(_Data))
            {
                _AddData.Add(_Data);
            }
        }
        for (int i = 0; i < _AddData.Count; i++)
        {
            rLuckEffect _Data = _AddData[i];
			this.Add(new rLuckyItem(false, _Data.ID, _Data.Name, _Data.InfoStr, _Data.Icon, _Data.Model,
                _Data.EvolutionItem, _Data.EvolutionNum, _Data.Level, _LevelList[i]), false);
        }
        Reset();
        for (int i = 0; i < mInfo.Count; i++)
        {
            rLuckyItem _Into = GetInfo<rLuckyItem>(i);
           
            if (GameInfo.RoleMgr.HeadID == _Into.Num)
            {
                Select(i);
                return;
            }
        }
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rLuckyItem vInfo = this.GetInfo<rLuckyItem>(realIndex);
        OUILuckyInfo item = go.GetComponent<OUILuckyInfo>();
        if (item != null)
        {
            item.Index = realIndex;
            item.IsSelect = vInfo.IsSelect;
            item.Num = vInfo.Num;
            item.Name = vInfo.Name;

            item.EvolutionItem = vInfo.EvolutionItem;
            item.EvolutionNum = vInfo.EvolutionNum;

            item.Text = vInfo.Text;
            item.IconName = vInfo.IconName;
            item.ModelName = vInfo.ModelName;
            item.NowLevel = vInfo.NowLevel;
            item.TopLevel = vInfo.TopLevel;
            if (mSelected == null)
            {
                if (item.Index == this.mSelectIndex)
                {
                    this.Selected = item;
                }
            }

            if (mSelected != null)
            {
                if (mSelected.Index != this.mSelectIndex)
                {
                    mSelected = null;
                }
            }
        } 
    }
    #endregion

    #region 对象方法
    TUI_UserInfo GetUI() { return (TUI_UserInfo)mUI; }

    bool CheckLevel(rLuckEffect vData)
    {
        if (vData.EvolutionID == 0)
            return true;
        else
            return false;
    }

    bool CheckAddLuckData(rLuckEffect vData)
    {
        if (vData.Level == (byte)enumLuckyLevel.OneLuck)
        {
            if (vData.EvolutionID == 0 || Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.HeadMark, vData.EvolutionID) == (byte)enumMark.Clear)
            {
                return true;
            }
        }
        else
        {
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.HeadMark, vData.ID) > 0)
            {
                if (vData.EvolutionID == 0 || Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.HeadMark, vData.EvolutionID) == (byte)enumMark.Clear)
                {
                    return true;
                }
            }
        }
        return false;
    }

    void SetSelectIndex(int vSelectIndex)
    {
        if (this.mSelected != null && this.mSelected.Index != vSelectIndex)
        {
            rLuckyItem _Selected = (rLuckyItem)this.mInfo[this.mSelectIndex];
            _Selected.IsSelect = false;
            this.mInfo[this.mSelectIndex] = _Selected;
            this.mSelected.IsSelect = false;
            mSelected = null;
        }

        rLuckyItem _Info = (rLuckyItem)this.mInfo[vSelectIndex];
        _Info.IsSelect = true;
        this.mInfo[vSelectIndex] = _Info;
        this.mSelectIndex = vSelectIndex;
    }

    public void Rcv_LuckyUp(ushort vID)
    {
		int index = this.mSelectIndex;

        //先改数据
        rLuckyItem _oldInfo = GetInfo<rLuckyItem>(index);
        rLuckyItem _Info;
        rLuckEffect _Data = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vID);
        _Info = new rLuckyItem(false, _Data.ID, _Data.Name, _Data.InfoStr, _Data.Icon, _Data.Model,
           _Data.EvolutionItem, _Data.EvolutionNum, _Data.Level, _oldInfo.TopLevel);

        this.mInfo[index] = _Info;
        //先改UI
        OUILuckyInfo item = mSelected != null ? mSelected.GetComponent<OUILuckyInfo>() : null;
        if (item != null)
        {
            item.Index = index;
            item.IsSelect = _Info.IsSelect;
            item.Num = _Info.Num;
            item.Name = _Info.Name;

            item.EvolutionItem = _Info.EvolutionItem;
            item.EvolutionNum = _Info.EvolutionNum;

            item.Text = _Info.Text;
            item.IconName = _Info.IconName;
            item.ModelName = _Info.ModelName;
            item.NowLevel = _Info.NowLevel;
            item.TopLevel = _Info.TopLevel;
        } 
    }

    /// <summary>
    /// 选择物体
    /// </summary>
    /// <param name="vSelected"> 物体 </param>
    void SetSelected(OUILuckyInfo vSelected)
    {
        /* 已经选择,退出 */
        if (this.mSelected != null && this.SelectIndex == vSelected.Index)
        {
            return;
        }

        if (this.mSelected != null)
        {
            rLuckyItem _Selected = (rLuckyItem)this.mInfo[this.mSelectIndex];
            _Selected.IsSelect = false;
            this.mInfo[this.mSelectIndex] = _Selected;
            this.mSelected.IsSelect = false;
        }
        else if (this.mSelectIndex != -1)
        {
            rLuckyItem _Selected = (rLuckyItem)this.mInfo[this.mSelectIndex];
            _Selected.IsSelect = false;
            this.mInfo[this.mSelectIndex] = _Selected;
        }

        rLuckyItem _Info = (rLuckyItem)this.mInfo[vSelected.Index];
        _Info.IsSelect = true;
        this.mInfo[vSelected.Index] = _Info;
        vSelected.IsSelect = true;
        this.SelectIndex = vSelected.Index;
        this.mSelected = vSelected;
    }

    public void Add(rLuckyItem vInfo, bool vIsSort = true)
    {
        if (this.mInfo == null)
        {
            this.mInfo = new List<System.Object>();
        }
        this.mInfo.Add(vInfo);

        if (!this.CheckNeedAddItem())
        {
            if (!this.mWrapContent.isRepeat)
            {
                this.mWrapContent.minIndex = 0;
                this.mWrapContent.maxIndex = this.mInfo.Count - 1;
            }
            return;
        }

        OUILuckyInfo item = Instantiate(this.Item).AddComponent<OUILuckyInfo>();
        item.List = this;
        item.IsSelect = vInfo.IsSelect;
        item.Num = vInfo.Num;
        item.Name = vInfo.Name;
        item.EvolutionItem = vInfo.EvolutionItem;
        item.EvolutionNum = vInfo.EvolutionNum;
        item.Text = vInfo.Text;
        item.IconName = vInfo.IconName;
        item.ModelName = vInfo.ModelName;
        item.NowLevel = vInfo.NowLevel;
        item.TopLevel = vInfo.TopLevel;

        this.Add(item, vIsSort);
    }

    public void Select(int vIndex)
    {
        this.SelectIndex = vIndex;
        this.MoveToItem(vIndex, 10, true);
    }
    #endregion

    #region UI事件

    #endregion


}
