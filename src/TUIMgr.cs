/*
 * Opens, restacks and closes UI screens, keeping each live screen in a dictionary keyed by its
 * name. The static Const_UI.INFO table maps each eUI to a name, a type, a camera, a depth and a
 * rank. OpenUI either restacks a screen that is already open or creates one by reflection and
 * builds it in a coroutine. Requests for three popup kinds that are already showing are queued and
 * replayed by CloseUI. The class also drives the loading bar, the network panel and a filter for
 * repeated bubble messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TUIMgr
{
    private MonoBehaviour mMono;
    /// <summary>
    /// Live screens keyed by name; the depth methods use enumeration order as stacking order, and
    /// MoveToEnd rebuilds the map to put one screen last.
    /// </summary>
    private Dictionary<string, TUI_Base> mUIMap;
    private Dictionary<string, UIAtlas> mAtlasMap;
    /// <summary>
    /// Scratch lists for ResetALL and CloseALL, which collect screens here first because a
    /// Dictionary cannot change while it is being enumerated.
    /// </summary>
    private List<TUI_Base> mTmpContainer1;
    private List<TUI_Base> mTmpContainer2;
    /// <summary>
    /// Pending requests, with their values, for popups that were already showing; OpenStack replays
    /// the first match when that popup closes.
    /// </summary>
    private List<rUI_Stack> mStackContainer;
    private OUIBlurCamera mBlurCamera;
    private eUI mLastPage;
    private eUI mNowPage;
    private string mBeforeBubbleMsg;//重複訊息過濾

    private Vector2 mGameScreenSize = Vector2.zero;
    private Vector2 mGameMovePos = Vector2.zero;

    public MonoBehaviour Mono
    {
        get { return mMono; }
    }
    public OUIBlurCamera BlurCamera
    {
        get { return mBlurCamera; }
        set { this.SetBlurCamera(value); }
    }
    public Dictionary<string, UIAtlas> AtlasMap
    {
        get { return mAtlasMap; }
    }
    public eUI Last
    {
        get { return mLastPage; }
    }
    public eUI Now
    {
        get { return mNowPage; }
    }
    public int UICount
    {
        get { return mUIMap.Count; }
    }
    public int UIStack
    {
        get { return mStackContainer.Count; }
    }
    public eUI LastPage
    {
        get { return this.mLastPage; }
    }
    public eUI NowPage
    {
        get { return this.mNowPage; }
    }
    public Vector2 GameScreenSize
    {
        get { return mGameScreenSize; }
        set { mGameScreenSize = value; }
    }
    public Vector2 GameMovePos
    {
        get { return mGameMovePos; }
        set { mGameMovePos = value; }
    }

    /// <summary>
    /// Loading progress from 0 to 100, raised in Update while LoadingFinish is false and then
    /// finished by RunLoading.
    /// </summary>
    public int Bar = 0;
    bool LoadingFinish = true;
    public TUIMgr(MonoBehaviour vMono)
    {
        GameInfo.UIMgr = this;

        mMono = vMono;
        mUIMap = new Dictionary<string, TUI_Base>();
        mAtlasMap = new Dictionary<string, UIAtlas>();
        mTmpContainer1 = new List<TUI_Base>();
        mTmpContainer2 = new List<TUI_Base>();
        mStackContainer = new List<rUI_Stack>();
        mBlurCamera = null;
        mLastPage = eUI.None;
        mNowPage = eUI.None;
    }

    /// <summary>
    /// CloseALL runs before the maps are dropped, since it needs mUIMap and mTmpContainer2.
    /// </summary>
    public void Free()
    {
        if (GameInfo.UIMgr != null) GameInfo.UIMgr = null;

        if (mMono != null) mMono = null;
        mLastPage = eUI.None;
        mNowPage = eUI.None;

        this.CloseALL();
        if (mUIMap != null)
        {
            this.mUIMap.Clear();
            this.mUIMap = null;
        }
        if (mAtlasMap != null)
        {
            this.mAtlasMap.Clear();
            this.mAtlasMap = null;
        }
        if (mTmpContainer1 != null)
        {
            this.mTmpContainer1.Clear();
            this.mTmpContainer1 = null;
        }
        if (mTmpContainer2 != null)
        {
            this.mTmpContainer2.Clear();
            this.mTmpContainer2 = null;
        }
        if (mStackContainer != null)
        {
            this.mStackContainer.Clear();
            this.mStackContainer = null;
        }
        if (mBlurCamera != null)
        {
            this.mBlurCamera = null;
        }
    }

    /// <summary>
    /// Hidden screens are still ticked. Bar is not tied to any measured progress here; it climbs by
    /// one per frame up to 100 until HideLoading.
    /// </summary>
    public void Update()
    {
        foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
        {
            if (rEnum.Value != null)
            {
                //Hidden時也會Update
                rEnum.Value.Update();
            }
        }

        if(Bar<100 && !LoadingFinish)
        {
            Bar++;
        }
    }

    /// <summary>
    /// Shows the screen, then restacks the screens on its camera so that it ends on top; screens on
    /// any other camera kind are only shown.
    /// </summary>
    private void Update_Depth(TUI_Base vUI)
    {
        this.ShowUI(vUI.UI);
        switch (vUI.CameraKind)
        {
            case eCamera.Main: this.Update_MainDepth(vUI.UI); break;
            case eCamera.Box: this.Update_BoxDepth(vUI.UI); break;
        }
    }
    private void Update_MainDepth(eUI vUI)
    {
        this.Update_MainDepth(this.GetUIName(vUI));
    }
    /// <summary>
    /// Walks the Main-camera screens in map order, skipping the fixed names below and null entries.
    /// Each screen receives the depth returned by the one before it, and the target is held back
    /// and placed with the final value, so it lands above the rest. If vKey is not in the map, the
    /// others are still renumbered.
    /// </summary>
    private void Update_MainDepth(String vKey)
    {
        int rDepth = 0;
        TUI_Base rTUI = null;

        foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
        {
            if (rEnum.Key == "UI_Root")
                continue;
            else if (rEnum.Key == "UI_Loading")
                continue;
            else if (rEnum.Key == "UI_Net")
                continue;
            else if (rEnum.Key == "UI_Frame")
                continue;
            else if (rEnum.Key == "UI_Common")
                continue;
            else if (rEnum.Key == "UI_CommonBox")
                continue;
            else if (rEnum.Key == "UI_Lobby")
                continue;
            if (rEnum.Value == null) continue;
            if (rEnum.Value.CameraKind != eCamera.Main) continue;
            if (vKey == rEnum.Key)
                rTUI = rEnum.Value;
            else
                rDepth = rEnum.Value.Update_Depth(rDepth);
        }

        if (rTUI != null)
        {
            rTUI.Update_Depth(rDepth);
            // Rebuilding the dictionary with this key added last moves the entry to the end, so
            // it stays on top the next time the screens are restacked.
            this.MoveToEnd(vKey, rTUI);
        }
    }
    /// <summary>
    /// Replaces mUIMap with a new dictionary, so it must not run while mUIMap is being enumerated;
    /// both callers invoke it after their loops.
    /// </summary>
    private void MoveToEnd(string vKey, TUI_Base vUI)
    {
        Dictionary<string, TUI_Base> rMap = new Dictionary<string, TUI_Base>();
        foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
        {
            if (rEnum.Key != vKey)
                rMap.Add(rEnum.Key, rEnum.Value);
        }
        rMap.Add(vKey, vUI);
        mUIMap = rMap;
    }
    private void Update_BoxDepth(eUI vUI)
    {
        this.Update_BoxDepth(this.GetUIName(vUI));
    }
    private void Update_BoxDepth(String vKey)
    {
        int rDepth = 0;
        TUI_Base rTUI = null;

        foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
        {
            if (rEnum.Key == "UI_Root")
                continue; 
            else if (rEnum.Key == "UI_Loading")
                continue;
            else if (rEnum.Key == "UI_Net")
                continue;
            else if (rEnum.Key == "UI_Frame")
                continue;
            else if (rEnum.Key == "UI_Common")
                continue;
            else if (rEnum.Key == "UI_CommonBox")
                continue;
            else if (rEnum.Key == "UI_Lobby")
                continue;
            if (rEnum.Value == null) continue;
            if (rEnum.Value.CameraKind != eCamera.Box) continue;
            if (vKey == rEnum.Key)
                rTUI = rEnum.Value;
            else
                rDepth = rEnum.Value.Update_Depth(rDepth);
        }

        if (rTUI != null)
        {
            rTUI.Update_Depth(rDepth);
            this.MoveToEnd(vKey, rTUI);
        }
    }

    /// <summary>
    /// Only these three popups queue repeat requests; for any other screen, a second OpenUI just
    /// restacks it and drops the value.
    /// </summary>
    private bool CheckNeedStack(eUI vUI)
    {
        if (vUI == eUI.BubbleUp)
            return true;
        else if (vUI == eUI.MsgBox_CV_CHV)
            return true;
        else if (vUI == eUI.MsgBox_TC)
            return true;
        else
            return false;
    }
    private void SetBlurCamera(OUIBlurCamera vBlurCamera)
    {
        this.mBlurCamera = vBlurCamera;
    }
    /// <summary>
    /// An unknown eUI gets a placeholder whose UI is eUI.None, which callers test for instead of
    /// null.
    /// </summary>
    private rUI_Base GetInfo(eUI vUI)
    {
        for (int rI = 0; rI < Const_UI.INFO.Length; rI++)
        {
            if (Const_UI.INFO[rI].UI == vUI)
                return Const_UI.INFO[rI];
        }
        return new rUI_Base(eUI.None, string.Empty, null, eCamera.None, -1, -1);
    }
    private string GetUIName(eUI vUI)
    {
        for (int rI = 0; rI < Const_UI.INFO.Length; rI++)
        {
            if (Const_UI.INFO[rI].UI == vUI)
                return Const_UI.INFO[rI].Name;
        }
        return string.Empty;
    }
    private eUI GetUIEnum(string vUIName)
    {
        for (int rI = 0; rI < Const_UI.INFO.Length; rI++)
        {
            if (Const_UI.INFO[rI].Name == vUIName)
                return Const_UI.INFO[rI].UI;
        }
        return eUI.None;
    }
    /// <summary>
    /// A table depth of -1 means computed: the highest MaxDepth now used on the same camera, or 0
    /// if there is none. Unknown screens, and cameras other than Main and Box, give -1.
    /// </summary>
    private int GetDepth(eUI vUI)
    {
        rUI_Base rInfo = GetInfo(vUI);

        if (rInfo.UI == eUI.None)
            return -1;

        if (rInfo.Camera == eCamera.Main)
        {
            if (rInfo.Depth == -1)
                return this.GetMainDepth();
            else
                return rInfo.Depth;
        }
        else if (rInfo.Camera == eCamera.Box)
        {
            if (rInfo.Depth == -1)
                return this.GetBoxDepth();
            else
                return rInfo.Depth;
        }
        else
            return -1;
    }
    /// <summary>
    /// Unlike GetBoxDepth, this also skips UI_Login, so that screen never raises the starting depth
    /// of new Main screens.
    /// </summary>
    private int GetMainDepth()
    {
        int rDepth = 0;

        foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
        {
            if (rEnum.Key == "UI_Root")
                continue;
            else if (rEnum.Key == "UI_Loading")
                continue;
            else if (rEnum.Key == "UI_Net")
                continue;
            else if (rEnum.Key == "UI_Frame")
                continue;
            else if (rEnum.Key == "UI_Common")
                continue;
            else if (rEnum.Key == "UI_CommonBox")
                continue;
            else if (rEnum.Key == "UI_Lobby")
                continue;
            else if (rEnum.Key == "UI_Login")
                continue;
            if (rEnum.Value == null) continue;
            if (rEnum.Value.CameraKind != eCamera.Main) continue;
            if (rDepth < rEnum.Value.MaxDepth) rDepth = rEnum.Value.MaxDepth;
        }

        return rDepth;
    }
    private int GetBoxDepth()
    {
        int rDepth = 0;

        foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
        {
            if (rEnum.Key == "UI_Root") continue;
            if (rEnum.Key == "UI_Loading") continue;
            if (rEnum.Key == "UI_Net") continue;
            if (rEnum.Key == "UI_Frame") continue;
            if (rEnum.Key == "UI_Common") continue;
            if (rEnum.Key == "UI_CommonBox") continue;
            if (rEnum.Key == "UI_Lobby") continue;
            if (rEnum.Value == null) continue;
            if (rEnum.Value.CameraKind != eCamera.Box) continue;
            if (rDepth < rEnum.Value.MaxDepth) rDepth = rEnum.Value.MaxDepth;
        }

        return rDepth;
    }

    /// <summary>
    /// UI_Root is added without a parent. Other screens go under their own camera if they have one,
    /// or else under UI_Root's shell, with position, rotation and scale reset; if UI_Root is not
    /// open, the object stays unparented. The map entry exists before the screen's OpenUI runs.
    /// </summary>
    private void Build(TUI_Base vUI, string vUIName, TShell vShell)
    {
        vShell.Name = vUIName;
        vShell.Hidden = false;
        if (vUIName != "UI_Root")
        {
            TUI_Base rUI = this.GetUI("UI_Root");
            if (rUI != null)
            {
                if (vUI.Camera != null)
                    vShell.Object.transform.parent = vUI.Camera.transform;
                else
                    vShell.Object.transform.parent = rUI.Shell.Transform;

                vShell.Object.transform.localPosition = Vector3.zero;
                vShell.Object.transform.localRotation = Quaternion.Euler(Vector3.zero);
                vShell.Object.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }
        }
        mUIMap.Add(vUIName, vUI);
    }
    /// <summary>
    /// Returns early for a name that is already registered, so Dictionary.Add in Build never meets
    /// a duplicate key. The screen's own enumerator is stepped by hand and each value yielded
    /// again, so the caller's coroutine waits on the same things.
    /// </summary>
    private IEnumerator BuildUI(TUI_Base vUI, string vUIName)
    {
        if (this.GetUI(vUIName) != null) yield break;

        TShell rShell = new TShell(new GameObject(vUIName));
        this.Build(vUI, vUIName, rShell);
        IEnumerator rEnumerator = vUI.OpenUI(rShell);
        while (rEnumerator != null && rEnumerator.MoveNext()) yield return rEnumerator.Current;
    }
    private IEnumerator BuildUI<T>(TUI_Base vUI, string vUIName, T vValue)
    {
        if (this.GetUI(vUIName) != null) yield break;

        TShell rShell = new TShell(new GameObject(vUIName));
        this.Build(vUI, vUIName, rShell);
        IEnumerator rEnumerator = vUI.OpenUI<T>(rShell, vValue);
        while (rEnumerator != null && rEnumerator.MoveNext()) yield return rEnumerator.Current;
    }
    private IEnumerator OpenUI(TUI_Base vUI, string vUIName)
    {
        if (this.GetUI(vUIName) != null)
        {
            this.ShowUI(vUIName);
            yield break;
        }

        IEnumerator rEnumerator = this.BuildUI(vUI, vUIName);
        while (rEnumerator != null && rEnumerator.MoveNext()) yield return rEnumerator.Current;
    }
    private IEnumerator OpenUI<T>(TUI_Base vUI, string vUIName, T vValue)
    {
        if (this.GetUI(vUIName) != null)
        {
            this.ShowUI(vUIName);
            yield break;
        }

        IEnumerator rEnumerator = this.BuildUI<T>(vUI, vUIName, vValue);
        while (rEnumerator != null && rEnumerator.MoveNext()) yield return rEnumerator.Current;
    }

    /// <summary>
    /// An open screen is restacked and shown, and for a queued popup kind the request is stored for
    /// later instead of reopening now. Otherwise the table's Type is created by reflection with
    /// (this, UI, Name, Camera, depth, Rank), so each listed type needs a constructor that takes
    /// those arguments.
    /// </summary>
    public void OpenUI(eUI vUI)
    {
        if (vUI == eUI.None)
            return;

        TUI_Base rUI = this.GetUI(vUI);
        if (rUI != null)
        {
            this.Update_Depth(rUI);
            if (this.CheckNeedStack(vUI))
                this.mStackContainer.Add(new rUI_Stack(vUI, null));
            return;
        }
        rUI_Base rInfo = this.GetInfo(vUI);
        if (rInfo.UI == eUI.None)
        {
            GameInfo.DebugMsg("OpenUI Err " + vUI.ToString());
            return;
        }
        GameInfo.CoroutineMgr.StartCoroutine(this.OpenUI(Activator.CreateInstance(rInfo.Type, this, rInfo.UI, rInfo.Name, rInfo.Camera, this.GetDepth(rInfo.UI), rInfo.Rank) as TUI_Base, rInfo.Name));
    }
    /// <summary>
    /// Same flow as OpenUI(eUI), except that vValue goes to the screen's OpenUI&lt;T&gt; or is
    /// stored with a queued request.
    /// </summary>
    public void OpenUI<T>(eUI vUI, T vValue)
    {
        if (vUI == eUI.None)
            return;

        TUI_Base rUI = this.GetUI(vUI);
        if (rUI != null)
        {
            this.Update_Depth(rUI);
            if (this.CheckNeedStack(vUI))
                this.mStackContainer.Add(new rUI_Stack(vUI, vValue));
            return;
        }
        rUI_Base rInfo = this.GetInfo(vUI);
        if (rInfo.UI == eUI.None)
        {
            GameInfo.DebugMsg("OpenUI Err " + vUI.ToString());
                return;
        }
        GameInfo.CoroutineMgr.StartCoroutine(this.OpenUI<T>(Activator.CreateInstance(rInfo.Type, this, rInfo.UI, rInfo.Name, rInfo.Camera, this.GetDepth(rInfo.UI), rInfo.Rank) as TUI_Base, rInfo.Name, vValue));
    }
    /// <summary>
    /// Only the earliest queued request for vUI is replayed, reopened as object; later ones wait
    /// until that screen closes again.
    /// </summary>
    private void OpenStack(eUI vUI)
    {
        for (int rI = 0; rI < mStackContainer.Count; rI++)
        {
            if (mStackContainer[rI].UI == vUI)
            {
                this.OpenUI<object>(vUI, mStackContainer[rI].Value);
                mStackContainer.RemoveAt(rI);
                return;
            }
        }
    }

    public void CloseUI(eUI vUI)
    {
        this.CloseUI(this.GetUIName(vUI));
    }
    /// <summary>
    /// After closing and removing the screen and unloading unused assets, one queued request for
    /// the same screen is replayed, found by turning the name back into its eUI.
    /// </summary>
    public void CloseUI(String vUIName)
    {
        if (this.GetUI(vUIName) == null)
            return;

        if (mUIMap[vUIName] != null)
            mUIMap[vUIName].CloseUI();
        mUIMap.Remove(vUIName);

        Resources.UnloadUnusedAssets();
        this.OpenStack(this.GetUIEnum(vUIName));
    }
    /// <summary>
    /// The map is emptied before any CloseUI call, and screens then close in reverse map order;
    /// queued requests are left in place.
    /// </summary>
    private void CloseALL()
    {
        foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
        {
            if (rEnum.Value != null)
                mTmpContainer2.Add(rEnum.Value);
        }
        mUIMap.Clear();

        for (int rI = mTmpContainer2.Count - 1; rI >= 0; rI--)
        {
            if (mTmpContainer2[rI] != null)
            {
                mTmpContainer2[rI].CloseUI();
                mTmpContainer2.RemoveAt(rI);
            }
        }
        mTmpContainer2.Clear();

        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Keeps screens whose Rank is at most vRank, in their earlier order, and closes the rest in
    /// reverse. vUI is then opened with false if it is absent; with the default eUI.None nothing
    /// opens, because OpenUI returns at once.
    /// </summary>
    public void ResetALL(int vRank = 0, eUI vUI = eUI.None)
    {
        foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
        {
            if (rEnum.Value.Rank <= vRank)
                mTmpContainer1.Add(rEnum.Value);
            else
            {
                if (rEnum.Value != null)
                    mTmpContainer2.Add(rEnum.Value);
            }
        }
        mUIMap.Clear();

        for (int rI = 0; rI < mTmpContainer1.Count; rI++)
            mUIMap.Add(mTmpContainer1[rI].UIName, mTmpContainer1[rI]);

        for (int rI = mTmpContainer2.Count - 1; rI >= 0; rI--)
        {
            if (mTmpContainer2[rI] != null)
            {
                mTmpContainer2[rI].CloseUI();
                mTmpContainer2.RemoveAt(rI);
            }
        }

        mTmpContainer1.Clear();
        mTmpContainer2.Clear();

        Resources.UnloadUnusedAssets();

        if (this.GetUI(vUI) == null)
            this.OpenUI<bool>(vUI, false);
    }

    public TUI_Base GetUI(eUI vUI)
    {
        if (vUI == eUI.None)
            return null;
        return this.GetUI(this.GetUIName(vUI));
    }
    public TUI_Base GetUI(String vUIName)
    {
        if (mUIMap != null && mUIMap.ContainsKey(vUIName))
            return mUIMap[vUIName];
        else
            return null;
    }

    public void ShowUI(eUI vUI)
    {
        this.ShowUI(this.GetUIName(vUI));
    }
    /// <summary>
    /// Only toggles the shell's Hidden flag; depth stays as it is and Update keeps ticking the
    /// screen.
    /// </summary>
    public void ShowUI(String vUIName)
    {
        if (this.GetUI(vUIName) == null)
            return;

        mUIMap[vUIName].Shell.Hidden = false;
    }

    public void HideUI(eUI vUI)
    {
        this.HideUI(this.GetUIName(vUI));
    }
    public void HideUI(String vUIName)
    {
        if (this.GetUI(vUIName) == null)
            return;

        mUIMap[vUIName].Shell.Hidden = true;
    }

    #region LOADING

    /// <summary>
    /// Bar and LoadingFinish are reset only when showing, but the shell moves to y 10000 in both
    /// cases until HideLoading puts it back at the origin.
    /// </summary>
    public void ShowLoading(TShell vShell,bool vIsShow = true)
    {
        if (vIsShow)
        {
            Bar = 0;
            LoadingFinish = false;
            ShowUI("UI_Loading");
        }
        vShell.Transform.localPosition = new Vector3(0, 10000, 0);
    }
    /// <summary>
    /// Marks loading as finished so Update stops raising Bar, and passes the current value to
    /// RunLoading.
    /// </summary>
    public void HideLoading(TShell vShell)
    {
        LoadingFinish = true;
        GameInfo.CoroutineMgr.StartCoroutine(RunLoading(Bar));
        //UI_Loading   不知道為什麼    localPosition.x一直在移動  所以固定成0
        vShell.Transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Fills Bar to 100 in steps of a tenth of the rest (at least 1), one step every 0.01 s of real
    /// time, then hides UI_Loading. Example: vBar 37 gives step 6, i runs 37, 43 … 97, so 11 steps
    /// run and the last clamps 103 to 100. vBar 95 gives step 0, raised to 1; vBar 100 skips the
    /// loop.
    /// </summary>
    IEnumerator RunLoading(int vBar)
    {
        int mBar = vBar;
        int mSpeed = (100 - mBar) / 10;
        if (mSpeed == 0) mSpeed = 1;

        for (int i = mBar; i < 100; )
        {

            yield return new WaitForSecondsRealtime(0.01f);

            mBar += mSpeed;
            if (mBar > 100) mBar = 100;

            Bar = mBar;
            i += mSpeed;
        }

        yield return new WaitForSecondsRealtime(0.03f);

        HideUI("UI_Loading");
    }

    #endregion

    /// <summary>
    /// If the Net screen is not open, this returns after the show call. vShowPanel false sets alpha
    /// to 0.001 instead of 0, so the panel stays shown but nearly transparent.
    /// </summary>
    public void ShowNet(string vMsg, bool vShowPanel = true, bool vShowBtn = false)
    {
        this.ShowUI("UI_Net");

        TUI_MsgBox rCon = (TUI_MsgBox)GetUI(eUI.Net);
        if (rCon == null)
            return;

        UIPanel t_Panel = rCon.FindChild("Panel_Net").GetComponent<UIPanel>();
        if (t_Panel != null)
        {
            if (vShowPanel)
                t_Panel.alpha = 1.0f;
            else
                t_Panel.alpha = 0.001f;
        }

        OUINet t_Dialog = rCon.FindChild("Panel_Net/Container").GetComponent<OUINet>();
        if (t_Dialog != null)
            t_Dialog.Content = vMsg;
    }

    public void HideNet()
    {

        this.HideUI("UI_Net");
    }

    /// <summary>
    /// Debug text with one line per screen; an empty key prints as UI_Err. An exception is logged
    /// and the text built so far is returned.
    /// </summary>
    public string GetUIPageList()
    {
        string rPageList = "\n";
        try
        {
            foreach (KeyValuePair<string, TUI_Base> rEnum in mUIMap)
            {
                if (rEnum.Key == "")
                    rPageList += string.Format("UI_Err   Camera({0})   IsHidden({1})   Min({2})   Max({3})\n", rEnum.Value.CameraKind, rEnum.Value.Shell.Hidden, rEnum.Value.MinDepth, rEnum.Value.MaxDepth);
                else
                    rPageList += string.Format("{0}   Camera({1})   IsHidden({2})   Min({3})   Max({4})\n", rEnum.Key, rEnum.Value.CameraKind, rEnum.Value.Shell.Hidden, rEnum.Value.MinDepth, rEnum.Value.MaxDepth);
            }
        }
        catch (System.Exception rErr) { GameInfo.DebugMsg(rErr.Message); }

        return rPageList;
    }
    public string GetAtlasList()
    {
        string rList = "\n";
        try
        {
            foreach (KeyValuePair<string, UIAtlas> rEnum in mAtlasMap)
            {
                if (rEnum.Key == "")
                    rList += string.Format("UI_Err   Atlas({0})\n", rEnum.Value.name);
                else
                    rList += string.Format("{0}   \n", rEnum.Key);
            }
        }
        catch (System.Exception rErr) { GameInfo.DebugMsg(rErr.Message); }

        return rList;
    }
    /// <summary>
    /// 重複訊息過濾
    /// </summary>
    /// <param name="vMsg"></param>
    /// <param name="vScale"></param>
    public void BubbleUp_FilterRepeatMsg(string vMsg,float vScale)
    {
        // An identical message is dropped until ClearBeforeMsg, passed to the bubble as its
        // callback, resets the stored text. A different message is always sent to OpenUI, which
        // queues it if a bubble is already showing.
        if (vMsg != mBeforeBubbleMsg)
        {
            mBeforeBubbleMsg = vMsg;
            GameInfo.UIMgr.OpenUI(eUI.BubbleUp, new rUI_BubbleUp(vMsg, vScale, this.ClearBeforeMsg));
        }
    }
    void ClearBeforeMsg()
    {
        mBeforeBubbleMsg = "";
    }

    /// <summary>
    /// The cast result only serves to check that the screen is open before closing it.
    /// </summary>
    public void CheckCloseOnlinePlayerUI()
    {
        if ((TUI_OnlinePlayer)GameInfo.UIMgr.GetUI(eUI.OnlinePlayer) != null)
        {
            GameInfo.UIMgr.CloseUI(eUI.OnlinePlayer);
        }
    }
}
