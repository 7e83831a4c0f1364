/*
 * Keeps game resource files under persistentDataPath/Resources in step with an HTTP server by
 * comparing MD5 codes from a server manifest against what the device already has, then fetching
 * only the changed entries. There are two flows. The first is Start → HandleDownload →
 * Download_List → MultiDownload → DLMultiLine, which checks against the mRes_Record name→MD5
 * dictionary. The second is StartDownLoad_Basic or StartDownload_Game → MultiDownload_2018 →
 * DLMultiLine_2018, which checks against a whole local manifest held in mLocalList. Both flows
 * fill the shared mRes_Update queue, and one or two download coroutines take entries from it using
 * the mRes_Flag marks. The mNowSize/mTotalSize and count fields they update are what the UI reads
 * for progress. Every public run begins with Init so counters and queues from an earlier run do
 * not leak into the next.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using UnityEngine.UI;

using static SaveDownloader;

/// <summary>
/// Constructing an instance publishes it as GameInfo.HTTPMgr. Free withdraws it, and after Free no
/// download run may be started because the queues and mMono are gone.
/// </summary>
public class THTTPMgr
{
	/// <summary>
	/// Coroutine host for the second flow (MultiDownload_2018, DLMultiLine_2018 and their helpers).
	/// The first flow runs its coroutines on GameInfo.CoroutineMgr instead.
	/// </summary>
	private MonoBehaviour mMono;

	// http 表示
	private const string HTTP_HEADER = "http://";

	// 更新檔
	private List<rResData> mRes_Update;

    /// <summary>
    /// Manifest entries the device is known to hold in the second flow. Cover mode appends to it
    /// and Compare mode rewrites MD5 codes in it. SaveAlreadyDownLoadData serializes it. Init does
    /// not clear it; only StartDownLoad_Basic's compare branch and SetGameDownloadInfo do.
    /// </summary>
    private List<rResData> mLocalList = new List<rResData>();

    // 更新記錄檔
    private Dictionary<string, string> mRes_Record;

    /// <summary>
    /// Length in bytes of every transfer buffer in this class. Each zip Read copies at most this
    /// many bytes, and the extract loops write one such chunk per frame.
    /// </summary>
    private int mSize = 1048576 ;

	// 各種更新檔
	private rHTTPInfo mHTTP;
	/// <summary>
	/// Filled from the JSON that GetIOSData fetches. SetIOSHTTPInfo can also overwrite its two
	/// fields directly.
	/// </summary>
	private rIOSHTTPInfo mIOSHTTP;

	// 目前狀態
	private eHTTP mStatus;

	// 下載遊戲種類
	private eResData mGameKind;

	// 是否取消
	private bool mIsCancel;

	// 下載緩衝
	private byte[] mBuffer;


	// 所有資料的大小
	private long mLSize;

	// 移除遊戲時所要下載的大小
	private long mTotalSize;

	// 目前下載的大小
	private long mNowSize;

	// 所有資料的個數
	private int mLCount;

	// 移除遊戲時所要下載的個數
	private int mTotalCount;

	// 目前下載的個數
	private int mNowCount;

	// 下載開始時間
	private DateTime mTime1 = DateTime.Now;

	// 下載結束時間
	private DateTime mTime2 = DateTime.Now;

	// 更新時的Event
	private EVT_Update mEVT_Update;

	/// <summary>
	/// Claim marks indexed by position in mRes_Update, read and written through Tools.Get_ArrayMark
	/// and Tools.Set_ArrayMark. The line coroutines share one main thread and never yield between
	/// checking a mark and setting it, so two lines cannot claim the same position.
	/// FileDL_Analytics and FileDL_Analytics_2018 clear the marks before each run.
	/// </summary>
	private byte[] mRes_Flag = new byte[64];
	/// <summary>
	/// Number of download coroutines to start. The analytics methods set it to 0 for an empty
	/// queue, 1 for one or two files, and 2 for more.
	/// </summary>
	private byte mMultiLineDL = 1;

	#region Property

	/// <summary>
	/// 目前狀態
	/// </summary>
	public eHTTP Status
	{
		get { return mStatus; }
	}

	/// <summary>
	/// 下載遊戲種類
	/// </summary>
	public eResData GameKind
	{
		get { return mGameKind; }
	}

	/// <summary>
	/// 是否取消
	/// </summary>
	public bool IsCancel
	{
		get { return mIsCancel; }
		// Setting true makes every running download line stop before claiming its next entry. It
		// also makes CheckCanDownload answer true whatever the status.
		set { SetIsCancel(value); }
	}

	/// <summary>
	/// 移除遊戲時所要下載的大小
	/// </summary>
	public long TotalSize
	{
		// MultiDownload and MultiDownload_2018 stop waiting once NowSize reaches this value.
		get { return mTotalSize; }
	}
	/// <summary>
	/// 目前下載的大小
	/// </summary>
	public long NowSize
	{
		get { return mNowSize; }
	}

	/// <summary>
	/// 移除遊戲時所要下載的個數
	/// </summary>
	public int TotalCount
	{
		get { return mTotalCount; }
	}

	/// <summary>
	/// 目前下載的個數
	/// </summary>
	public int NowCount
	{
		get { return mNowCount; }
	}

	/// <summary>
	/// 下載開始時間
	/// </summary>
	public DateTime Time1
	{
		get { return mTime1; }
	}
	/// <summary>
	/// 下載結束時間
	/// </summary>
	public DateTime Time2
	{
		get { return mTime2; }
	}
	/// <summary>
	/// HTTP資訊
	/// </summary>
	public rHTTPInfo HTTP
	{
		get { return mHTTP; }
        set { mHTTP = value; }
	}

    /// <summary>
    /// IOS HTTP資訊
    /// </summary>
    public rIOSHTTPInfo IOSHTTP
    {
        get { return mIOSHTTP; }
    }

    /// <summary>
    /// 設置IOS資訊
    /// </summary>
    public void SetIOSHTTPInfo(string iVersion, string iServerSite)
    {
        // Writes straight into the mIOSHTTP field, so values fetched later by GetIOSData replace
        // these.
        mIOSHTTP.Version = iVersion;
        mIOSHTTP.ServerSite = iServerSite;
    }

    #endregion Property

    #region Constructor

    /// <summary>
    /// These fields have no initializers, so at construction both null checks fall to the branches
    /// that create new collections.
    /// </summary>
    public THTTPMgr(MonoBehaviour vMono)
	{
		GameInfo.HTTPMgr = this;
		mMono = vMono;

		if (mRes_Update != null)
		{
			mRes_Update.Clear();
		}
		else
		{
			mRes_Update = new List<rResData>();
		}

		if (mRes_Record != null)
		{
			mRes_Record.Clear();
		}
		else
		{
			mRes_Record = new Dictionary<string, string>();
		}

		mBuffer = new byte[mSize];
	}

	/// <summary>
	/// 解構
	/// </summary>
	public void Free()
	{
		// Drops the global registration and the collections. Any download started after this finds
		// mRes_Update and mMono null.
		GameInfo.HTTPMgr = null;
		mMono = null;

		if (mRes_Update != null)
		{
			mRes_Update.Clear();
			mRes_Update = null;
		}

		if (mRes_Record != null)
		{
			mRes_Record.Clear();
			mRes_Record = null;
		}
	}

	/// <summary>
	/// 更新
	/// </summary>
	public void Update()
	{
		// Forwards one tick to the progress callback. Start and StartDownload_Game set the
		// callback only for their own run and clear it when they end, so calls outside a run do
		// nothing.
		if (mEVT_Update != null)
		{
			mEVT_Update();
		}
	}

	#endregion Constructor
	#region Private Function

	/// <summary>
	/// 設置初始值
	/// </summary>
	private void Init()
	{
		// Returns the status to NONE so CheckCanDownload allows a new run. mTime1, mLocalList and
		// mRes_Flag are left untouched here; the flag marks are cleared later by the analytics
		// methods.
		mStatus = eHTTP.NONE;
		mGameKind = eResData.NONE;
		mIsCancel = false;

		mLSize = 0;
		mTotalSize = 0;
		mNowSize = 0;

		mLCount = 0;
		mTotalCount = 0;
		mNowCount = 0;

		// Cleared here, so callers must assign the progress callback after Init. Start and
		// StartDownload_Game do it in that order.
		mEVT_Update = null;

		if (mRes_Update != null)
		{
			mRes_Update.Clear();
		}
		else
		{
			mRes_Update = new List<rResData>();
		}
		if (mRes_Record != null)
		{
			mRes_Record.Clear();
		}
		else
		{
			mRes_Record = new Dictionary<string, string>();
		}
	}

    /// <summary>
    /// 設置是否取消
    /// </summary>
    private void SetIsCancel(bool vIsCancel)
	{
		mIsCancel = vIsCancel;
	}

	/// <summary>
	/// Uses mHTTP, so Load_HTTP or the HTTP setter must have supplied server info before any URL is
	/// built.
	/// </summary>
	public string GetHTTPLocation()
	{
		return GetHTTPLocation(mHTTP);
	}
	/// <summary>
	/// 取得網址路徑
	/// </summary>
	/// <param name="vHTTP">http路徑</param>
	/// <returns></returns>
	private static string GetHTTPLocation(rHTTPInfo vHTTP)
	{
		string aIP = vHTTP.IP;
		string aName = vHTTP.Name;
		return HTTP_HEADER + aIP + "/" + aName + "/Android/";
    }

	/// <summary>
	/// 取得語言路徑
	/// </summary>
	/// <param name="vLang">語言</param>
	/// <returns></returns>
	private string GetLangPath(eLang vLang = eLang.NONE)
	{
		// NONE and TW both map to the TW folder. Any other language not listed yields an empty
		// string, so local and remote paths then lack a language folder.
		switch(vLang)
		{
			case eLang.NONE:
				return "TW/";
			case eLang.TW:
				return "TW/";
			case eLang.EN:
				return "EN/";
			default:
				return string.Empty;
		}
    }

	/// <summary>
	/// 取得檔案路徑
	/// </summary>
	/// <param name="vKind">Bundle類別</param>
	/// <returns></returns>
	private string GetResFilePath(eResData vKind)
	{
		return string.Empty;
	}

    public IEnumerator GetIOSData()
    {
        WWW aWWW = null;
        // Repeats the request until a response arrives without error. There is no attempt limit
        // and no pause between attempts beyond the request time itself.
        while (true)
        {
            aWWW = new WWW("http://ws.example/DC_Slot/IOSCheck.aspx");
            yield return aWWW;

            if (aWWW.error != null) continue;

            break;
        }

        // Json
        mIOSHTTP = Tools.DeserializeObject<rIOSHTTPInfo>(aWWW.text);
        // SSL
        mIOSHTTP.ServerSite = "ssltest.example";

        // Releases the request once its text has been parsed.
        aWWW.Dispose();
        yield break;
    }

    public IEnumerator Load_HTTP()
	{
		// Without DataMgr this ends quietly and mHTTP keeps its previous value.
		if (GameInfo.DataMgr == null) yield break;

		var vObject = new TResObject();
		// Loads the packaged HTTPR data from StreamingAssets into vObject, and waits for that load
		// to finish before parsing.
		yield return GameInfo.CoroutineMgr.StartCoroutine(
			GameInfo.DataMgr.LoadData(Application.streamingAssetsPath + "/", "HTTPR", vObject));

		// The bytes are UTF-8 JSON that becomes mHTTP. That object supplies the IP, Name and
		// Version used by every later URL and by the version check.
		string aFtpJson = Encoding.UTF8.GetString(vObject.Data);
        mHTTP = Tools.DeserializeObject<rHTTPInfo>(aFtpJson);
		vObject.Dispose();

	}

	/// <summary>
	/// 讀取下載資訊
	/// </summary>
	/// <param name="vLang">語言</param>
	/// <param name="vKind">Kind</param>
	private void LoadResInfo(eLang vLang, eResData vKind)
	{
		// The record lives at Resources/<lang>Versions/<resource file name for the kind>.
		// HandleDownload's SaveResInfo writes the same path, so a run reads back what the previous
		// run saved.
		string aLangPath = GetLangPath(vLang);
		string aLocalPath = Application.persistentDataPath + "/Resources/" + aLangPath + "Versions/";
		string aFileName = Const_Common.GetResFileName(vKind);
		// When the kind has no file name or no record exists yet, the method returns early.
		// mRes_Record then stays as Init left it, empty, so every entry looks new to
		// CheckNeedUpdate.
		if (aFileName == "") return;

		byte[] aBytes = Tools.Load(aLocalPath, aFileName, 0, false);
		if (aBytes == null) return;
		rMD5Info[] aMD5Infos = Tools.DeserializeObject<rMD5Info[]>(Encoding.UTF8.GetString(aBytes));

		if (mRes_Record != null)
			mRes_Record.Clear();
		else
			mRes_Record = new Dictionary<string, string>();
		// Dictionary.Add throws if the saved record repeats a file name.
		for (int i = 0; i < aMD5Infos.Length; i++)
		{
			mRes_Record.Add(aMD5Infos[i].FlieName, aMD5Infos[i].MD5Code);
		}
	}

	private IEnumerator ILoadResInfo(eLang vLang, eResData vKind, int vXor = 0)
	{
		string aLangPath = GetLangPath(vLang);
		string aLocalPath = Application.persistentDataPath + "/Resources/" + aLangPath + "Versions/";
		string aFileName = Const_Common.GetResFileName(vKind);
		yield break;
	}

	/// <summary>
	/// 記錄下載資訊
	/// </summary>
	/// <param name="vLang">語言</param>
	/// <param name="vKind">Kind</param>
	private void SaveResInfo(eLang vLang, eResData vKind)
	{
		// Uses the same path rule as LoadResInfo, so the saved file is what the next Start reads.
		string aLangPath = GetLangPath(vLang);
		string aLocalPath = Application.persistentDataPath + "/Resources/" + aLangPath + "Versions/";
		string aFileName = Const_Common.GetResFileName(vKind);
		if (aFileName == "") return;

		// Flattens the dictionary into rMD5Info entries in enumeration order. The whole file is
		// rewritten on every call, including the calls after every tenth file in DLMultiLine, so
		// an interrupted run keeps the MD5 codes of the files it finished.
		rMD5Info[] aMD5Infos = new rMD5Info[mRes_Record.Count];
		int aIndex = 0;
		foreach (KeyValuePair<string, string> aPair in mRes_Record)
		{
			aMD5Infos[aIndex].FlieName = aPair.Key;
			aMD5Infos[aIndex].MD5Code = aPair.Value;
			aIndex++;
		}

		string aMD5Json = Tools.SerializeObject(aMD5Infos);
		Tools.Save(aLocalPath, aFileName, Encoding.UTF8.GetBytes(aMD5Json), 0);
	}

	/// <summary>
	/// 取得是否可下載
	/// </summary>
	/// <returns>是否可下載</returns>
	public bool CheckCanDownload()
	{
		// The cancel flag wins over the status. Otherwise downloading is refused while a list
		// fetch (UPDATE) or a file phase (DOWNLOAD) is in progress, and allowed for NONE, OVER and
		// ERROR.
		if (mIsCancel) return true;

		if (mStatus == eHTTP.UPDATE) return false;
		if (mStatus == eHTTP.DOWNLOAD) return false;

		return true;
	}

	/// <summary>
	/// 是否需要更新
	/// </summary>
	/// <param name="vData">更新資料</param>
	/// <returns>是或否</returns>
	private bool CheckNeedUpdate(rResData vData)
	{
		// A file needs fetching when it is a non-zip missing from disk, or when its name is absent
		// from the record, or when the record holds a different MD5. For example, a record of
		// a.bundle→X with an entry for a.bundle carrying Y returns true, while X returns false
		// unless the file is gone.
		string aFullPath = Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName;
		new FileInfo(aFullPath);

		// Zips are not checked on disk because DownLoad_Zip_Ex deletes the archive after
		// extracting it, so only the record tells whether one was installed.
		if (!vData.FileName.EndsWith(".zip"))
		{
            if (!File.Exists(aFullPath))
				return true;
		}

        // A null record is only created here; the method then falls through to false without
        // comparing. The MD5 comparison is case-sensitive.
        if (mRes_Record == null) mRes_Record = new Dictionary<string, string>();
        else
        {
            if (!mRes_Record.ContainsKey(vData.FileName)) return true;
            else if (string.Compare(mRes_Record[vData.FileName], vData.MD5Code, false) != 0) return true;
        }

		return false;
	}

	/// <summary>
	/// 紀錄下載資訊
	/// </summary>
	/// <param name="vData">更新資料</param>
	private void AddDownloadRecord(rResData vData)
	{
		// Inserts or overwrites the MD5 for the entry's file name. The download helpers call this
		// only after the file has been saved or extracted, so the record follows what is on disk.
		if (mRes_Record == null)
		{
			mRes_Record = new Dictionary<string, string>();
			mRes_Record.Add(vData.FileName, vData.MD5Code);
		}
		else
		{
			if (mRes_Record.ContainsKey(vData.FileName))
			{
				if (string.Compare(mRes_Record[vData.FileName], vData.MD5Code, false) != 0)
				{
					mRes_Record[vData.FileName] = vData.MD5Code;
				}
			}
			else
			{
				mRes_Record.Add(vData.FileName, vData.MD5Code);
			}
		}
	}

	/// <summary>
	/// 計算所需時間
	/// </summary>
	/// <returns>剩餘時間</returns>
	public string ComputeNeedTime()
	{
		// Outside the DOWNLOAD phase, or before any bytes are counted, the estimate is zero, which
		// also avoids dividing by zero below.
		if (mStatus != eHTTP.DOWNLOAD) return "00 Min 00 Sec";
		if (mNowSize == 0) return "00 Min 00 Sec";

		// The projected total time is elapsed × total / done, and the remaining time is that minus
		// elapsed. For example, 25 of 100 MB after 60 s projects 240 s and leaves 180 s, shown as
		// "03 Min 00 Sec". Only the minute and second parts are printed, so 65 minutes shows as
		// 05.
		long aTickNow = DateTime.Now.Ticks;
		long aPassTicks = aTickNow - mTime1.Ticks;
		long aWaitTick = mTotalSize * aPassTicks / mNowSize;
		TimeSpan aSpan = new TimeSpan(aWaitTick - aPassTicks);

		return string.Format("{0} Min {1} Sec",
			aSpan.Minutes.ToString("D2"),
			aSpan.Seconds.ToString("D2"));
	}

    #endregion Private Function


    //=======================================================================
    //*-*-*-*-*-*-*-*-*-*-* 資訊相關 *-*-*-*-*-*-*-*-*-*-*    
    #region 下載遊戲資源
    /// <summary>
    /// 開始下載
    /// </summary>
    /// <param name="vLang">語言</param>
    /// <param name="vKind">Bundle類別</param>
    /// <param name="vEVT_Finish">完成下載的Event</param>
    /// <param name="vEVT_Update">下載中的Event</param>
    /// <param name="vEVT_Error">遊戲下載錯誤的Event</param>
    public IEnumerator Start(
		eLang vLang, eResData vKind, EVT_Result vEVT_Finish, EVT_Update vEVT_Update, EVT_Result vEVT_Error)
	{
		// vObject carries the error flag across HandleDownload and is disposed at the end of this
		// method.
		var vObject = new TResObject();

		Init();

		mEVT_Update = vEVT_Update;
		// The record must be loaded before HandleDownload builds the queue, or CheckNeedUpdate
		// would treat every entry as new.
		LoadResInfo(vLang, vKind);	// 讀取記錄
		yield return GameInfo.CoroutineMgr.StartCoroutine(
			HandleDownload(vObject, vLang, vKind));
		// HandleDownload leaves its retry loop only after the list succeeds. Afterwards the only
		// step that receives vObject is the data reload in its ResetData branch.
		if (vObject.IsErr)	// 判斷是否有誤
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60259), null));

			if (vEVT_Error != null)
				vEVT_Error(vKind);
		}
		else
		{
			// Only a run that ended without error is registered with GameMgr.
			GameInfo.GameMgr.Add_Game(vLang, vKind);	// 增加遊戲記錄

			if (vEVT_Finish != null) vEVT_Finish(vKind);	// 交給外面做
		}

		// From here on Update no longer forwards ticks.
		mEVT_Update = null;
		vObject.Dispose();
	}

	/// <summary>
	/// 處理下載
	/// </summary>
	/// <param name="vObject">回傳物件(IsErr)</param>
	/// <param name="vLang">語言</param>
	/// <param name="vKind">Bundle類別</param>
	/// <returns></returns>
	private IEnumerator HandleDownload(TResObject vObject, eLang vLang, eResData vKind)
	{
		// vObject is cleared here, and Download_List clears it again on each attempt.
		vObject.Clear();

		// Any list failure, including an empty file name or a version mismatch, is retried after a
		// bubble message and a two-second wait. There is no attempt limit.
		while (true)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(Download_List(vObject, vLang, vKind));
			yield return new WaitForEndOfFrame();
			if (!vObject.IsErr) break;

			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60260), "[FFFF00]", 1.0f);
			yield return new WaitForSeconds(2.0f);
		}

		// DOWNLOAD status and the start time are set only once the queue exists. ComputeNeedTime
		// measures elapsed time from this moment.
		mStatus = eHTTP.DOWNLOAD;
		mGameKind = vKind;
		mTime1 = DateTime.Now;
		GameInfo.DebugMsg("Download start!");

		// Clears the claim marks and picks the line count before MultiDownload starts the lines.
		mMultiLineDL = FileDL_Analytics();
		yield return GameInfo.CoroutineMgr.StartCoroutine(MultiDownload(vLang, vKind));

		// With nothing to fetch, progress is set to the full manifest so the UI shows completion.
		// For example, 5 entries totalling 40 MB give NowSize = TotalSize = 40 MB and both counts
		// = 5.
		if (mRes_Update.Count == 0)
		{
			mTotalSize = mLSize;
			mNowSize = mLSize;
			mTotalCount = mLCount;
			mNowCount = mLCount;
		}

		GameInfo.DebugMsg("Download over!");
		mTime2 = DateTime.Now;
		TimeSpan aSpan = new TimeSpan(mTime2.Ticks - mTime1.Ticks);
		GameInfo.DebugMsg("Download Time "
				 + aSpan.Hours.ToString() + " Hours "
				 + aSpan.Minutes.ToString() + " Mins "
				 + aSpan.Seconds.ToString() + " Secs "
				 + aSpan.Milliseconds.ToString() + " Msecs");

		// Saves the record only after MultiDownload has returned, so the final record includes
		// every file the lines recorded.
		SaveResInfo(vLang, vKind);	// 記錄每個Bundle的資訊(MD5Code)

		mStatus = eHTTP.OVER;

        //如果玩家是清除資料來這邊下載時 是想重新設置玩家的遊戲設定 所以要重新讀取一次本地端的設定檔
        if (GameInfo.RoleMgr.ResetData)
        {
            GameInfo.RoleMgr.ResetData = false;
            GameInfo.DataMgr.FreeData();
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vObject, "datas"));
            TUI_Login aUILogin = (TUI_Login)GameInfo.UIMgr.GetUI(eUI.Login);
            if (aUILogin != null)
                aUILogin.ResetButton();
        }
	}

	/// <summary>
	/// 下載更新檔
	/// </summary>
	/// <param name="vObject">回傳物件(IsErr)</param>
	/// <param name="vLang">語言</param>
	/// <param name="vKind">Bundle類別</param>
	/// <returns></returns>
	private IEnumerator Download_List(TResObject vObject, eLang vLang, eResData vKind)
	{
		// Builds the remote path Resources/<lang>Versions/<resource file name> under the server
		// location.
		vObject.Clear();

		string aLangPath = GetLangPath(vLang);
		string aHTTPPath = GetHTTPLocation(mHTTP) + "Resources/" + aLangPath + "Versions/";
		string aFileName = Const_Common.GetResFileName(vKind);

		// A kind without a resource file name counts as a failure, which HandleDownload then
		// retries.
		if (aFileName == "")
		{
			vObject.IsErr = true;
			yield break;
		}

		// UPDATE status makes CheckCanDownload refuse a second run while the list is being
		// fetched.
		mStatus = eHTTP.UPDATE;

		//CDN亂碼修正,主要是加上時間亂數讓版本無法存取快取,主要處理LOBBY與GAME的版本檔
		using (WWW vBundle = new WWW(aHTTPPath + aFileName + "?t=" + UnityEngine.Random.value))
		{
			yield return vBundle;

			if (vBundle.error != null)
			{
				GameInfo.DebugMsg(vBundle.error);
				vObject.IsErr = true;
				yield break;
			}

			if (vBundle.isDone)
			{
				// 解析XOR
				byte[] aBytes = Tools.XOR(vBundle.bytes, 0);

				// 解析Josn格式
				rResData[] aResDatas = Tools.DeserializeObject<rResData[]>(Encoding.UTF8.GetString(aBytes));

				// 標頭的版本號跟現在版本號不同的話
				if (aResDatas[0].Version != mHTTP.Version)
				{
					// A mismatch sets ERROR status and shows the message with both versions.
					// HandleDownload then retries the list.
					mStatus = eHTTP.ERROR;
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", string.Format(Const_Common.GetDataString(60261), mHTTP.Version, aResDatas[0].Version), null));
					vObject.IsErr = true;
					yield break;
				}

				if (mRes_Update != null)
				{
					mRes_Update.Clear();
				}
				else
				{
					mRes_Update = new List<rResData>();
				}

                // mLSize and mLCount count every entry in the manifest, while mTotalSize counts
                // only the queued ones. Progress therefore measures only the bytes that will
                // actually be fetched.
                for (int i = 0; i < aResDatas.Length; i++)
                {
                    mLSize += aResDatas[i].FileSize;
                    mLCount++;

                    // For the DATA kind during a reset, CheckNeedResetData queues every entry
                    // whatever its MD5.
                    if (CheckNeedUpdate(aResDatas[i])
                    || CheckNeedResetData(vKind))
                    {
                        mRes_Update.Add(aResDatas[i]);
                        mTotalSize += aResDatas[i].FileSize;
                    }
                }
            }
			else
			{
				vObject.IsErr = true;
			}

			// TotalCount is the queue length, and DLMultiLine's NowCount counts toward it.
			mTotalCount = mRes_Update.Count;
			GameInfo.DebugMsg("UpdateList");
		}
	}

	/// <summary>
	/// 下載Bundle
	/// </summary>
	/// <param name="vData">下載資料</param>
	/// <param name="vObject">回傳物件(IsErr)</param>
	/// <returns></returns>
	private IEnumerator Download_Bundle(rResData vData, TResObject vObject)
	{
		// Fetches the whole file into memory through WWW and writes it under Resources/<Path>,
		// then records its MD5. On a request error it returns with IsErr set and writes nothing.
		vObject.Clear();

		GameInfo.DebugMsg("Start Download: " + vData.FileName);
        string aHTTPPath = GetHTTPLocation(mHTTP) + "Resources/" + vData.Path + vData.FileName;
        using (WWW vBundle = new WWW(aHTTPPath))
        {
            yield return vBundle;

            if (vBundle.error != null)
            {
                GameInfo.DebugMsg(vData.FileName + " " + vBundle.error);
                vObject.IsErr = true;
                yield break;
            }

            if (vBundle.isDone)
            {
                Tools.Save(Application.persistentDataPath + "/Resources/" + vData.Path, vData.FileName, vBundle.bytes, 0);
                AddDownloadRecord(vData);
            }
            else
            {
                vObject.IsErr = true;
            }
        }
        GameInfo.DebugMsg("End Download: " + vData.FileName);
        // Asks Unity to release assets that are no longer referenced once each file is done.
        Resources.UnloadUnusedAssets();
	}
    #endregion

    #region 單檔式下載器
    /// <summary>
    /// ++++單檔下載器++++ 單檔下載 成功直接紀錄
    /// </summary>
    /// <param name="vData"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    private IEnumerator Download_Bundle_Ex(rResData vData, TResObject vObject)
    {
        vObject.Clear();
        GameInfo.DebugMsg("Start Download: " + vData.FileName);
        // The random query value keeps caches from serving an old copy. The file is written
        // straight to aSavePath by StartDownload instead of being held in memory.
        string aHTTPPath = GetHTTPLocation(mHTTP) + "Resources/" + vData.Path + vData.FileName + "?t=" + UnityEngine.Random.value;
        string aSavePath = Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName;
        AsyncRes aRes = new AsyncRes();
        yield return GameInfo.CoroutineMgr.StartCoroutine(StartDownload(aRes, aHTTPPath, aSavePath, false, 3));

        // The MD5 is recorded only when the transfer finished without error. Otherwise IsErr tells
        // the caller's loop to try again.
        if (aRes.error == null && aRes.isDone)
        {
            AddDownloadRecord(vData);
        }
        else
        {
            GameInfo.DebugMsg(vData.FileName + " " + aRes.error);
            vObject.IsErr = true;
        }
        GameInfo.DebugMsg("End Download: " + vData.FileName);
    }
    #endregion

    #region WWW建立下載 分段解壓縮

    /// <summary>
    /// 下載遊戲的zip，並解壓縮
    /// </summary>
    /// <param name="vData">下載資訊</param>
    /// <param name="vObject">處理物件</param>
    /// <returns></returns>
    private IEnumerator DownLoad_Zip(rResData vData, TResObject vObject)
	{
		// Unlike DownLoad_Zip_Ex, this keeps the downloaded archive on disk next to the extracted
		// files.
		vObject.Clear();

		GameInfo.DebugMsg("Start Download: " + vData.FileName);

		string aHTTPPath = GetHTTPLocation(mHTTP) + "Resources/" + vData.Path + vData.FileName;

		using (WWW vBundle = new WWW(aHTTPPath))
		{
			yield return vBundle;

			if (vBundle.error != null)
			{
				GameInfo.DebugMsg(vData.FileName + " " + vBundle.error);
				vObject.IsErr = true;
				yield break;
			}

			// 解壓縮暫存
			byte[] aBuffer = new byte[mSize];	

			if(vBundle.isDone)
			{
                Tools.Save(Application.persistentDataPath + "/Resources/" + vData.Path, vData.FileName, vBundle.bytes, 0);

                using (FileStream aStream = new FileStream(Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName, FileMode.Open, FileAccess.Read))
                {
                    using (ZipInputStream aZipIn = new ZipInputStream(aStream))
                    {                        
                        ZipEntry aZipEntry = null;
                        // Entry names are joined to Resources/<Path>. For example, a Path of G/
                        // with the entry ../../a resolves above Resources and is skipped.
                        while ((aZipEntry = aZipIn.GetNextEntry()) != null)
                        {
                            aHTTPPath = Application.persistentDataPath + "/Resources/" + vData.Path + aZipEntry.Name;

                            // 解壓位置須在Resources資料夾內
                            if (!IsInsideFolder(aHTTPPath, Application.persistentDataPath + "/Resources/"))
                            {
                                GameInfo.DebugMsg("Skip Entry: " + aZipEntry.Name);
                                continue;
                            }

                            // 找到舊的先刪除(Debug用)
                            if (File.Exists(aHTTPPath))
                            {
                                File.Delete(aHTTPPath);
                            }

                            GameInfo.DebugMsg(aZipEntry.Name);

                            using (FileStream streamWriter = File.Create(aHTTPPath))
                            {
                                while (true)
                                {
                                    // aBuffer.Length的大小是我自己取的
                                    int size = aZipIn.Read(aBuffer, 0, aBuffer.Length);

                                    // 不再讀的話，就跳出
                                    if (size <= 0) break;

                                    // 寫出檔案
                                    streamWriter.Write(aBuffer, 0, size);

                                    //參考示範：http://answers.unity3d.com/questions/551821/infinite-loop-while-unzipping.html
                                    //一定要有下列這行
                                    yield return null;

                                }//while
                                //完成ZIP內的檔案解壓後
                                streamWriter.Close();							
                            }
                            // Yields once more between entries, so even many small entries do not
                            // all finish inside one frame.
                            yield return null;
                        }//while
						aZipIn.Close();
                    }
                    aStream.Close();
                }

                // The archive is recorded only after every entry has been read. A request error
                // returns earlier without recording it.
                AddDownloadRecord(vData);
            }
			else
			{
				vObject.IsErr = true;
			}

            aBuffer = null;	// 釋放記憶體
        }

		GameInfo.DebugMsg("End Download: " + vData.FileName);

        Resources.UnloadUnusedAssets();
    }
    #endregion

    #region WWW建立下載 成功後立即解壓縮
    /// <summary>
    /// ++++單檔下載器++++ 單檔下載 成功後立即解壓縮
    /// </summary>
    /// <param name="vData"></param>
    /// <param name="vObject"></param>
    /// <returns></returns>
    private static bool IsInsideFolder(string vPath, string vFolder)
    {
        // GetFullPath resolves ".." segments in both paths. Adding a trailing separator to the
        // base keeps a sibling such as Resources2 from matching the prefix Resources. The
        // comparison is ordinal and therefore case-sensitive.
        string aFull = Path.GetFullPath(vPath);
        string aBase = Path.GetFullPath(vFolder);
        if (!aBase.EndsWith(Path.DirectorySeparatorChar.ToString()) && !aBase.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            aBase += Path.DirectorySeparatorChar;
        return aFull.StartsWith(aBase, StringComparison.Ordinal);
    }

    /// <summary>
    /// Streams the archive to disk with StartDownload, extracts it in chunks like DownLoad_Zip, and
    /// then deletes the archive. That deletion is why CheckNeedUpdate checks zips only against the
    /// record.
    /// </summary>
    private IEnumerator DownLoad_Zip_Ex(rResData vData, TResObject vObject)
    {
        vObject.Clear();
        GameInfo.DebugMsg("Start Download: " + vData.FileName);

        string aHTTPPath = GetHTTPLocation(mHTTP) + "Resources/" + vData.Path + vData.FileName + "?t=" + UnityEngine.Random.value;
        string aSavePath = Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName;
        AsyncRes aRes = new AsyncRes();

        yield return GameInfo.CoroutineMgr.StartCoroutine(StartDownload(aRes, aHTTPPath, aSavePath, false, 3));

        // 解壓縮暫存
        byte[] aBuffer = new byte[mSize];

        // Extraction runs only after a complete, error-free transfer. Otherwise the archive is
        // left alone and IsErr is set.
        if (aRes.error == null && aRes.isDone)
        {
            using (FileStream aStream = new FileStream(Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName, FileMode.Open, FileAccess.Read))
            {
                using (ZipInputStream aZipIn = new ZipInputStream(aStream))
                {                    
                    ZipEntry aZipEntry = null;
                    while ((aZipEntry = aZipIn.GetNextEntry()) != null)
                    {
                        // 找到舊的先刪除(Debug用)
                        aHTTPPath = Application.persistentDataPath + "/Resources/" + vData.Path + aZipEntry.Name;

                        // 解壓位置須在Resources資料夾內
                        if (!IsInsideFolder(aHTTPPath, Application.persistentDataPath + "/Resources/"))
                        {
                            GameInfo.DebugMsg("Skip Entry: " + aZipEntry.Name);
                            continue;
                        }

                        if (File.Exists(aHTTPPath)) File.Delete(aHTTPPath);

                        GameInfo.DebugMsg(aZipEntry.Name);
                        using (FileStream streamWriter = File.Create(aHTTPPath))
                        {
                            while (true)
                            {
                                // aBuffer.Length的大小是我自己取的
                                int size = aZipIn.Read(aBuffer, 0, aBuffer.Length);

                                // 不再讀的話，就跳出
                                if (size <= 0) break;

                                // 寫出檔案
                                streamWriter.Write(aBuffer, 0, size);

                                //參考示範：http://answers.unity3d.com/questions/551821/infinite-loop-while-unzipping.html
                                //一定要有下列這行
                                yield return null;

                            }//while
                            //完成ZIP內的檔案解壓後
                            streamWriter.Close();                            
                        }
                        yield return null;
                    }//while 繞解壓過程中
                    aZipIn.Close();
                }
                aStream.Close();
            }

            // The archive is removed before its MD5 is recorded. From then on the record alone
            // marks it as installed.
            File.Delete(Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName);

            AddDownloadRecord(vData);            
        }
        else
        {
            GameInfo.DebugMsg(vData.FileName + " " + aRes.error);
            vObject.IsErr = true;
        }
        aBuffer = null; // 釋放記憶體
        GameInfo.DebugMsg("End Download: " + vData.FileName);
    }
    #endregion

    #region 分批多檔下載器
    /// <summary>
    /// 分批多檔下載器
    /// </summary>
    /// <returns></returns>
    private IEnumerator DLMultiLine(eLang vLang, eResData vKind)
    {
        // Each line walks the whole queue from index 0 and takes only unclaimed positions. With
        // two lines they alternate through the queue, each holding the position it claimed.
        var vObject = new TResObject();
        vObject.Clear();

        for (int i = 0; i < mRes_Update.Count; i++)
        {
            // Cancelling stops the line before its next claim. The file in progress still
            // completes.
            if (mIsCancel)
                break;

            if (Tools.Get_ArrayMark(mRes_Flag, i) <= 0)
            {
                Tools.Set_ArrayMark(ref mRes_Flag, i, 1);

                // NowCount shows the highest position claimed so far, not the number of files
                // finished.
                mNowCount = i + 1;
                // Checks again at claim time because the file may have become current since the
                // queue was built. If so, its size is counted as done without downloading.
                if (!CheckNeedUpdate(mRes_Update[i]) && !CheckNeedResetData(vKind))
                {
                    mNowSize += mRes_Update[i].FileSize;
                }
                else
                {
                    // 下載
                    string aUpdatePath = Application.persistentDataPath + "/Resources/" + mRes_Update[i].Path;
                    string aLocalPath = Application.persistentDataPath + "/Resources/" + mRes_Update[i].Path + mRes_Update[i].FileName;
                    // 下載位置須在Resources資料夾內
                    if (!IsInsideFolder(aLocalPath, Application.persistentDataPath + "/Resources/"))
                    {
                        GameInfo.DebugMsg("Skip File: " + mRes_Update[i].FileName);
                        mNowSize += mRes_Update[i].FileSize;
                        continue;
                    }
                    if (!Directory.Exists(aUpdatePath))
                        Directory.CreateDirectory(aUpdatePath);

                    // The old copy is removed before fetching, so a failed transfer never leaves a
                    // stale file that looks current.
                    if (File.Exists(aLocalPath)) File.Delete(aLocalPath);

                    if (mRes_Update[i].FileName.EndsWith(".zip"))
                    {
                        // Retries the same entry after a bubble message and a two-second wait
                        // until the helper clears IsErr. There is no attempt limit.
                        while (true)
                        {
                            yield return GameInfo.CoroutineMgr.StartCoroutine(DownLoad_Zip_Ex(mRes_Update[i], vObject));
                            yield return new WaitForEndOfFrame();

                            if (!vObject.IsErr) break;
                            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60260), "[FFFF00]", 1f);
                            yield return new WaitForSeconds(2f);
                        }
                        // Size is added only after success, so NowSize tracks completed files.
                        mNowSize += mRes_Update[i].FileSize;
                    }
                    else
                    {
                        while (true)
                        {
                            yield return GameInfo.CoroutineMgr.StartCoroutine(Download_Bundle_Ex(mRes_Update[i], vObject));
                            yield return new WaitForEndOfFrame();

                            if (!vObject.IsErr) break;
                            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60260), "[FFFF00]", 1f);
                            yield return new WaitForSeconds(2f);
                        }
                        mNowSize += mRes_Update[i].FileSize;
                    }

                    // Saves the record at every tenth claimed position that needed a download.
                    // Positions skipped as up to date do not trigger a save.
                    if (mNowCount % 10 == 0)
                        SaveResInfo(vLang, vKind);
                }
            }
        }

        vObject.Dispose();
    }

    #endregion

    #region 啟動Zip等多線下載功能
    /// <summary>
    /// 啟動多線下載功能
    /// </summary>
    /// <returns></returns>
    private IEnumerator MultiDownload(eLang vLang, eResData vKind)
    {
        for (int i = 0; i < mMultiLineDL; i++)
        {
            GameInfo.CoroutineMgr.StartCoroutine(DLMultiLine(vLang, vKind));
            yield return new WaitForSeconds(0.01f);
        }

        while (mMultiLineDL > 0)
        {
            if (mNowSize >= TotalSize) break;
            yield return new WaitForEndOfFrame();
        }
    }
    
    /// <summary>
    /// 檔案分配
    /// </summary>
    /// <returns></returns>
    private byte FileDL_Analytics()
    {
        // An empty queue returns 0 before the marks are cleared. Otherwise the marks are reset and
        // one or two lines are chosen.
        if (mRes_Update.Count <= 0) return 0;   //表示無需求
        System.Array.Clear(mRes_Flag, 0, mRes_Flag.Length);

        if (mRes_Update.Count <= 2) return 1;
        else return 2;
    }
    #endregion
    
    //=========================================================================
    //*-*-*-*-*-*-*-*-*-*-* 判斷相關 *-*-*-*-*-*-*-*-*-*-*    
    #region 判斷是否需要更新資料 
    /// <summary>
    /// 判斷是否強制重新下載
    /// </summary>
    /// <param name="vKind">Bundle類別</param>
    /// <returns></returns>
    private bool CheckNeedResetData(eResData vKind)
    {
        // Forces re-download only for the DATA kind while RoleMgr.ResetData is set. HandleDownload
        // clears that flag once the run ends.
        if (vKind == eResData.DATA	// 遊戲種類為Data
            && GameInfo.RoleMgr.ResetData)	// 重置遊戲
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 比對清單下載
    /// <summary>
    /// 下載基本資源(比對Update.txt)
    /// </summary>
    /// <param name="vKind">Bundle類別</param>
    /// <returns></returns>
    public IEnumerator StartDownLoad_Basic(eResData vKind)
    {
        Init();

        // The lobby manifest is Resources/Update.txt at the server location. It is fetched without
        // the random query value used elsewhere.
        string aHTTPPath = GetHTTPLocation() + "Resources/Update.txt";
        UnityWebRequest aRequest = UnityWebRequest.Get(aHTTPPath);
        yield return aRequest.Send();

        // Only a network error ends the run here. The body of any other response is parsed as the
        // manifest.
        if (aRequest.isNetworkError)
        {
            Debug.Log(aRequest.error);
            yield break;
        }

        Debug.Log(aRequest.downloadHandler.text);
        string aFtpJson = Encoding.UTF8.GetString(aRequest.downloadHandler.data);
        rResData[] aServerDatas = Tools.DeserializeObject<rResData[]>(aFtpJson);
        string aLocalPath = Application.persistentDataPath + "/Resources/";

        // Without a local Update.txt every server entry is queued. Cover mode then appends each
        // finished entry to mLocalList.
        if (Tools.Load(aLocalPath, "Update.txt", 0, false) == null)
        {
            // 本地無清單，全部下載
            mRes_Update.Clear();
            for (int i = 0; i < aServerDatas.Length; i++)
            {
                mRes_Update.Add(aServerDatas[i]);
                mLSize += aServerDatas[i].FileSize;
                mLCount++;
                mTotalSize += aServerDatas[i].FileSize;
            }

            mStatus = eHTTP.DOWNLOAD;
            mGameKind = vKind;
            mTime1 = DateTime.Now;
            GameInfo.DebugMsg("Download START: " + vKind.ToString());
            mTotalCount = mRes_Update.Count;

            mMultiLineDL = FileDL_Analytics_2018(mRes_Update.Count);
            yield return mMono.StartCoroutine(MultiDownload_2018(eDownData.Cover, vKind));

            if (mRes_Update.Count == 0)
            {
                mTotalSize = mLSize;
                mNowSize = mLSize;
                mTotalCount = mLCount;
                mNowCount = mLCount;
            }

            GameInfo.DebugMsg("Download OVER: " + vKind.ToString());
            mTime2 = DateTime.Now;
            TimeSpan aSpan = new TimeSpan(mTime2.Ticks - mTime1.Ticks);
            GameInfo.DebugMsg("Download Time "
                     + aSpan.Hours.ToString() + " Hours "
                     + aSpan.Minutes.ToString() + " Mins "
                     + aSpan.Seconds.ToString() + " Secs "
                     + aSpan.Milliseconds.ToString() + " Msecs");

            mStatus = eHTTP.OVER;
            // The server manifest becomes the local one only after all lines finish, so an
            // unfinished run repeats the full download next time.
            Tools.Save(aLocalPath, "Update.txt", Encoding.UTF8.GetBytes(aFtpJson), 0);
            yield break;
        }

        // 讀取本地清單
        mLocalList.Clear();
        byte[] aBytes = Tools.Load(aLocalPath, "Update.txt", 0, false);
        rResData[] aLocalDatas = Tools.DeserializeObject<rResData[]>(Encoding.UTF8.GetString(aBytes));
        for (int i = 0; i < aLocalDatas.Length; i++)
        {
            mLocalList.Add(aLocalDatas[i]);
        }

        // 以Update3的MD5判斷資料是否有變動
        bool aIsChange = false;
        // Only the Update3 entry decides whether anything has changed. If either list lacks
        // Update3, aIsChange stays false and nothing is fetched.
        for (int i = 0; i < aServerDatas.Length; i++)
        {
            for (int j = 0; j < aLocalDatas.Length; j++)
            {
                if (aServerDatas[i].FileName == "Update3" && aLocalDatas[j].FileName == "Update3")
                {
                    aIsChange = aServerDatas[i].MD5Code != aLocalDatas[j].MD5Code;
                    break;
                }
            }
        }

        // Returns with the status still NONE from Init, so CheckCanDownload keeps allowing runs.
        if (!aIsChange) yield break;

        Debug.Log("Data Change");

        mRes_Update.Clear();
        // Queues server entries whose local twin has a different MD5, with Update3 left out, and
        // also queues entries missing locally. For example, server {a:1, b:2, c:3} against local
        // {a:1, b:9} queues b and c. Entries that exist only locally are left untouched.
        for (int i = 0; i < aServerDatas.Length; i++)
        {
            bool aIsNew = true;
            for (int j = 0; j < aLocalDatas.Length; j++)
            {
                if (aServerDatas[i].FileName == aLocalDatas[j].FileName)
                {
                    if (aServerDatas[i].MD5Code != aLocalDatas[j].MD5Code && aServerDatas[i].FileName != "Update3")
                    {
                        mRes_Update.Add(aServerDatas[i]);
                        mLSize += aServerDatas[i].FileSize;
                        mLCount++;
                        mTotalSize += aServerDatas[i].FileSize;
                    }
                    aIsNew = false;
                }
            }

            if (aIsNew)
            {
                mRes_Update.Add(aServerDatas[i]);
                mLSize += aServerDatas[i].FileSize;
                mLCount++;
                mTotalSize += aServerDatas[i].FileSize;
            }
        }

        mStatus = eHTTP.DOWNLOAD;
        mGameKind = vKind;
        mTime1 = DateTime.Now;
        GameInfo.DebugMsg("Download START: " + vKind.ToString());
        mTotalCount = mRes_Update.Count;

        mMultiLineDL = FileDL_Analytics_2018(mRes_Update.Count);
        // Compare mode writes each finished entry's new MD5 onto the matching name in mLocalList.
        yield return mMono.StartCoroutine(MultiDownload_2018(eDownData.Compare, vKind));

        if (mRes_Update.Count == 0)
        {
            mTotalSize = mLSize;
            mNowSize = mLSize;
            mTotalCount = mLCount;
            mNowCount = mLCount;
        }

        GameInfo.DebugMsg("Download OVER: " + vKind.ToString());
        mTime2 = DateTime.Now;
        TimeSpan aCompareSpan = new TimeSpan(mTime2.Ticks - mTime1.Ticks);
        GameInfo.DebugMsg("Download Time "
                 + aCompareSpan.Hours.ToString() + " Hours "
                 + aCompareSpan.Minutes.ToString() + " Mins "
                 + aCompareSpan.Seconds.ToString() + " Secs "
                 + aCompareSpan.Milliseconds.ToString() + " Msecs");

        mStatus = eHTTP.OVER;

        // Replaces the local manifest with the server JSON once the file phase has ended.
        if (File.Exists(aLocalPath + "Update.txt"))
            File.Delete(aLocalPath + "Update.txt");
        Tools.Save(aLocalPath, "Update.txt", Encoding.UTF8.GetBytes(aFtpJson), 0);

        Debug.Log("Download END: " + vKind.ToString());
    }

    /// <summary>
    /// 開始下載遊戲
    /// </summary>
    /// <param name="vLang">語言</param>
    /// <param name="vKind">Bundle類別</param>
    /// <param name="vEVT_Finish">完成下載的Event</param>
    /// <param name="vEVT_Update">下載中的Event</param>
    /// <param name="vEVT_Error">遊戲下載錯誤的Event</param>
    public IEnumerator StartDownload_Game(
        eLang vLang, eResData vKind, EVT_Result vEVT_Finish = null, EVT_Update vEVT_Update = null, EVT_Result vEVT_Error = null)
    {
        // Same result handling as Start, except that the queue is built and downloaded by
        // SetGameDownloadInfo.
        var vObject = new TResObject();

        Init();

        mEVT_Update = vEVT_Update;
        yield return mMono.StartCoroutine(SetGameDownloadInfo(vKind, vObject));
        // SetGameDownloadInfo sets IsErr only when its manifest request hits a network error.
        if (vObject.IsErr)	// 判斷是否有誤
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60259), null));

            if (vEVT_Error != null)
                vEVT_Error(vKind);
        }
        else
        {
            GameInfo.GameMgr.Add_Game(vLang, vKind);	// 增加遊戲記錄

            if (vEVT_Finish != null) vEVT_Finish(vKind);	// 交給外面做
        }

        mEVT_Update = null;
        vObject.Dispose();
    }

    /// <summary>
    /// 檔案分配
    /// </summary>
    /// <param name="iCount">下載個數</param>
    /// <returns></returns>
    private byte FileDL_Analytics_2018(int iCount)
    {
        // Same selection as FileDL_Analytics, but it takes the count from the caller.
        if (iCount <= 0) return 0;   //表示無需求
        System.Array.Clear(mRes_Flag, 0, mRes_Flag.Length);

        if (iCount <= 2) return 1;
        else return 2;
    }

    /// <summary>
    /// 啟動多線下載功能
    /// </summary>
    /// <param name="iKind">清單處理方式</param>
    /// <param name="iResData">Bundle類別</param>
    /// <returns></returns>
    private IEnumerator MultiDownload_2018(eDownData iKind, eResData iResData)
    {
        // Same start-then-poll scheme as MultiDownload, run on mMono.
        for (int i = 0; i < mMultiLineDL; i++)
        {
            mMono.StartCoroutine(DLMultiLine_2018(iKind, iResData));
            yield return new WaitForSeconds(0.01f);
        }

        while (mMultiLineDL > 0)
        {
            if (mNowSize >= TotalSize) break;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// 分批多檔下載器
    /// </summary>
    /// <param name="iKind">清單處理方式</param>
    /// <param name="iResData">Bundle類別</param>
    /// <returns></returns>
    private IEnumerator DLMultiLine_2018(eDownData iKind, eResData iResData)
    {
        // Claims positions through mRes_Flag just as DLMultiLine does. Here FileName already holds
        // the path relative to Resources, and its directory part is the folder to create.
        var vObject = new TResObject();
        vObject.Clear();

        for (int i = 0; i < mRes_Update.Count; i++)
        {
            if (mIsCancel)
                break;

            if (Tools.Get_ArrayMark(mRes_Flag, i) <= 0)
            {
                Tools.Set_ArrayMark(ref mRes_Flag, i, 1);

                mNowCount = i + 1;

                string aUpdatePath = Application.persistentDataPath + "/Resources/" + Path.GetDirectoryName(mRes_Update[i].FileName);
                string aLocalPath = Application.persistentDataPath + "/Resources/" + mRes_Update[i].FileName;
                // 下載位置須在Resources資料夾內
                if (!IsInsideFolder(aLocalPath, Application.persistentDataPath + "/Resources/"))
                {
                    GameInfo.DebugMsg("Skip File: " + mRes_Update[i].FileName);
                    mNowSize += mRes_Update[i].FileSize;
                    continue;
                }
                // Creates the target folder before StartDownload writes into it.
                if (!Directory.Exists(aUpdatePath))
                    Directory.CreateDirectory(aUpdatePath);

                if (File.Exists(aLocalPath)) File.Delete(aLocalPath);

                // Names containing Movie_256 go through zip download and extraction. All other
                // names are streamed as single files.
                if (mRes_Update[i].FileName.Contains("Movie_256"))
                {
                    Debug.Log("Movie");
                    // Retries the same entry every two seconds until IsErr is clear. There is no
                    // attempt limit.
                    while (true)
                    {
                        yield return mMono.StartCoroutine(DownLoad_Zip_Ex(mRes_Update[i], vObject));
                        yield return new WaitForEndOfFrame();

                        if (!vObject.IsErr) break;
                        yield return new WaitForSeconds(2f);
                    }
                    mNowSize += mRes_Update[i].FileSize;
                }
                else
                {
                    while (true)
                    {
                        yield return mMono.StartCoroutine(DownLoadData(mRes_Update[i], vObject));
                        yield return new WaitForEndOfFrame();

                        if (!vObject.IsErr) break;
                        Debug.Log("下載失敗，將自動重新下載");
                        yield return new WaitForSeconds(2f);
                    }
                    mNowSize += mRes_Update[i].FileSize;
                }

                // Cover appends the entry to mLocalList. Compare only rewrites the MD5 of a name
                // already present, so a name new to the local list is not added here.
                if (iKind == eDownData.Compare)
                    SaveDownLoadData(mRes_Update[i].FileName, mRes_Update[i].MD5Code);
                else
                    SaveDownLoadData(mRes_Update[i]);

                // For LOBBY only, every tenth claimed position writes mLocalList to Update.txt. An
                // interrupted run then leaves a manifest that reflects the files finished so far.
                if (mNowCount % 10 == 0 && iResData == eResData.LOBBY)
                    SaveAlreadyDownLoadData(iResData);
            }
        }
    }

    /// <summary>
    /// 取得遊戲下載清單並下載
    /// </summary>
    /// <param name="vKind">Bundle類別</param>
    /// <param name="vObject">回傳物件(IsErr)</param>
    /// <returns></returns>
    private IEnumerator SetGameDownloadInfo(eResData vKind, TResObject vObject)
    {
        vObject.Clear();

        // The game manifest is read from the TW Versions folder, because eLang.NONE maps to TW.
        string aPath = GetHTTPLocation() + "Resources/" + GetLangPath(eLang.NONE) + "Versions/";
        string aName = Const_Common.GetResFileName(vKind);
        // A kind without a resource file name ends quietly without an error flag, so
        // StartDownload_Game treats it as finished.
        if (aName == "") yield break;

        UnityWebRequest aRequest = UnityWebRequest.Get(aPath + aName);
        yield return aRequest.Send();

        if (aRequest.isNetworkError)
        {
            vObject.IsErr = true;
            Debug.Log(aRequest.error);
            yield break;
        }

        string aFtpJson = Encoding.UTF8.GetString(aRequest.downloadHandler.data);
        rResData[] aServerDatas = Tools.DeserializeObject<rResData[]>(aFtpJson);

        aPath = Application.persistentDataPath + "/Resources/" + GetLangPath(eLang.NONE) + "Versions/";
        byte[] aBytes = Tools.Load(aPath, aName, 0, false);
        mLocalList.Clear();

        // Without a local manifest every server entry is queued and downloaded in Cover mode. The
        // server JSON is then saved in place of the local manifest.
        if (aBytes == null)
        {
            // 本地無清單，全部下載
            mRes_Update.Clear();
            for (int i = 0; i < aServerDatas.Length; i++)
            {
                mRes_Update.Add(aServerDatas[i]);
                mLSize += aServerDatas[i].FileSize;
                mLCount++;
                mTotalSize += aServerDatas[i].FileSize;
            }

            mStatus = eHTTP.DOWNLOAD;
            mGameKind = vKind;
            mTime1 = DateTime.Now;
            GameInfo.DebugMsg("Download START: " + vKind.ToString());
            mTotalCount = mRes_Update.Count;

            mMultiLineDL = FileDL_Analytics_2018(mRes_Update.Count);
            yield return mMono.StartCoroutine(MultiDownload_2018(eDownData.Cover, vKind));

            if (mRes_Update.Count == 0)
            {
                mTotalSize = mLSize;
                mNowSize = mLSize;
                mTotalCount = mLCount;
                mNowCount = mLCount;
            }

            GameInfo.DebugMsg("Download OVER: " + vKind.ToString());
            mTime2 = DateTime.Now;
            TimeSpan aSpan = new TimeSpan(mTime2.Ticks - mTime1.Ticks);
            GameInfo.DebugMsg("Download Time "
                     + aSpan.Hours.ToString() + " Hours "
                     + aSpan.Minutes.ToString() + " Mins "
                     + aSpan.Seconds.ToString() + " Secs "
                     + aSpan.Milliseconds.ToString() + " Msecs");

            mStatus = eHTTP.OVER;
            Tools.Save(aPath, aName, Encoding.UTF8.GetBytes(aFtpJson), 0);
            yield break;
        }

        // 讀取本地清單
        rResData[] aLocalDatas = Tools.DeserializeObject<rResData[]>(Encoding.UTF8.GetString(aBytes));
        for (int i = 0; i < aLocalDatas.Length; i++)
        {
            mLocalList.Add(aLocalDatas[i]);
        }

        // Unlike StartDownLoad_Basic there is no Update3 gate here. Every entry with a changed
        // MD5, and every entry missing locally, is queued.
        mRes_Update.Clear();
        for (int i = 0; i < aServerDatas.Length; i++)
        {
            bool aIsNew = true;
            for (int j = 0; j < aLocalDatas.Length; j++)
            {
                if (aServerDatas[i].FileName == aLocalDatas[j].FileName)
                {
                    if (aServerDatas[i].MD5Code != aLocalDatas[j].MD5Code)
                    {
                        mRes_Update.Add(aServerDatas[i]);
                        mLSize += aServerDatas[i].FileSize;
                        mLCount++;
                        mTotalSize += aServerDatas[i].FileSize;
                    }
                    aIsNew = false;
                }
            }

            if (aIsNew)
            {
                mRes_Update.Add(aServerDatas[i]);
                mLSize += aServerDatas[i].FileSize;
                mLCount++;
                mTotalSize += aServerDatas[i].FileSize;
            }
        }

        // The file phase runs only if something was queued, so status and timing stay untouched
        // when all entries are current.
        if (mRes_Update.Count > 0)
        {
            mStatus = eHTTP.DOWNLOAD;
            mGameKind = vKind;
            mTime1 = DateTime.Now;
            GameInfo.DebugMsg("Download START: " + vKind.ToString());
            mTotalCount = mRes_Update.Count;

            mMultiLineDL = FileDL_Analytics_2018(mRes_Update.Count);
            yield return mMono.StartCoroutine(MultiDownload_2018(eDownData.Compare, vKind));

            if (mRes_Update.Count == 0)
            {
                mTotalSize = mLSize;
                mNowSize = mLSize;
                mTotalCount = mLCount;
                mNowCount = mLCount;
            }

            GameInfo.DebugMsg("Download OVER: " + vKind.ToString());
            mTime2 = DateTime.Now;
            TimeSpan aCompareSpan = new TimeSpan(mTime2.Ticks - mTime1.Ticks);
            GameInfo.DebugMsg("Download Time "
                     + aCompareSpan.Hours.ToString() + " Hours "
                     + aCompareSpan.Minutes.ToString() + " Mins "
                     + aCompareSpan.Seconds.ToString() + " Secs "
                     + aCompareSpan.Milliseconds.ToString() + " Msecs");

            mStatus = eHTTP.OVER;
        }

        string aVerPath = Const_Common.GetGameVerPath();
        string aVerName = Const_Common.GetResFileName(vKind);
        if (File.Exists(aVerPath + aVerName))
            File.Delete(aVerPath + "Update.txt");
        // The server manifest is saved under the game version path using the kind's resource file
        // name.
        Tools.Save(aVerPath, aVerName, Encoding.UTF8.GetBytes(aFtpJson), 0);
    }

    /// <summary>
    /// 記錄已下載的檔案
    /// </summary>
    /// <param name="iData">下載資料</param>
    private void SaveDownLoadData(rResData iData)
    {
        // Cover mode simply appends, so the list grows in download order.
        mLocalList.Add(iData);
    }

    /// <summary>
    /// 更新已下載檔案的MD5
    /// </summary>
    /// <param name="iFileName">檔案名稱</param>
    /// <param name="iMD5Code">MD5</param>
    private void SaveDownLoadData(string iFileName, string iMD5Code)
    {
        // Finds the first entry with this name, then reads, changes and writes it back. Writing
        // back is required when rResData is a value type, because the List indexer returns a copy.
        // A name that is not present leaves the list unchanged.
        for (int i = 0; i < mLocalList.Count; i++)
        {
            if (mLocalList[i].FileName == iFileName)
            {
                rResData aData = mLocalList[i];
                aData.MD5Code = iMD5Code;
                mLocalList[i] = aData;
                return;
            }
        }
    }

    /// <summary>
    /// 先行存檔已下載清單
    /// </summary>
    /// <param name="iResData">Bundle類別</param>
    private void SaveAlreadyDownLoadData(eResData iResData)
    {
        // LOBBY data goes to Resources/Update.txt, the same file StartDownLoad_Basic reads as the
        // local manifest. Other kinds go under Versions/.
        string aJson = Tools.SerializeObject(mLocalList.ToArray());
        string aLocalPath = Application.persistentDataPath + "/Resources/";
        Debug.Log("先行存檔");

        if (iResData == eResData.LOBBY)
        {
            Tools.Save(aLocalPath, "Update.txt", Encoding.UTF8.GetBytes(aJson), 0);
            return;
        }

        aLocalPath += "Versions/";
        string aFileName = GetResFilePath(iResData);
        Tools.Save(aLocalPath, aFileName, Encoding.UTF8.GetBytes(aJson), 0);
    }

    /// <summary>
    /// 單檔下載
    /// </summary>
    /// <param name="iFest">下載資料</param>
    /// <param name="iObj">回傳物件(IsErr)</param>
    /// <returns></returns>
    private IEnumerator DownLoadData(rResData iFest, TResObject iObj)
    {
        // The Update3 entry is never fetched as a file. The caller counts it as done.
        if (iFest.FileName == "Update3") yield break;

        // FileName is a path relative to Resources on both server and device. The random query
        // value keeps caches from serving an old copy.
        string aHTTPPath = GetHTTPLocation() + "Resources/" + iFest.FileName + "?t=" + UnityEngine.Random.value;
        string aSavePath = Application.persistentDataPath + "/Resources/" + iFest.FileName;
        GameInfo.DebugMsg("Start Download: " + Path.GetFileName(iFest.FileName));

        AsyncRes aRes = new AsyncRes();
        yield return mMono.StartCoroutine(StartDownload(aRes, aHTTPPath, aSavePath, false, 3));

        // Either an error or an unfinished transfer marks the attempt as failed for
        // DLMultiLine_2018's retry loop.
        if (aRes.error != null || !aRes.isDone)
        {
            Debug.Log(iFest.FileName + " " + aRes.error);
            iObj.IsErr = true;
        }
    }
    #endregion
}
