/*
 * Shows the lobby news entries from Data_News one at a time. BuildUI loads the panel with its
 * buttons hidden, then CheckNews shows the first entry. Each entry's picture loads in a coroutine,
 * which then reveals the back button and uses the entry's ButtonKind to decide whether the enter
 * and "don't show today" buttons appear. The back button steps through the remaining entries, and
 * when none are left ExitAndSetData closes the window and, if the toggle is on, saves the server's
 * day of year.
 */
using System.Text;
using System.Collections;

public class TUI_News : TUI_Base
{
    private UnityEngine.GameObject mPanel_News;                    //面板
    private UnityEngine.GameObject mExit_Btn;                      //離開按鈕
    private UnityEngine.GameObject mEnter_Btn;                     //進入按扭
    private UnityEngine.GameObject mTipTop_Btn;                     //今日不顯示
    private UISprite mTipTop_Sprite;
    private UITexture mTexture;                     //當前Texture

    /// <summary>
    /// mNewsNum counts the entries not yet shown and mNowNews is the index of the next one;
    /// UpdateData moves both by one after each entry is displayed.
    /// </summary>
    private rNews[] mNewsData;
    private int mNewsNum;
    private int mNowNews;

    private ushort mNowButtonKind;
    private string mNowNewsName;
    private string mNowMatName;

    private bool mIsTipTop;                        //是否勾選今日不顯示

    public TUI_News(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_News = null;
        mExit_Btn = null;
        mTexture = null;
        mNewsData = null;
        mEnter_Btn = null;
        mTipTop_Btn = null;
        mTipTop_Sprite = null;
    }

    public override void CloseUI()
    {
        mPanel_News = null;
        mExit_Btn = null;
        mTexture = null;
        mNewsData = null;
        mEnter_Btn = null;
        mTipTop_Btn = null;
        mTipTop_Sprite = null;
        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);

        TResObject zObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //载入主面板
        string zPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_News", zObject, false, true));
        mPanel_News = zObject.Obj as UnityEngine.GameObject;
        if (mPanel_News != null)
        {
            AddToBone(mPanel_News, "", eBone.Orginal);
            mTexture = FindChild("Panel_News/Background").GetComponent<UITexture>();
            mExit_Btn = FindChild("Panel_News/Button_Back").gameObject;
            // All three buttons start hidden; LoadIcon and its helpers reveal them once an entry
            // is displayed.
            mExit_Btn.SetActive(false);
            mEnter_Btn = FindChild("Panel_News/Button_Enter").gameObject;
            mEnter_Btn.SetActive(false);
            mTipTop_Btn = FindChild("Panel_News/OpenTipTop").gameObject;
            mTipTop_Btn.SetActive(false);
            mTipTop_Sprite = FindChild("Panel_News/OpenTipTop/Button_TipTop/Background").GetComponent<UISprite>();
            mTipTop_Sprite.spriteName = "switch_close";
            mIsTipTop = false;

            OnUIClick("Panel_News/Button_Back", Button_Back);
            OnUIClick("Panel_News/Button_Enter", Button_Enter);
            OnUIClick("Panel_News/OpenTipTop/Button_TipTop", Button_TipTop);
        }

        SetEventMask(mPanel_News);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        // After the depth is set, the shell is pushed to a fixed z of -250.
        mShell.Transform.localPosition = new UnityEngine.Vector3(0, 0, -250.0f);
        zObject.Dispose();

        // CheckNews runs after loading finishes and may close this window at once.
        CheckNews();
    }

    /// <summary>
    /// Does nothing until CheckNews has filled mNewsData. With 3 entries, CheckNews shows index 0
    /// and leaves mNewsNum 2 and mNowNews 1. The next two clicks show indexes 1 and 2, and the
    /// fourth click finds mNewsNum 0 and exits.
    /// </summary>
    public void Button_Back(object vObject)
    {
        if (mNewsData == null)
        {
            return;
        }
        //是否為最後一筆
        if (mNewsNum <= 0 || mNowNews > mNewsData.Length)
        {
            ExitAndSetData();
            return;
        }

        SetData(mNowNews);
        // The picture loads asynchronously while the counters move on straight away.
        GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(mNowMatName, mNowNewsName));
        UpdateData();
    }
    //進入指定界面
    private void Button_Enter(object vObject)
    {
        OUIInGame.InGame(mNowButtonKind);
    }

    //是否勾選今日不顯示
    private void Button_TipTop(object vObject)
    {
        // Flips the flag and the sprite between switch_open and switch_close; the flag is only
        // read when the window exits.
        if (mIsTipTop)
        {
            mTipTop_Sprite.spriteName = "switch_close";
            mIsTipTop = false;
        }
        else if (!mIsTipTop)
        {
            mTipTop_Sprite.spriteName = "switch_open";
            mIsTipTop = true;
        }
    }

    /// <summary>
    /// Closes the window first. Only when the toggle is on does it serialize an rGameNews built
    /// from the server's day of year, encode it as UTF-8, and save it as GameNews.txt in BackUp
    /// mode.
    /// </summary>
    private void ExitAndSetData()
    {
        mUIMgr.CloseUI(mUI);
        if (mIsTipTop)
        {
            string zPath = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
            string zFileName = "GameNews.txt";
            int zGetInt = GameInfo.GameMgr.ServerTime.DayOfYear;
            string zString = Tools.SerializeObject(new rGameNews(zGetInt));
            byte[] zBuffer = Encoding.UTF8.GetBytes(zString);
            Tools.Save(zPath, zFileName, zBuffer, (int)eSaveFile.BackUp);              //備份讀存
        }
    }

    //設定新聞介面
    private void CheckNews()
    {
        mNewsData = GameInfo.DataMgr.Data_News.GetNewsData();           //取得總資料
        mNewsNum = 0;                                                        //總數
        mNewsNum = mNewsData.Length;
        // When IOSCheck is set, the count is forced to zero, so the window closes without showing
        // anything.
        if (GameInfo.ClientSW.IOSCheck)                                         //公告功能為false
        {
            mNewsNum = 0;
        }
        if (mNewsNum == 0)
        {
            mUIMgr.CloseUI(mUI);
            return;
        }

        mNowNews = 0;
        SetData(mNowNews);                                                      //設定第一筆
        // If the first entry's picture name is "News_01", the window closes before any picture
        // loads or the counters move.
        if (mNowNewsName == "News_01")
        {
            mUIMgr.CloseUI(mUI);
            return;
        }
        GameInfo.CoroutineMgr.StartCoroutine(LoadIcon(mNowMatName, mNowNewsName));
        UpdateData();
    }

    //讀新聞圖Texture
    private IEnumerator LoadIcon(string vMatName, string vIconName)
    {
        // A null or empty picture name loads nothing; the back button is still shown so the user
        // can leave this entry.
        if (vIconName == null || vIconName == "")
        {
            mExit_Btn.SetActive(true);                                  //開啟退出按扭功能
            yield break;
        }

        TResObject vObject = new TResObject();
        string zPath = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(zPath, vMatName, vIconName, vObject));
        // If the loaded object is not a Texture2D, the cast yields null and the background texture
        // is cleared.
        mTexture.mainTexture = vObject.Obj as UnityEngine.Texture2D;
        //讀取完判斷按鈕按鍵功能
        mExit_Btn.SetActive(true);                                      //開啟退出按扭功能
        // The enter and toggle buttons are only decided after a picture load. The empty-name path
        // above leaves them as they were for the previous entry.
        SetButtonKind();
        SetTipTopKind();
        vObject.Dispose();
    }
    //設定新聞資料
    private void SetData(int vNowNews)
    {
        // Indexes with the mNowNews field rather than the parameter; every caller passes mNowNews,
        // so the two match.
        mNowNewsName = mNewsData[mNowNews].PicName;
        mNowMatName = mNewsData[mNowNews].MatName;
        mNowButtonKind = mNewsData[mNowNews].ButtonKind;
    }
    //設定今日不顯示介面
    private void SetTipTopKind()
    {
        // Kinds 3 and 902 hide the toggle; every other kind shows it.
        switch (mNowButtonKind)
        {
            case 3:
            case 902:
                mTipTop_Btn.SetActive(false);                       //預設關閉
                break;
            default:
                mTipTop_Btn.SetActive(true);
                break;
        }
    }
    //設定進入按扭介面
    private void SetButtonKind()
    {
        // The enter button appears only for the listed kinds, and Button_Enter hands
        // mNowButtonKind to OUIInGame.InGame.
        switch (mNowButtonKind)
        {
            case 1:
            case 2:
            case 3:
            case 10:
            case 12:
            case 23:
            case 110:
            case 111:
            case 112:
            case 901:
            case 902:
            case 903:
            case 904:
            case 905:
            case 950:
            case 951:
            case 952:
            case 956:
                mEnter_Btn.SetActive(true);                 //打開進入功能
                break;
            default:
                mEnter_Btn.SetActive(false);
                break;
        }
    }

    //更新計數
    private void UpdateData()
    {
        mNewsNum--;
        mNowNews++;
    }
}
