/*
 * Shows the download screen and runs the startup download sequence. BuildUI loads the
 * Panel_Download bundle and binds its slider, label and background. It then waits until
 * GameInfo.GameMgr.CheckBundleOK turns true before running HTTP setup, the lobby base download and
 * a game download for each GameDownloadCheck entry that CheckGame accepts. It finishes by loading
 * the "datas" JSON, the no-head picture and the gold coins, then opens the Login UI. While that
 * coroutine runs, Update reads HTTPMgr's counters every frame to draw the percentage and the
 * kilobytes.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 網路 UI
/// </summary>
public class TUI_HTTP : TUI_Base
{
    private GameObject mPanel_Download = null;
    /// <summary>
    /// mSlider and mProgress are found together from the same panel, so Update checks only
    /// mProgress before writing to both.
    /// </summary>
    private UISlider mSlider = null;
    private UILabel mProgress = null;
    private UITexture mBackground = null;

    private TAudio mAudClip_Logo;

    public TUI_HTTP(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Download = null;
        mSlider = null;
        mProgress = null;
        mBackground = null;

        mAudClip_Logo = null;
    }

    // Close UI
    public override void CloseUI()
    {
        mPanel_Download = null;
        mSlider = null;
        mProgress = null;
        mBackground = null;

        mAudClip_Logo = null;

        base.CloseUI();
    }

    /// <summary>
    /// 入場畫面
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        // The loading overlay covers only the panel load; it is hidden before the download waits
        // so that the progress bar stays visible.
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        string vPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Download", vObject));
        mPanel_Download = vObject.Obj as GameObject;
        if (mPanel_Download != null)
        {
            AddToBone(mPanel_Download, "", eBone.Orginal);

            mSlider = mPanel_Download.transform.Find("Slider").GetComponent<UISlider>();
            mProgress = mPanel_Download.transform.Find("Slider/Progress").GetComponent<UILabel>();
            if (GameInfo.GameMgr.Word_Chinese01 != null)
            {
                mProgress.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
            }
            mBackground = mPanel_Download.transform.Find("Background").GetComponent<UITexture>();
        }

        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        // Polls once per frame until the bundle check reports done, so no HTTP work starts before
        // it.
        while (GameInfo.GameMgr.CheckBundleOK == false)
            yield return new WaitForEndOfFrame();

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Load_HTTP());

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.StartDownLoad_Basic(eResData.LOBBY));

        for (int i = 0; i < Const_Common.GameDownloadCheck.Length; i++)
        {
            if (GameInfo.GameMgr.CheckGame(Const_Common.GameDownloadCheck[i]))
            {
                // Each accepted entry is cast to eResData and downloaded in turn. A following
                // entry starts only after the previous download finishes.
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.StartDownload_Game(GameInfo.Lang, (eResData)Const_Common.GameDownloadCheck[i]));

                if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
                {
                    // An ERROR status ends BuildUI at once, so the data load, the coin setup and
                    // the Login UI are all skipped.
                    yield break;
                }
            }
        }

        // Json檔
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vObject, "datas"));

        // 沒有頭像用
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HeadPicMgr.LoadNoHead());

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.GoldCoinMgr.GoldCoins.CreateCoins(100, new Vector3(-400, 210, 0), new Vector3(70, -200, 0)));

        GameInfo.UIMgr.OpenUI(eUI.Login, true);
        // The language texture string is picked by using the numeric value of LangKind as an array
        // index.
        GameInfo.RoleMgr.LanguageString = Const_Common.Langeage_Texture[(int)GameInfo.LangKind];

        vObject.Dispose();
    }

    // 顯示擷取檔案情況
    public override void Update()
    {
        // 判斷LOADING狀態
        if (mProgress != null)
        {
            // Fraction of files done, for example 3 of 12 gives 0.25 and shows "25%".
            float v = (float)GameInfo.HTTPMgr.NowCount / (float)GameInfo.HTTPMgr.TotalCount;
            if ((GameInfo.HTTPMgr.NowCount == 0) && (GameInfo.HTTPMgr.TotalCount == 0))
            {
                // With both counts at zero the float division gives NaN, so the value is forced to
                // 0 instead.
                v = 0;
            }

            mProgress.text = ((int)(v * 100)).ToString() + "%";

            // 改變顯示模式
            float vTotalSize = (float)(GameInfo.HTTPMgr.TotalSize / 1024);
            float vNowSize = (float)(GameInfo.HTTPMgr.NowSize / 1024);
            mProgress.text = mProgress.text + string.Format("({0} KB / {1} KB)", vNowSize.ToString(), vTotalSize.ToString());

            // 特殊判斷
            mSlider.value = v;
        }
    }

    /// <summary>
    /// Closes the HaveBtnMsg dialog and sets mCheckFtp to 1. Button_Two does the same but sets it
    /// to 2.
    /// </summary>
    private void Button_One(object iObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        GameInfo.GameMgr.mCheckFtp = 1;
    }


    private void Button_Two(object iObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        GameInfo.GameMgr.mCheckFtp = 2;
    }
}
