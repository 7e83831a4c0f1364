/*
 * Shows one symbol or avatar slot by loading icon textures, head pictures, a model or timed
 * effects and placing them into child objects found in Awake. The slot's loading state lives in
 * mLoading.IsLoading: each icon, model and head-picture entry point returns early while it is set,
 * the load coroutines set it, and SetIcon, SetModel, the failure branches, StopPic or Reset clear
 * it. Icon textures are cached by name in mTexPool, which callers can supply through TexPool.
 * Update counts mDelayTime down, and once it runs out with an empty icon and a nonzero player ID,
 * it retries LoadHeadPic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUISymbol : MonoBehaviour
{
    //共用界面
    private TUI_Base mUI;
    /// <summary>
    /// Name/texture pairs that GetTex searches in order; only successful icon loads are added.
    /// </summary>
    private List<rTex> mTexPool;
    private GameObject mOutLine;
    private GameObject mBackground;
    private GameObject mPos;
    private GameObject mModel;
    private UITexture mIcon;
    private OUILoading mLoading;

    //---------------
    private int mGameType;

    /// <summary>
    /// Handles kept so that StopPic and OnDestroy can stop loads that are still running.
    /// </summary>
    private TCoroutine mCoroutineIcon;
    private TCoroutine mCoroutineModel;
    private TCoroutine mCoroutineLoadHead;
    private TCoroutine mCoroutineLoadWeb;
    private TCoroutine mCoroutineSystemBanker;

    /// <summary>
    /// 0 places a model at its own scale; any other value makes SetModel grow it from zero.
    /// </summary>
    private byte mEffectKind;
    /// <summary>
    /// Seconds left before Update may retry a head picture; Awake sets it to 60, and every SetIcon
    /// adds 300.
    /// </summary>
    private float mDelayTime;
    /// <summary>
    /// When nonzero, lets Update call LoadHeadPic for this ID while the icon has no texture.
    /// </summary>
    private int mPlayerID;
    // NGUI UI control
    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }

    public List<rTex> TexPool
    {
        get { return mTexPool; }
        // The setter ignores the value once a pool exists. For example, a list assigned after
        // GetTex has already created an empty pool is dropped.
        set { SetTexPool(value); }
    }

    public int GameType
    {
        get { return mGameType; }
        set { SetGameType(value); }
    }

    public bool IsLoading
    {
        // Reads mLoading, which Awake sets only when a Loading child exists.
        get { return mLoading.IsLoading; }
    }

    public byte EffectKind
    {
        get { return mEffectKind; }
        set { SetEffectKind(value); }
    }

    public float DelayTime
    {
        get { return mDelayTime; }
        set { mDelayTime = value; }
    }
    //玩家ID.
    public int PlayerID
    {
        get { return mPlayerID; }
        set { mPlayerID = value; }
    }

    public UITexture Icon
    {
        get { return mIcon; }
    }
    // Use this for initialization
    private void Awake()
    {
        // Each child is optional. A missing child leaves its field null, and the null checks in
        // later methods then skip it.
        Transform vBackground = transform.Find("Background");
        if (vBackground != null)
        {
            mBackground = vBackground.gameObject;
        }
        Transform vPos = transform.Find("Pos");
        if (vPos != null)
        {
            mPos = vPos.gameObject;
        }
        Transform vIcon = transform.Find("Texture");
        if (vIcon != null)
        {
            mIcon = vIcon.GetComponent<UITexture>();
        }
        Transform vLoading = transform.Find("Loading");
        if (vLoading != null)
        {
            mLoading = vLoading.GetComponent<OUILoading>();
            // A Loading child without the component gets one added, and either way the flag starts
            // false so the first load is not blocked.
            if (mLoading == null)
            {
                mLoading = vLoading.gameObject.AddComponent<OUILoading>();
                mLoading.IsLoading = false;
            }
            else
            {
                mLoading.IsLoading = false;
            }

        }
        // Find returns null when there is no Outline child, so .gameObject throws; the catch logs
        // this and leaves mOutLine null.
        try
        {
            mOutLine = transform.Find("Outline").gameObject;
        }
        catch
        {
            GameInfo.DebugMsg("symbol no outline");
        }

        mDelayTime = 60;
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Example: Awake sets 60, so after about 60 seconds, if the icon is still empty and
        // mPlayerID is set, LoadHeadPic runs every frame. Its loading check turns those calls away
        // until a load finishes. When SetIcon then adds 300, a value of -0.2 becomes 299.8, which
        // pushes the next retry back.
        if (mDelayTime > 0)
        {
            mDelayTime -= Time.deltaTime;
        }
        else if (mDelayTime <= 0 && mIcon != null && mIcon.mainTexture == null && mPlayerID != 0)
        {
            LoadHeadPic(mPlayerID);
        }
    }

    /// <summary>
    /// Stops only the head-picture, web and system-banker coroutines and clears the flag so the
    /// next load can start; icon and model loads keep running.
    /// </summary>
    public void StopPic()
    {
        if (mCoroutineLoadHead != null)
        {
            mCoroutineLoadHead.Stop();
        }
        if (mCoroutineLoadWeb != null)
        {
            mCoroutineLoadWeb.Stop();
        }
        if (mCoroutineSystemBanker != null)
        {
            mCoroutineSystemBanker.Stop();
        }
        if (mLoading != null)
        {
            mLoading.IsLoading = false;
        }
    }

    // Use this for destroy
    private void OnDestroy()
    {
        // These coroutines are started through GameInfo.CoroutineMgr rather than this behaviour,
        // so they are stopped here explicitly.
        if (mCoroutineIcon != null)
        {
            mCoroutineIcon.Stop();
        }
        if (mCoroutineModel != null)
        {
            mCoroutineModel.Stop();
        }
        if (mCoroutineLoadHead != null)
        {
            mCoroutineLoadHead.Stop();
        }
        if (mCoroutineLoadWeb != null)
        {
            mCoroutineLoadWeb.Stop();
        }
        if (mCoroutineSystemBanker != null)
        {
            mCoroutineSystemBanker.Stop();
        }
    }

    /// <summary>
    /// Searches linearly for an exact name match, so the first entry with that name wins. It
    /// returns null when nothing matches and creates an empty pool on first use.
    /// </summary>
    private Texture GetTex(string vName)
    {
        if (mTexPool == null)
        {
            mTexPool = new List<rTex>();
        }
        for (int i = 0; i < mTexPool.Count; ++i)
        {
            if (mTexPool[i].Name != vName)
            {
                continue;
            }
            return mTexPool[i].Tex;
        }
        return null;
    }

    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
    }

    private void SetTexPool(List<rTex> vTexPool)
    {
        if (mTexPool != null)
        {
            return;
        }
        mTexPool = vTexPool;
    }

    private void SetGameType(int vGameType)
    {
        mGameType = vGameType;
    }

    private void SetEffectKind(byte vEffectKind)
    {
        mEffectKind = vEffectKind;
    }

    private void SetIcon(Texture vTex)
    {
        // Every delivered icon, including the no-head fallback, delays the next Update retry by
        // 300 seconds and ends the loading state.
        mDelayTime += 300;
        if (mIcon != null)
        {
            mIcon.mainTexture = vTex;
        }

        if (mLoading != null)
        {
            mLoading.IsLoading = false;
        }
    }

    private void SetModel(GameObject vModel)
    {
        // Only one model is kept: the previous model is destroyed before the new one takes its
        // place.
        if (mModel != null)
        {
            Destroy(mModel);
            mModel = null;
        }
        mModel = vModel;

        // Setting Transform.parent keeps the world transform by default, so the local values are
        // captured first and restored afterwards. This makes the model's own offsets apply
        // relative to Pos.
        Vector3 vPos = mModel.transform.localPosition;
        Vector3 vAngle = mModel.transform.localEulerAngles;
        Vector3 vScale = mModel.transform.localScale;
        mModel.transform.parent = mPos.transform;
        mModel.transform.localPosition = vPos;
        mModel.transform.localEulerAngles = vAngle;
        if (mEffectKind == 0)
        {
            mModel.transform.localScale = vScale;
        }
        else
        {
            mModel.transform.localScale = Vector3.zero;
            // The model starts invisible at zero scale and TweenScale grows it back to its saved
            // scale over 0.5 seconds.
            TweenScale.Begin(mModel, 0.5f, vScale);
        }

        if (mLoading != null)
        {
            mLoading.IsLoading = false;
        }
    }
    #region 特效
    //特效用
    /// <summary>
    /// 呼叫開始播放特效。
    /// </summary>
    /// <param name="vName">特效的Bundle Name</param>
    /// <param name="vTime">特效的持續時間，但特效動畫結束時將自動停止</param>
    public void SetLuckyEffect(string vName, float vTime)
    {
        // The effect coroutine runs on CoroutineMgr and is not awaited; SetLuckyEffectDeley yields
        // on the same load so that a caller can wait for it.
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
    }

    public IEnumerator SetLuckyEffectDeley(string vName, float vTime)
    {
        yield return GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
    }
    #endregion

    /// <summary>
    /// 檢查若有拿到OnUIClick事件則在此處理
    /// </summary>
    /// <param name="vEvent"> click 的events For PickOne </param>
    /// <param name="vValue"> click的值.</param>
    public void OnUIClick(OnUIClickEvent vEvent, object vValue = null)
    {
        // The same event and value are forwarded for both the background and the icon object, so
        // both respond to a click alike.
        if (mUI != null)
        {
            if (mBackground != null)
            {
                mUI.OnUIClick(mBackground, vEvent, vValue);
            }
            if (mIcon != null)
            {
                mUI.OnUIClick(mIcon.gameObject, vEvent, vValue);
            }
        }
    }

    public void Reset()
    {
        if (mIcon != null)
        {
            // Clears what is displayed but stops no coroutine, and a pending load can still
            // deliver afterwards.
            mIcon.mainTexture = null;
        }

        if (mModel != null)
        {
            Destroy(mModel);
            mModel = null;
        }

        if (mUI != null)
        {
            if (mBackground != null)
            {
                // Calls OnUIClick with a null event and value for each object that exists.
                mUI.OnUIClick(mBackground, null, null);
            }
            if (mIcon != null)
            {
                mUI.OnUIClick(mIcon.gameObject, null, null);
            }
        }

        if (mLoading != null)
        {
            mLoading.IsLoading = false;
        }
    }

    public void LoadIcon(int vHeadID)
    {
        // Looks up the rLuckEffect entry by ID and loads its Icon name through the string path.
        rLuckEffect vLucky = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vHeadID);
        LoadIcon(vLucky.Icon, SetIcon);
    }

    public void LoadIcon(string vName)
    {
        LoadIcon(vName, SetIcon);
    }

    private void LoadIcon(string vName, EVT_SetTex1 vCallback)
    {
        // A request made while loading is dropped, not queued. An empty, "None" or null name
        // clears the icon instead, and on an inactive object nothing starts and the flag is left
        // unchanged.
        if (mLoading.IsLoading)
        {
            return;
        }
        if (vName == "" || vName == "None" || vName == null)
        {
            mLoading.IsLoading = false;
            if (mIcon != null)
            {
                mIcon.mainTexture = null;
            }
            return;
        }
        if (gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineIcon, ILoadIcon(vName, vCallback));
        }
    }

    public void LoadModel(int vHeadID)
    {
        rLuckEffect vLucky = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vHeadID);
        LoadModel(vLucky.Model, SetModel);
    }

    public void LoadModel(string vName)
    {
        LoadModel(vName, SetModel);
    }

    private void LoadModel(string vName, EVT_SetModel vCallback)
    {
        if (mLoading.IsLoading)
        {
            return;
        }
        if (vName == "" || vName == "None" || vName == null)
        {
            mLoading.IsLoading = false;
            if (mModel != null)
            {
                Destroy(mModel);
                mModel = null;
            }
            return;
        }
        if (gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineModel, ILoadModel(vName, vCallback));
        }
    }

    private IEnumerator ILoadIcon(string vName, EVT_SetTex1 vCallback)
    {
        #region 確認是否載入過
        // A cached texture goes straight to the callback without setting the loading flag.
        Texture vPNG = GetTex(vName);
        if (vPNG != null)
        {
            if (vCallback != null)
            {
                vCallback(vPNG);
            }
            yield break;
        }
        #endregion

        #region 實際載入
        TResObject vObject = new TResObject();
        //圖檔載入開始
        mLoading.IsLoading = true;

        // Icon textures are read from the Mat_Luck source under the persistent data path and the
        // current language folder.
        string vDataPath = Application.persistentDataPath +
                              "/Resources/" + GameInfo.LangPath + "Lobby/Mats/" + "";
        IEnumerator vEnumerator = GameInfo.DataMgr.LoadTexture(vDataPath, "Mat_Luck", vName, vObject);

        // Steps the loader by hand and yields each of its values, so this coroutine resumes only
        // after the loader ends. A null enumerator skips straight to the result check.
        while (vEnumerator != null && vEnumerator.MoveNext())
        {
            yield return vEnumerator.Current;
        }

        Texture vMat = vObject.Obj as Texture;
        if (vMat != null)
        {
            // Only successful loads are cached, so a failed name is retried next time; the loading
            // flag is cleared inside the callback, or below when the load fails.
            mTexPool.Add(new rTex(vName, vMat));
            //特效用
            if (vCallback != null)
            {
                vCallback(vMat);
            }
        }
        else
        {
            mLoading.IsLoading = false;
        }
        // The resource wrapper is disposed only after its Obj has been read and handed on.
        vObject.Dispose();
        #endregion
    }

    //特效用
    private IEnumerator ILoadModel(string vName, EVT_SetModel vCallback)
    {
        #region 實際載入

        TResObject vObject = new TResObject();
        //圖檔載入開始
        mLoading.IsLoading = true;

        string vDataPath = Application.persistentDataPath +
                              "/Resources/" + GameInfo.LangPath + "Lobby/Pets/" + "";
        IEnumerator vEnumerator = GameInfo.DataMgr.LoadBundle(vDataPath, vName, vObject, false, true);

        while (vEnumerator != null && vEnumerator.MoveNext())
        {
            yield return vEnumerator.Current;
        }

        GameObject vModel = vObject.Obj as GameObject;
        // When a model arrives but there is no callback, the model is not placed and the flag is
        // cleared here; otherwise SetModel clears it.
        if (vModel != null && vCallback != null)
        {
            vCallback(vModel);
        }
        else
        {
            mLoading.IsLoading = false;
        }
        vObject.Dispose();
        #endregion

        // Runs after every model load, whether or not it succeeded.
        Resources.UnloadUnusedAssets();
    }

    private IEnumerator Load_Effect(string vName, float vTime)
    {

        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        // Waits on the nested bundle load before it reads vObj.Obj.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, false, true));


        GameObject _g = vObj.Obj as GameObject;
        if (_g != null)
        {
            Vector3 vPos = _g.transform.localPosition;
            Vector3 vAngle = _g.transform.localEulerAngles;
            Vector3 vScale = _g.transform.localScale;

            // Reparented under this symbol while keeping its local offsets, in the same way as
            // SetModel.
            _g.transform.parent = transform;
            _g.transform.localPosition = vPos;
            _g.transform.localEulerAngles = vAngle;
            _g.transform.localScale = vScale;

            //specially for symbol: show effect in front of the symbol in 3D setting
            //get renderer compnent of main object
            if (_g.GetComponent<Renderer>() != null)
            {
                // Only the root and its direct children get sortingOrder 1, because foreach over a
                // Transform visits immediate children; deeper descendants keep their own order.
                _g.gameObject.GetComponent<Renderer>().sortingOrder = 1;
            }

            //cast through all childs object and show effect in front of the symbol in 3D setting
            foreach (Transform child in _g.transform)
            {
                if (child.GetComponent<Renderer>())
                {
                    child.gameObject.GetComponent<Renderer>().sortingOrder = 1;
                }
            }
            //用來控制效果是否有計時
            if (vTime != 0)
            {
                // With vTime 0 the effect stays; with 3 it is destroyed after 3 seconds.
                Destroy(_g, vTime);
            }

        }
        vObj.Dispose();
    }




    /// <summary>
    /// Loads the system banker.從遠端雲端上抓取版頭頭像
    /// </summary>
    public void LoadSystemBanker()
    {
        if (mLoading.IsLoading)
        {
            return;
        }
        // Unlike LoadIcon, this starts even when the object is inactive.
        GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineSystemBanker, LoadSystemBankerPic());
    }


    public void LoadHeadPic(int vPlayerID, bool vReLoad = false)
    {
        if (mLoading.IsLoading)
        {
            return;
        }
        // Stores the ID so that Update can retry this same player later.
        mPlayerID = vPlayerID;
        GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineLoadHead, LoadListPic(vPlayerID));
    }

    public void LoadHeadPicByPicID(int vPicID)
    {
        if (mLoading.IsLoading)
        {
            return;
        }
        GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineLoadHead, LoadListPicByPicID(vPicID));
    }
    /// <summary> 讀取遠端頭像</summary>
    private IEnumerator LoadWebHeadPic(int vPlayerID)
    {
        #region 先檢查是否已下過載此頭像
        mLoading.IsLoading = true;
        // Runs through this behaviour's own StartCoroutine and waits for the download. If
        // HeadPicMgr then has the picture, LoadListPic takes over and sets the flag again.
        yield return base.StartCoroutine(GameInfo.HeadPicMgr.LoadWebHeadPic(vPlayerID));
        if (GameInfo.HeadPicMgr.CheckHeadPic(vPlayerID))
        {
            base.StartCoroutine(LoadListPic(vPlayerID));
        }
        else
        {
            SetIcon(GameInfo.HeadPicMgr.GetNoHeadPic());
        }
        #endregion
    }

    /// <summary>讀取遠端內建頭像</summary>
    private IEnumerator LoadListPic(int vPlayerID)
    {
        #region
        mLoading.IsLoading = true;
        // Avatars and then outlines and backgrounds are awaited in order before any picture is
        // read.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HeadPicMgr.LoadAllAvatar());

        #region 載入框線,背景
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HeadPicMgr.LoadAll_Outline_Background());
        #endregion

        // The logged-in role's picture ID for its own avatar; another player's cached head picture.
        Texture2D vPNG = (vPlayerID == GameInfo.RoleMgr.PlayerID ? GameInfo.HeadPicMgr.GetPlayerAvatarPic(GameInfo.RoleMgr.mPicID) : GameInfo.HeadPicMgr.GetPlayerHeadPic(vPlayerID)) as Texture2D;
        if (vPNG != null)
        {
            SetIcon(vPNG);
        }
        else
        {
            SetIcon(GameInfo.HeadPicMgr.GetNoHeadPic());
        }

        // The background and outline come from the logged-in role's VIPLevel, not from
        // vPlayerID's, and they are set even when the fallback picture was used.
        vPNG = GameInfo.HeadPicMgr.GetPlayerAvatarBG(GameInfo.RoleMgr.VIPLevel) as Texture2D;
        if (mBackground != null)
        {
            mBackground.GetComponent<UITexture>().mainTexture = vPNG;
        }
        if (mOutLine != null)
        {
            vPNG = GameInfo.HeadPicMgr.GetPlayerAvatarOutline(GameInfo.RoleMgr.VIPLevel) as Texture2D;
            mOutLine.GetComponent<UITexture>().mainTexture = vPNG;
        }
        #endregion
    }

    /// <summary>讀取遠端內建頭像</summary>
    private IEnumerator LoadListPicByPicID(int vPicID)
    {
        #region
        mLoading.IsLoading = true;
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HeadPicMgr.LoadAllAvatar());

        #region 載入框線,背景

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HeadPicMgr.LoadAll_Outline_Background());
        #endregion

        Texture2D vPNG = GameInfo.HeadPicMgr.GetPlayerAvatarPic(vPicID) as Texture2D;
        if (vPNG != null)
        {
            SetIcon(vPNG);
        }
        else
        {
            SetIcon(GameInfo.HeadPicMgr.GetNoHeadPic());            
            // Unlike LoadListPic, a missing picture ends the coroutine here, so the background and
            // outline are left as they were.
            yield break;
        }

        vPNG = GameInfo.HeadPicMgr.GetPlayerAvatarBG(GameInfo.RoleMgr.VIPLevel) as Texture2D;
        if (mBackground != null)
        {
            mBackground.GetComponent<UITexture>().mainTexture = vPNG;
        }
        if (mOutLine != null)
        {
            vPNG = GameInfo.HeadPicMgr.GetPlayerAvatarOutline(GameInfo.RoleMgr.VIPLevel) as Texture2D;
            mOutLine.GetComponent<UITexture>().mainTexture = vPNG;
        }
        #endregion
    }
    /// <summary>讀取遠端內建頭像</summary>
    private IEnumerator LoadSystemBankerPic()
    {

        mLoading.IsLoading = true;
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HeadPicMgr.LoadSystemBanker());

        // If no banker picture is available, the no-head picture is shown and the loading state
        // still ends through SetIcon.
        Texture2D vPNG = GameInfo.HeadPicMgr.GetSystemBankerPic() as Texture2D;
        if (vPNG != null)
        {
            SetIcon(vPNG);
        }
        else
        {
            SetIcon(GameInfo.HeadPicMgr.GetNoHeadPic());
        }
    }
}
