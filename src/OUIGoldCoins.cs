/*
 * Plays a burst of animated gold-coin sprites that hop out one after another and then fly in turn
 * to a target point. CreateCoins, a coroutine, must finish first: it loads the coin atlas, clones
 * a template sprite into a pool, gives each coin a random hop offset and leaves the effect
 * stopped. Play starts a burst, AddCoin lets more coins join, and BackCoin starts the return after
 * an optional wait. Update moves through these phases with mAllVisible (0 hop, 1 wait, 2 return)
 * and a per-coin flag. The return ends in Stop, which resets the pool so Play can run again.
 * mMoveTime is one timer shared by whichever coin is moving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


using LanmeLor;

public class OUIGoldCoins : MonoBehaviour
{
    private TUI_Base mUI;

    /// <summary>
    /// Pool arrays are all indexed by coin number and sized to the pool, so they stay parallel;
    /// ReSetAmount rebuilds them together.
    /// </summary>
    private UISprite[]          mCoinTex;
    private UISpriteAnimation[] mCoinAni;
    /// <summary>
    /// Per-coin hop offset: x is the total sideways travel of the hop and y its peak height. Coin 0
    /// always gets x = 0, so it hops straight up.
    /// </summary>
    private Vector3[]           mJumpPos;

    private Vector3 mBeginPos  = new Vector3(0, 0, 0);
    private Vector3 mTargetPos = new Vector3(300,300,0);
    
    private Vector2 mRangeX = new Vector2(-230, 230);
    private Vector2 mRangeY = new Vector2(160 , 200);

    /// <summary>
    /// 1 switches both phases from fixed per-coin times to times shared out of TotalShowTime and
    /// TotalBackTime.
    /// </summary>
    private byte mShowKind = 0;

    private float mIntervalTime    = 0.09f;
    /// <summary>
    /// Launch stagger between coins in the return phase; BackCoin halves it when more than 40 coins
    /// are showing.
    /// </summary>
    private float mMoveBackFIX     = 0.04f;
    private float mBackTime        = 0.5f;
    /// <summary>
    /// Seconds to wait after BackCoin before the return starts; BackCoin overwrites it with its
    /// argument.
    /// </summary>
    private float mContinued       = 2f;
    private float mTotalShowTime   = 1.5f;
    private float[] mOverTime;
    private int[]   mCoinFlag; //0:none 1:show_moveup 2:move_down 3:move_backup 4:move_back 5:over 6:absolutelyover  
    /// <summary>
    /// Number of coin objects and the array capacity, while mCoinTotal can be lowered below it by
    /// ReSetAmount without destroying objects.
    /// </summary>
    private int mRealTotal;
    private int mCoinTotal;
    /// <summary>
    /// Count of coins taking part in the current burst; phases loop only up to this.
    /// </summary>
    private int mCoinNowNo;
    private float mMoveBackTime;
    private float mMoveTime = 0f;
    private float mTotalBackTime = 1.5f;
    /// <summary>
    /// Phase: 0 hop-out, 1 waiting mContinued seconds, 2 flying back.
    /// </summary>
    private byte mAllVisible = 0;
    private bool mIsStop;
    private bool isAllReady = false;

    public TUI_Base UI
    {
        get { return mUI; }
        // Assigning the UI also registers this instance with GoldCoinMgr.
        set { SetUI(value); }
    }
    
    public byte ShowKind
    {
        get { return mShowKind; }
        set { mShowKind = value; }
    }

    public float IntervalTime
    {
        get { return mIntervalTime; }
        set { mIntervalTime = value; }
    }

    public float MoveBackFIX
    {
        get { return mMoveBackFIX; }
        set { mMoveBackFIX = value; }
    }

    public float BackTime
    {
        get { return mBackTime; }
        set { mBackTime = value; }
    }

    public float Continued
    {
        get { return mContinued; }
        set { mContinued = value; }
    }

    public bool IsStop
    {
        get { return mIsStop; }
    }

    public bool AllReady
    {
        get { return isAllReady; }
    }

    public float TotalShowTime
    {
        get { return mTotalShowTime; }
        set { mTotalShowTime = value; }
    }

    public float TotalBackTime
    {
        get { return mTotalBackTime; }
        set { mTotalBackTime = value; }
    }
    
    void Awake()
    {   
    }
    
    void Start()
    {
        
    }

    void Update()
    {
        // Nothing runs until CreateCoins has built the pool, and nothing runs while stopped.
        if(isAllReady == false) return;
        if(mIsStop          == true)  return;

        for (int i = 0; i < mCoinTotal; i++)
        {
            // Coins are moved through their transforms and tweens, so every widget is marked
            // changed each frame for NGUI to rebuild it.
            mCoinTex[i].MarkAsChanged();
        }


        switch (mAllVisible) {
            case 0://show 
                TickBefore();
                break;
            case 1://BACK
            case 2:
                TickAfter();
                break;
        }
    }

    void OnDestroy()
    {
    }

    void SetUI(TUI_Base vUI)
    {
        mUI = vUI;

        GameInfo.GoldCoinMgr.GoldCoins = this;
    }

    /// <summary>
    /// Animates at most one coin per frame: the loop returns on the first coin whose flag is 0, 1
    /// or 2 and skips landed coins (flag 3), so coins hop strictly in index order. A hop lasts 2 ×
    /// tSec: the angle in mMoveTime goes 0 to 90 degrees and back, y = jump.y × sin(angle), and x
    /// advances jump.x / 2 / tSec per second, so it moves jump.x in total. With tSec = 0.09 the
    /// angle grows 1000 degrees per second, about 17 per frame at 60 fps, so the rise takes about 6
    /// frames.
    /// </summary>
    void TickBefore()
    {
        float tSec = mIntervalTime;

        if(ShowKind == 1){
            // The show time is split across the coins, for example 1.5 s over 10 coins gives tSec
            // = 0.075, so each hop takes 0.15 s and ten hops take 1.5 s.
            tSec = (mTotalShowTime / mCoinNowNo) / 2;
        }

        for (int i = 0; i < mCoinNowNo; i++)
        {
            switch(mCoinFlag[i]){

                case 0://setposall show and move
                    // The fade from the alpha 0.5 set by Play or Stop to opaque spans the whole
                    // hop.
                    TweenColor.Begin(mCoinTex[i].gameObject, tSec* 2, new Color(1f,1f,1f,1f));
                    mCoinTex[i].enabled = true;
                    mCoinAni[i].Play();
                    mCoinFlag[i] = 1;
                    return;

                case 1:

                    mMoveTime += ((90 / tSec) * Time.deltaTime);
                    // The clamp to exactly 90 lets the fall start from the peak; the fall likewise
                    // ends at 0, which leaves the shared timer at 0 for the next coin.
                    if(mMoveTime >= 90)
                    {
                        mMoveTime = 90;
                        mCoinFlag[i] = 2;
                    }

                    double tRadian = mMoveTime * System.Math.PI / 180;
                    float tYYY = mJumpPos[i].y * (float)System.Math.Sin(tRadian);
                    float tXXX = mCoinTex[i].transform.localPosition.x + (mJumpPos[i].x / 2 / tSec) * Time.deltaTime;

                    mCoinTex[i].transform.localPosition = new Vector3(tXXX, tYYY, 0);
                    return;

                case 2:

                    mMoveTime += ((-90/ tSec) * Time.deltaTime);
                    if(mMoveTime <= 0)
                    {
                        mMoveTime = 0;
                        mCoinFlag[i] = 3;
                    }
                    double eRadian = mMoveTime * System.Math.PI / 180;
                    float  eYYY = mJumpPos[i].y * (float)System.Math.Sin(eRadian);
                    float  eXXX = mCoinTex[i].transform.localPosition.x + (mJumpPos[i].x / 2 / tSec) * Time.deltaTime;

                    mCoinTex[i].transform.localPosition = new Vector3(eXXX, eYYY, 0);
                    return;
            }
        }
    }

    void TickAfter(){

        float tSec      = mBackTime;
        float tMoverSec = mMoveBackTime;

        if(ShowKind == 1){
            // The back time is split per coin: 90% for the flight tween and 10% for the launch
            // stagger, for example 1.5 s over 10 coins gives a 0.135 s tween and a 0.015 s
            // stagger.
            tSec      = (mTotalBackTime / mCoinNowNo) * 0.9f;
            tMoverSec = (mTotalBackTime / mCoinNowNo) * 0.1f;
        }

        if(mAllVisible == 1){
            mMoveTime += Time.deltaTime; 
            if(mMoveTime >= mContinued){
                mAllVisible = 2;
                mMoveTime = 0;
                // Coins beyond the last enabled one never appeared, so the burst count is cut back
                // to that coin before the return.
                for(int k = mCoinNowNo -1; k >= 0; k-- ){
                    if(mCoinTex[k].enabled){
                        mCoinNowNo = k + 1;
                        break;
                    }
                }

                for (int j = 0; j < mCoinNowNo; j++)
                {   
                    mCoinFlag[j] = 3;
                    // Coins still mid-hop are snapped to the landed spot (x = jump.x, y = 0) and
                    // made opaque so every coin starts its flight from the same state.
                    mCoinTex[j].transform.localPosition = new Vector3(mJumpPos[j].x,0,0);
                    mCoinTex[j].color = new Color(1f,1f,1f,1f);
                }
                return;
            }
        }else if(mAllVisible == 2){
            // Each frame launches or waits on one coin (3 starts its tween and sets the stagger, 4
            // counts the stagger down, then breaks) while every already-launched coin with flag 5
            // counts its own remaining tween time; flag 6 coins are skipped.
            for (int i = 0; i < mCoinNowNo; i++){
                if (mCoinFlag[i] == 3)
                {
                    mMoveTime = tMoverSec;
                    mOverTime[i] = tSec;
                    mCoinFlag[i] = 4;

                    TweenPosition.Begin(mCoinTex[i].gameObject, tSec, mTargetPos);
                    break;
                }

                if (mCoinFlag[i] == 4)
                {
                    mMoveTime -= Time.deltaTime;

                    if(mMoveTime <= 0)
                    {
                        // The stagger already elapsed is taken off the coin's tween time, so the
                        // coin hides about when its tween reaches the target.
                        mOverTime[i] -= tMoverSec;
                        mMoveTime = 0;
                        mCoinFlag[i] = 5;
                        
                    }
                    break;
                }

                if (mCoinFlag[i] == 5)//overko
                {
                    mOverTime[i] -= Time.deltaTime;
                    if(mOverTime[i] <= 0)
                    {
                        mCoinTex[i].enabled  = false;
                        mOverTime[i] = 0;
                        mCoinFlag[i] = 6;
                    }
                }
            }

            // The last coin is the last one launched, so once it hides the whole burst is done.
            if(!mCoinTex[mCoinNowNo-1].enabled){
                Stop();
            }
        }
    }

    public void Stop()
    {
        // Repeated calls do nothing; Play relies on this flag being true to start.
        if (mIsStop == true)
            return;

        mIsStop     = true;
        mAllVisible = 0;
        mMoveTime   = 0f;
        // Left at 1; Play overwrites it with its argument.
        mCoinNowNo = 1;

        
        for (int i = 0; i < mCoinTotal; i++)
        {
            mCoinTex[i].color = new Color(1f, 1f, 1f, 0.5f);
            mCoinTex[i].transform.localPosition = Vector3.zero;
            mCoinTex[i].enabled = false;
            mCoinAni[i].Pause();
            mOverTime[i] = 0f;
            mCoinFlag[i] = 0;
        }
    }

    /// <summary>
    /// Starts only from the stopped state; vNum must not exceed mCoinTotal, because the second loop
    /// indexes the pool up to vNum - 1.
    /// </summary>
    public void Play(int vNum = 1)
    {
        if (mIsStop == false)
            return;

       
        mIsStop     = false;
        mAllVisible = 0;
        mMoveTime   = 0f;
        mCoinNowNo  = vNum;
        
        for (int i = 0; i < mCoinTotal; i++)
        {
            mCoinTex[i].color = new Color(1f, 1f, 1f, 0.5f);
            mCoinTex[i].transform.localPosition = Vector3.zero;
            mOverTime[i] = 0f;
            mCoinFlag[i] = 0;
        }
        for (int j = 0; j < mCoinNowNo; j ++){
            mCoinTex[j].enabled = true;
            mCoinAni[j].Play();
        }
    }

    public void AddCoin(int vNum = 1)
    {
        if (mIsStop || mAllVisible == 2)
            return;

        // Clamped to the pool size, for example 18 showing + 5 in a pool of 20 gives 20.
        if( mCoinNowNo + vNum >= mCoinTotal ){
            mCoinNowNo = mCoinTotal;
        }else{
            mCoinNowNo += vNum;
        }
    }

    /// <summary>
    /// Can also be called during the hop phase; coins that have not yet appeared are dropped when
    /// the wait ends.
    /// </summary>
    public void BackCoin(float vSec = 0)
    {
        if (mIsStop)
        {
            return;
        }
        mMoveTime = 0f; 
        mContinued = vSec;
        mAllVisible = 1;

        if(mCoinNowNo <= 40){
            mMoveBackTime = mMoveBackFIX;
        }else{
            mMoveBackTime = mMoveBackFIX / 2;
        }
    }

    public IEnumerator CreateCoins(int vNum, Vector3 vTarPos = default(Vector3), Vector3 vBegPos = default(Vector3))
    {
        // Builds the pool only once per component; later size changes go through ReSetAmount.
        if (isAllReady)
            yield break;

        mBeginPos = vBegPos;
        mTargetPos = vTarPos;

        transform.localPosition = mBeginPos;
        TResObject tObject = new TResObject();

        string vName = "Mat_GoldCoin";
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // The atlas is loaded into tObject by the data manager; the coin template is built only
        // after that coroutine finishes.
        yield return StartCoroutine(GameInfo.DataMgr.LoadAtlasAndFree(vPath, vName, tObject));
        
        GameObject CoinImage = tObject.Obj as GameObject;
        GameObject Temp = new GameObject();
        Temp.name = "Coin0";
        Temp.transform.parent = gameObject.transform;
        Temp.transform.localScale = new Vector3(1, 1, 1);


        UISprite tSprite        = Temp.AddComponent<UISprite>();
        tSprite.GetComponent<UIWidget>().width  = 64;
        tSprite.GetComponent<UIWidget>().height = 64;

        tSprite.atlas      = CoinImage.GetComponent<UIAtlas>();
        tSprite.spriteName = "G1";
        tSprite.color      = new Color(1f, 1f, 1f, 0.5f);
        tSprite.enabled    = false;

        UISpriteAnimation tAni = Temp.AddComponent<UISpriteAnimation>();
        tAni.Pause();


        mCoinTotal = vNum;
        mRealTotal = vNum;
        
        mCoinTex = new UISprite[mCoinTotal];
        mCoinAni = new UISpriteAnimation[mCoinTotal];
        mOverTime = new float[mCoinTotal];
        mCoinFlag = new int[mCoinTotal];
        mJumpPos = new Vector3[mCoinTotal];
        // Coin0 is found again by name, and later coins are cloned from it, so it keeps the 64×64
        // size, atlas, G1 sprite and paused animation.
        GameObject tCoin = gameObject.transform.Find("Coin0").gameObject;
        mCoinTex[0] = tCoin.GetComponent<UISprite>();
        mCoinAni[0] = tCoin.GetComponent<UISpriteAnimation>();

        mJumpPos[0] = Vector3.zero;
        
        for (int i = 1; i < mCoinTotal; i++)
            {
                var new_coin = GameObject.Instantiate(tCoin);
                new_coin.name = "Coin" + i;
                new_coin.transform.parent = gameObject.transform;
                new_coin.transform.localEulerAngles = new Vector3(0, 0, 0);
                new_coin.transform.localScale = new Vector3(1, 1, 1);

                mCoinTex[i] = new_coin.gameObject.GetComponent<UISprite>();
                mCoinTex[i].enabled = false;
                mCoinAni[i] = new_coin.gameObject.GetComponent<UISpriteAnimation>();
                mCoinAni[i].Pause();
            }

        for (int i = 0; i < mCoinTotal; i++)
        {
            float tXXX = UnityEngine.Random.Range(mRangeX.x, mRangeX.y);
            if(i == 0){
                mJumpPos[i] = Vector3.zero;
            }else{
                mJumpPos[i] = new Vector3(tXXX, 0, 0);
            }

            float tYYY = UnityEngine.Random.Range(mRangeY.x, mRangeY.y);
            mJumpPos[i].y = tYYY;

            mCoinTex[i].transform.localPosition = Vector3.zero;

            // The integer overload of Random.Range excludes its upper bound, so frame rates are 13
            // to 16 and the coins flicker out of step.
            int tFPS = UnityEngine.Random.Range(-2, 2);
            mCoinAni[i].framesPerSecond = 15 + tFPS;

            mOverTime[i] = 0f;
            mCoinFlag[i] = 0;
        }
        // The pool is left stopped, so nothing shows until Play is called.
        mIsStop = true;
        isAllReady = true;

        if (GameInfo.GoldCoinMgr != null)
        {
            GameInfo.GoldCoinMgr.GoldCoins = this;
        }
    }
    public void ReSetAmount(int vNum)
    {
        // Any change stops the current burst first. Shrinking within the existing objects only
        // lowers the active count; growing clones new CoinN objects and then rebuilds every array
        // by finding each coin by name.
        if (vNum == mCoinTotal)
            return;

        Stop();
        if (vNum <= mRealTotal)
        {
            mCoinTotal = vNum;
            return;
        }

        mCoinTex = null;
        mCoinAni = null;
        mJumpPos = null;

        mOverTime = null;
        mCoinFlag = null;

        mCoinTex = new UISprite[vNum];
        mCoinAni = new UISpriteAnimation[vNum];
        mOverTime = new float[vNum];
        mCoinFlag = new int[vNum];
        mJumpPos = new Vector3[vNum];

        GameObject tCoin = base.gameObject.transform.Find("Coin0").gameObject;

        // For example, a pool of 20 grown to 30 clones Coin20 to Coin29 from Coin0.
        for (int i = mCoinTotal; i < vNum; i++)
        {
            var tCoin0 = GameObject.Instantiate(tCoin);
            tCoin0.name = "Coin" + i;
            tCoin0.transform.parent = base.gameObject.transform;
            tCoin0.transform.localEulerAngles = new Vector3(0, 0, 0);
            tCoin0.transform.localScale = new Vector3(1, 1, 1);
        }
        for (int k = 0; k < vNum; k++)
        {
            var tCoin1 = base.gameObject.transform.Find("Coin" + k).gameObject;

            mCoinTex[k] = tCoin1.gameObject.GetComponent<UISprite>();
            mCoinTex[k].enabled = false;
            mCoinAni[k] = tCoin1.gameObject.GetComponent<UISpriteAnimation>();


            int tFPS = UnityEngine.Random.Range(-2, 2);
            mCoinAni[k].framesPerSecond = 15 + tFPS;
            mCoinAni[k].Pause();

            mCoinTex[k].transform.localPosition = Vector3.zero;

            float tXXX = UnityEngine.Random.Range(mRangeX.x, mRangeX.y);
            if (k == 0)
            {
                mJumpPos[k] = Vector3.zero;
            }
            else
            {
                mJumpPos[k] = new Vector3(tXXX, 0, 0);
            }

            float tYYY = UnityEngine.Random.Range(mRangeY.x, mRangeY.y);
            mJumpPos[k].y = tYYY;

            mOverTime[k] = 0f;
            mCoinFlag[k] = 0;
        }

        mCoinTotal = vNum;
        mRealTotal = vNum;
    }

    public void SetXRange(float vMin, float vMax)
    {
        mRangeX = new Vector2(vMin, vMax);
        // Starts at 1 so coin 0 keeps its straight-up hop.
        for (int i = 1; i < mCoinTotal; i++)
        {
            float temp = UnityEngine.Random.Range(mRangeX.x, mRangeX.y);
            mJumpPos[i].x = temp;
        }
    }
    public void SetYRange(float vMin, float vMax)
    {
        mRangeY = new Vector2(vMin, vMax);
        for (int i = 0; i < mCoinTotal; i++)
        {
            float temp = UnityEngine.Random.Range(mRangeY.x, mRangeY.y);
            mJumpPos[i].y = temp;
        }
    }
    /// <summary>
    /// Moves the whole effect and recenters every coin on it, so it applies to the next burst
    /// rather than to coins in flight.
    /// </summary>
    public void SetBeginPos(Vector3 vPos)
    {
        mBeginPos = vPos;
        transform.localPosition = mBeginPos;
        for (int i = 0; i < mCoinTotal; i++)
        {
            mCoinTex[i].transform.localPosition = Vector3.zero;
        }
    }

    public void SetTargetPos(Vector3 vPos){
        // Only flights that start after this call use the new target; tweens already running keep
        // their target.
        mTargetPos = vPos;
    }
}
