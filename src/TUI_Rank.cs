/*
 * Builds and drives a ranking screen. BuildUI loads the Panel_Rank prefab from the lobby bundle,
 * finds its sub-panels and labels by path, attaches an OUIRankItemList and an OUIRankDataList to
 * the two list panels along with their row templates, and wires the back button. Callers then fill
 * the player's own row through the Num, Name, Value and ListName properties, whose setters write
 * into the found labels. These setters do nothing before BuildUI or after CloseUI has cleared the
 * labels. SpecialRank changes both the list caption and how Num is formatted, so it should be set
 * before Num.
 */
using System.Collections;
using UnityEngine;
public class TUI_Rank : TUI_Base
{
    private GameObject mPanel_Rank;
    private GameObject mPanel_Select;
    private GameObject mPanel_Main;
    private GameObject mPanel_List1;
    private GameObject mPanel_List2;
    private UILabel mNum;
    private UILabel mName;
    private UILabel mValue;
    private UILabel mText;
    private OUISymbol[] mSymbolAry;
    private OUIRankItemList mRankItemList;
    private OUIRankDataList mRankDataList;
    private bool mSpecialRank;
    private UILabel mListName;
    public const int String_Num = 45551;
    public OUISymbol[] SymbolAry
    {
        get
        {
            return mSymbolAry;
        }
    }
    public OUIRankItemList RankItemList
    {
        get
        {
            return mRankItemList;
        }
    }
    public OUIRankDataList RankDataList
    {
        get
        {
            return mRankDataList;
        }
    }
    /// <summary>
    /// Getters read the labels directly, so they need a finished BuildUI; setters go through the
    /// null-checked Set methods below.
    /// </summary>
    public string Num
    {
        get
        {
            return mNum.text;
        }
        set
        {
            SetNum(value);
        }
    }
    public string Name
    {
        get
        {
            return mName.text;
        }
        set
        {
            SetName(value);
        }
    }
    public string Value
    {
        get
        {
            return mValue.text;
        }
        set
        {
            SetValue(value);
        }
    }
    public string Text
    {
        get
        {
            return mText.text;
        }
        set
        {
            SetText(value);
        }
    }
    public string ListName
    {
        get
        {
            return mListName.text;
        }
        set
        {
            SetListName(value);
        }
    }
    /// <summary>
    /// Setting this also rewrites ListName at once, but the current Num text is not reformatted, so
    /// set this first and Num after.
    /// </summary>
    public bool SpecialRank
    {
        get
        {
            return mSpecialRank;
        }
        set
        {
            SetSpeicalRank(value);
        }
    }
    public TUI_Rank(TUIMgr vUIMgr , eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr , vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Rank = null;
        mPanel_Select = null;
        mPanel_Main = null;
        mPanel_List1 = null;
        mPanel_List2 = null;
        mNum = null;
        mName = null;
        mValue = null;
        mText = null;
        mSymbolAry = null;
        mRankItemList = null;
        mRankDataList = null;
        mListName = null;
    }
    /// <summary>
    /// Clears every cached reference before the base close; mSpecialRank is not reset, so a later
    /// BuildUI starts with the last value.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Rank = null;
        mPanel_Select = null;
        mPanel_Main = null;
        mPanel_List1 = null;
        mPanel_List2 = null;
        mNum = null;
        mName = null;
        mValue = null;
        mText = null;
        mSymbolAry = null;
        mRankItemList = null;
        mRankDataList = null;
        mListName = null;
        base.CloseUI();
    }
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        
        // The loading overlay stays up across both yields and is hidden further down whether or
        // not the prefab loaded.
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        string zRes = Const_Common.GetLobbyBundle(eBundleKind.None);

       

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zRes, "Panel_Rank", vObject));
        mPanel_Rank = vObject.Obj as GameObject;
        if (mPanel_Rank != null)
        {
            AddToBone(mPanel_Rank, "", eBone.Orginal);
            
            // All lookups are full paths from the prefab root, so renaming any node inside
            // Panel_Rank breaks the matching field.
            mPanel_Select = FindChild("Panel_Rank/Panel_Select");
            mPanel_Main = FindChild("Panel_Rank/Panel_Main");
            mPanel_List1 = FindChild("Panel_Rank/Panel_Select/Panel_List");
            mPanel_List2 = FindChild("Panel_Rank/Panel_Main/Container_Info/Panel_List");
            
            mNum = FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Rank").GetComponent<UILabel>();
            mName = FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Name").GetComponent<UILabel>();
            mValue = FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Value").GetComponent<UILabel>();
            mListName = FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Value/Rank/Value").GetComponent<UILabel>(); 
            // The item list sits under Panel_Select and the data list under Panel_Main; each takes
            // its row template from a direct child of Panel_Rank.
            mRankItemList = mPanel_List1.AddComponent<OUIRankItemList>();
            mRankItemList.Item = FindChild("Panel_Rank/Item_Select");
           
            mRankDataList = mPanel_List2.AddComponent<OUIRankDataList>();
            mRankDataList.Item = FindChild("Panel_Rank/Item_Info");

            OnUIClick("Panel_Rank/Button_Back", Button_Back);
            SetWords();                       
        }

        
        // These steps run even when the prefab failed to load, so the loading overlay is still
        // removed.
        SetEventMask(mPanel_Rank);
        SetDepth(mShell);                   
        mUIMgr.HideLoading(mShell);          
        // Pushes the whole shell back 200 units along z.
        mShell.Transform.localPosition = new Vector3(0f, 0f, 200f);
        vObject.Dispose();
    }
    private void SetWords()
    {
        FindChild("Panel_Rank/Item_Info/Button/Word").GetComponent<UILabel>().text = Const_Common.GetDataString(45557);
    }
    private void SetNum(string vNum)
    {
        if (mNum != null)
        {
            // In special-rank mode the text is shown exactly as given; otherwise it goes through
            // string.Format with data string 45558 as the template.
            if (mSpecialRank)
            {
                mNum.text = vNum;
                return;
            }

            mNum.text = string.Format(Const_Common.GetDataString(45558) , vNum);
        }
    }
    private void SetName(string vName)
    {
        if (mName != null)
        {
            mName.text = vName;
        }
    }
    private void SetValue(string vValue)
    {
        if (mValue != null)
        {
            mValue.text = vValue;
        }
    }
    private void SetText(string vText)
    {
    }
    private void SetListName(string vListName)
    {
        if (mListName != null)
        {
            mListName.text = vListName;
        }
    }
 
    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
    /// <summary>
    /// Stores the flag and picks one of two data strings for the list caption; the caption reaches
    /// the screen through ListName, which skips the write if BuildUI has not found the label.
    /// </summary>
    private void SetSpeicalRank(bool vBool)
    {
        mSpecialRank = vBool;
        if (mSpecialRank)
        {
            ListName = Const_Common.GetDataString(45556);
        }
        else
        {

            ListName =  Const_Common.GetDataString(45552);
        }
    }
}
