/*
 * Animates chip sprites that fly onto bet-area containers and later fly away. Chips come from an
 * OUIObjPool built by SetCoinNum, which must finish before any chip is added. Each chip is tied to
 * a container in CoinBaseList by index and tracked in mChipList, so later calls can find the chips
 * on a container and send them to a point, return them to the pool, or copy them. The denomination
 * array is used both to split an amount into chips and to pick sprite names. Landing spots are
 * random, either inside the shared min/max offsets or, when AutoOffSet is false, inside
 * per-container ranges from TotalOffset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OUIFlyCoin : MonoBehaviour 
{
    #region Variable
    private GameObject      mTempContainer;
    private int             mGameKind;              //遊戲類別
    private float           mOffsetMaxX;            //Offset最大X
    private float           mOffsetMinX;            //Offset最小X
    private float           mOffsetMaxY;            //Offset最大Y
    private float           mOffsetMinY;            //Offset最小Y
    private float           mScaleValue = 0.65f;    //Scale
    private string          mCoinTitleName = string.Empty; //金幣Atlas名稱
    /// <summary>
    /// Every chip taken from the pool and not yet given back, in the order added; the fly and
    /// delete methods search it by container.
    /// </summary>
    public List<OUIObjPool.FlyChip> mChipList;

    // 座位列表
    private List<GameObject>    mCoinBaseList;          //飛幣放置的節點container
    private List<int>           mCoinValue;             //金幣數值
    /// <summary>
    /// Denominations by index; mCoinCountAry always has the same length and holds the chip count
    /// per denomination from the last CalCoin.
    /// </summary>
    private int[]               mCoinValueAry;          //金幣數值Ary
    private int[]               mCoinCountAry;          //轉換後金幣數值Ary

    private GameObject mCoinItem;
    private bool mAutoOffset;
    /// <summary>
    /// One row per container: [0] and [1] bound the random X, [2] and [3] the random Y.
    /// </summary>
    private float[][] mTotalOffset;
    #endregion

    #region OffSet
    public bool AutoOffSet
    {
        set {mAutoOffset = value;}
        get {return mAutoOffset;}

    }
    public float[][] TotalOffset
    {
        set {SetTotalOffSet(value);}
        get{return mTotalOffset;}
    }
    #endregion

    #region Get, Set
    public int GameKind
    {
        set {mGameKind = value;}
        get {return mGameKind;}
    }
    public float OffsetMaxX
    {
        set {mOffsetMaxX = value;}
        get {return mOffsetMaxX;}
    }
    public float OffsetMinX
    {
        set {mOffsetMinX = value;}
        get {return mOffsetMinX;}
    }
    public float OffsetMaxY
    {
        set {mOffsetMaxY = value;}
        get {return mOffsetMaxY;}
    }
    public float OffsetMinY
    {
        set {mOffsetMinY = value;}
        get {return mOffsetMinY;}
    }
    public float ScaleValue
    {
        set{mScaleValue = value;}
        get {return mScaleValue;}
    }
    public string CoinTitleName
    {
        set{mCoinTitleName = value;}
        get {return mCoinTitleName;}
    }
    public List<GameObject> CoinBaseList
    {
        set {SetBaseList(value);}
        get {return mCoinBaseList;}
    }
    public List<int> CoinValue
    {
        set {SetCoinValue(value);}
        get {return mCoinValue;}
    }
    public int[] CoinValueAry
    {
        get { return mCoinValueAry; }
    }

    public GameObject CoinItem
    {
        set { SetCoinItem(value); }
        get { return mCoinItem; }
    }

    public OUIObjPool mObjPool;

    public GameObject TempContainer
    {
        set { mTempContainer = value; }
    }
    #endregion

    private void Awake()
    {
        mCoinValue = new List<int>();
        mAutoOffset = true;
        mChipList = new List<OUIObjPool.FlyChip>();

        mCoinBaseList = new List<GameObject>(); //飛幣放置的節點container
    }
    #region 基本設定
    /// <summary> 設定飛幣容器到飛幣的值 </summary>
    private void SetCoinValue(List<int> vList)
    {
        // The caller's list is kept as well as copied, so later changes to that list reach
        // CoinValue but not mCoinValueAry.
        mCoinValue = vList;
        mCoinValueAry = new int[mCoinValue.Count];
        mCoinCountAry = new int[mCoinValue.Count];
        for (int i = 0; i < mCoinValue.Count; i++)
        {
            mCoinValueAry[i] = mCoinValue[i];
        }
    }

    /// <summary> 設定Object池 </summary>
    public IEnumerator SetCoinNum(int iNum)
    {
        
        // The pool is created only on the first call; later calls do nothing, even with another
        // iNum.
        if (mObjPool == null)
        {
            mObjPool = this.gameObject.AddComponent<OUIObjPool>();
            mObjPool.Item = this.mCoinItem;
            mObjPool.PoolNumber = iNum;
            mObjPool.PoolParent = this.mTempContainer;
            // Waits until the pool's Init coroutine, run on GameInfo.CoroutineMgr, completes.
            yield return GameInfo.CoroutineMgr.StartCoroutine(mObjPool.Init());
        }
    }

    /// <summary> 設定飛幣容器列表 </summary>
    private void SetBaseList(List<GameObject> vList)
    {
        mCoinBaseList = new List<GameObject>();
        // Keeps the caller's list itself; the list created just above is discarded.
        mCoinBaseList = vList;
    }

    private void SetCoinItem(GameObject vItem)
    {
        this.mCoinItem = vItem;
    }
    #endregion

    #region 公開
    public void SetOffset(float vMaxX, float vMinX, float vMaxY, float vMinY)
    {
        mOffsetMaxX = vMaxX;
        mOffsetMinX = vMinX;
        mOffsetMaxY = vMaxY;
        mOffsetMinY = vMinY;
    }

    /// <summary> 新增下注籌碼 </summary>
    public void AddNewBetItem(int vBetContainerIndex, int vBetValue, Vector3 vInitPos, float vCoinFlyTime = 0.5f, bool vIsSelf = false, Vector3? vToPos = null)
    {
        // With no chip prefab set, nothing is spawned and the call returns silently.
        if (mCoinItem == null)
        {
            return;
        }

        if (vToPos == null)
        {
            vToPos = Vector3.zero;
        }

        //是否為自己
        if (vIsSelf == false)
        {
            //否 => 分離金額，並生成物件 
            CalCoin(1, vBetValue); // 算法可更改

            // Example: denominations {1,5,10,50} and bet 67 give counts {2,1,1,1}, so five chips
            // are spawned.
            for (int i = 0; i < mCoinCountAry.Length; i++)
            {
                // Denominations of 0 are skipped.
                if (mCoinValueAry[i] != 0)
                {
                    for (int j = 0; j < mCoinCountAry[i]; j++)
                    {
                        OUIObjPool.FlyChip vObj = mObjPool.GetGameObj();
                        GameObject vNewObj = vObj.Chip;
                        // Records the chip's container, which later lookups compare by reference.
                        vObj.Parent = mCoinBaseList[vBetContainerIndex];
                        vNewObj.transform.localScale = new Vector3(mScaleValue, mScaleValue, mScaleValue);
                        vNewObj.transform.localPosition = vInitPos;
                        // Returns an empty name unless GameKind is 21 or 24 and the value is one
                        // of the denominations.
                        vObj.Sprite.spriteName = GetCoinAtlasName(mCoinValueAry[i]);
                        mChipList.Add(vObj);
                        
                        //飛出的座標
                        float tOffsetMaxX = 0;
                        float tOffsetMaxY = 0;

                        //判斷是否為自動飛幣
                        if (mAutoOffset)
                        {
                            tOffsetMaxX = Random.Range(mOffsetMinX, mOffsetMaxX);
                            tOffsetMaxY = Random.Range(mOffsetMinY, mOffsetMaxY);
                        }
                        else
                        {
                            //碼池範圍 
                            tOffsetMaxX = Random.Range(mTotalOffset[vBetContainerIndex][0], mTotalOffset[vBetContainerIndex][1]);
                            tOffsetMaxY = Random.Range(mTotalOffset[vBetContainerIndex][2], mTotalOffset[vBetContainerIndex][3]);
                        }

                        //決定飛幣時間
                        float vTime = Random.Range(1, 4);
                        vTime = vTime / 10;

                        // TweenPosition.Begin moves the chip's local position to the random
                        // landing spot.
                        TweenPosition.Begin(vNewObj, vTime, new Vector3(tOffsetMaxX, tOffsetMaxY, 0));
                    }
                }
            }
        }
        //是 => 不分離金額，直接飛
        else
        {
            // A player's own bet flies as one chip of the exact value, without being split.
            OUIObjPool.FlyChip vObj = mObjPool.GetGameObj();
            GameObject vNewObj = vObj.Chip;
            vObj.Parent = mCoinBaseList[vBetContainerIndex];
            vNewObj.transform.localScale = new Vector3(mScaleValue, mScaleValue, mScaleValue);
            vNewObj.transform.localPosition = vInitPos;
            vObj.Sprite.spriteName = GetCoinAtlasName(vBetValue);
            mChipList.Add(vObj);
            
            //飛出的座標
            float tOffsetMaxX = 0;
            float tOffsetMaxY = 0;

            //判斷是否為自動飛幣
            if (mAutoOffset)
            {
                tOffsetMaxX = Random.Range(mOffsetMinX, mOffsetMaxX);
                tOffsetMaxY = Random.Range(mOffsetMinY, mOffsetMaxY);
            }
            else
            {
                //碼池範圍 
                tOffsetMaxX = Random.Range(mTotalOffset[vBetContainerIndex][0], mTotalOffset[vBetContainerIndex][1]);
                tOffsetMaxY = Random.Range(mTotalOffset[vBetContainerIndex][2], mTotalOffset[vBetContainerIndex][3]);
            }

            TweenPosition.Begin(vNewObj, vCoinFlyTime, new Vector3(tOffsetMaxX, tOffsetMaxY, 0));
        }
    }

    public void AddNewBetItemByCoinCount(int vBetContainerIndex, int vCoinID, Vector3 vInitPos, float vCoinFlyTime = 0.5f, bool vIsSelf = false, Vector3? vToPos = null, ushort vCount = 1)
    {
        if (mCoinItem == null)
        {
            return;
        }

        if (vToPos == null)
        {
            vToPos = Vector3.zero;
        }

                // vCount chips of one denomination.
                for (int j = 0; j < vCount; j++)
                {
                    OUIObjPool.FlyChip vObj = mObjPool.GetGameObj();
                    GameObject vNewObj = vObj.Chip;
                    vObj.Parent = mCoinBaseList[vBetContainerIndex];
                    vNewObj.transform.localScale = new Vector3(mScaleValue, mScaleValue, mScaleValue);
                    vNewObj.transform.localPosition = vInitPos;
                    // For example, denomination 100 gives the sprite name "100".
                    vObj.Sprite.spriteName = mCoinValueAry[vCoinID].ToString(); // Coin 的 Name 就是他的 Number.

                    mChipList.Add(vObj);
                    
                    //飛出的座標
                    float tOffsetMaxX = 0;
                    float tOffsetMaxY = 0;

                    //判斷是否為自動飛幣
                    if (mAutoOffset)
                    {
                        tOffsetMaxX = Random.Range(mOffsetMinX, mOffsetMaxX);
                        tOffsetMaxY = Random.Range(mOffsetMinY, mOffsetMaxY);
                    }
                    else
                    {
                        //碼池範圍 
                        tOffsetMaxX = Random.Range(mTotalOffset[vBetContainerIndex][0], mTotalOffset[vBetContainerIndex][1]);
                        tOffsetMaxY = Random.Range(mTotalOffset[vBetContainerIndex][2], mTotalOffset[vBetContainerIndex][3]);
                    }

                    //決定飛幣時間
                    float vTime = Random.Range(1, 4);
                    vTime = vTime / 10;

                    TweenPosition.Begin(vNewObj, vTime, new Vector3(tOffsetMaxX, tOffsetMaxY, 0));
                }
    }
    
    /// <summary> 清除節點 </summary>
    public void DeleteAllBetItem()
    {
        // With no containers there is nothing to match against.
        if (mCoinBaseList.Count <= 0)
        {
            return;
        }

        for(int i = 0 ; i < mChipList.Count; i++){
            // Removing the chip at index i shifts the next one into i, so this loop drains runs of
            // matching chips before i moves on. Chips on containers that are not in CoinBaseList
            // stay in the list.
            while (mChipList.Count > i && mCoinBaseList.Contains(mChipList[i].Parent))
            {
                var imgChip = mChipList[i];
                mObjPool.DeletGameObj(imgChip, 0f);
                mChipList.Remove(imgChip);
            }
        }
    }

    /// <summary> 設定節點籌碼 </summary>
    public void SetTableCoin(int[] vAreaValue)
    {
        // Entry i fills container i, starting from the container's own local position;
        // CoinBaseList needs at least as many entries.
        for (int i = 0; i < vAreaValue.Length; i++)
        {
            AddNewBetItem(i, vAreaValue[i], mCoinBaseList[i].transform.localPosition, 0, false, null);
        }
    }
    public void SetTableCoin(ushort[][] vCoinCount)
    {
        // vCoinCount is indexed [container][denomination index]; zero counts are skipped.
        for (int i = 0; i < vCoinCount.Length; i++)
        {
            for (int j = 0; j < vCoinCount[i].Length; j++)
            {   
                if (vCoinCount[i][j] != 0)
                {
                    AddNewBetItemByCoinCount(i, j, mCoinBaseList[i].transform.localPosition, 0, false, null, vCoinCount[i][j]);
                }
            }
        }
    }

    /// <summary> 所有籌碼飛至座標 </summary>
    public void AllCoinFlyToPos(Vector3 vPos, float vTime, int vFlyBase)
    {
        for(int i = 0 ; i < mChipList.Count;i++)
        {
            // The same index trick as in DeleteAllBetItem: the list shrinks under index i.
            while (mChipList.Count > i && mChipList[i].Parent == mCoinBaseList[vFlyBase])
            {
                var imgChip = mChipList[i];
                if(!imgChip.isUse){
                    // vTime is passed as the return delay, so the chip goes back to the pool as
                    // the tween to vPos ends.
                    mObjPool.DeletGameObj(imgChip, vTime);
                    mChipList.Remove(imgChip);
                    TweenPosition.Begin(imgChip.Chip, vTime, vPos);
                }
            }
        }
    }

    /// <summary>複製籌碼飛至座標</summary>
    public void CopyCoinFlyToPos(Vector3 vToPos, float vTime, int vFlyBase, Vector3 vInitPos, int vBetContainerIndex = 0)
    {
        List<OUIObjPool.FlyChip> copyChipList = new List<OUIObjPool.FlyChip>();
        // At most 50 copies are made per call.
        var bet = 50;
        for (int j = 0; j < mChipList.Count; j++)
        {
            if (mChipList[j].Parent == mCoinBaseList[vFlyBase])
            {
                OUIObjPool.FlyChip vObj = mObjPool.GetGameObj();
                // Each copy takes a fresh pooled chip with the original's sprite; position and
                // parent are set in the next loop.
                vObj.Sprite.spriteName = mChipList[j].Sprite.spriteName;
                copyChipList.Add(vObj);
                bet--;
                if(bet <= 0){
                    break;
                }
            }
        }
        {
            for (int m = 0; m < copyChipList.Count; m++)
            {
                var imgChip = copyChipList[m];
                GameObject vNewObj = imgChip.Chip;
                // Copies stay on the vFlyBase container but take their random offset range from
                // vBetContainerIndex when AutoOffSet is false.
                imgChip.Parent = mCoinBaseList[vFlyBase]; //奔驰移動父物件
                vNewObj.transform.localScale = new Vector3(mScaleValue, mScaleValue, mScaleValue);
                vNewObj.transform.localPosition = vInitPos; //起始位置
                // Copies join mChipList, so later fly or delete calls treat them like any other
                // chip.
                mChipList.Add(imgChip);

                //飛出的座標
                float tOffsetMaxX = 0;
                float tOffsetMaxY = 0;

                //判斷是否為自動飛幣
                if (mAutoOffset)
                {
                    tOffsetMaxX = Random.Range(mOffsetMinX, mOffsetMaxX);
                    tOffsetMaxY = Random.Range(mOffsetMinY, mOffsetMaxY);
                }
                else
                {
                    //碼池範圍 
                    tOffsetMaxX = Random.Range(mTotalOffset[vBetContainerIndex][0], mTotalOffset[vBetContainerIndex][1]);
                    tOffsetMaxY = Random.Range(mTotalOffset[vBetContainerIndex][2], mTotalOffset[vBetContainerIndex][3]);
                }

                TweenPosition.Begin(imgChip.Chip, vTime, new Vector3(tOffsetMaxX, tOffsetMaxY, 0));
            }
        }
    }
    #endregion


    #region 內部
    private string GetCoinAtlasName(int vValue)
    {
        string vImg = string.Empty;

        switch (mGameKind)
        {
            case 21:
            case 24:
                // The sprite name comes from Const_CowCowTable.CowCowCoinName at the same index as
                // the matching denomination.
                for (int i = 0; i < mCoinValueAry.Length; i++)
                {
                    if (vValue == mCoinValueAry[i])
                    {
                        vImg = Const_CowCowTable.CowCowCoinName[i];
                        break;
                    }
                }
                break;

        }
        return vImg;
    }
    private string GetCoinAtlasNameByIndex(byte vIndex)
    {

        string vImg = string.Empty;

        return vImg;
    }

    private string GetCoinText(int vValue)
    {
        string vCoinStr = "";
        switch (mGameKind)
        {
            case 21:
            case 24:
                for (int i = 0; i < mCoinValueAry.Length; i++)
                {
                    if (vValue == mCoinValueAry[i])
                    {
                        // Values of 10,000 and above are shown in units of 10,000, truncated, e.g.
                        // 25000 gives "2万" and 9999 stays "9999".
                        if (vValue > 9999)
                        {
                            int vResultValue = vValue /10000;
                            vCoinStr = vResultValue.ToString() + "万";
                        }
                        else
                        {
                            vCoinStr = vValue.ToString();
                        }
                        
                        break;
                    }
                }
                break;
        }

        return vCoinStr;
    }
    #endregion


    #region Calculation`
    /// <summary> 轉換輸贏分數為金幣 </summary>
    /// <param name="vMode">   1.錢 => 金幣 </param>
    /// <param name="vCoinValue"></param>
    private void CalCoin(int vMode, int vCoinValue)
    {
        //歸零
        for (int i = 0; i < mCoinCountAry.Length; i++)
        {
            // Clearing first keeps counts from the previous split out of this one.
            mCoinCountAry[i] = 0;
        }

        switch (vMode)
        {
            case 1:
                // Greedy from the last denomination. Any remainder that no denomination divides is
                // dropped, e.g. {5,10} and 7 give counts {1,0} and lose 2.
                for (int i = mCoinValueAry.Length - 1; i >= 0; i--)
                {
                    if (vCoinValue == 0)
                        break;

                    mCoinCountAry[i] = (int)(vCoinValue / mCoinValueAry[i]);
                    vCoinValue = (int)(vCoinValue % mCoinValueAry[i]);
                }
                break;
            case 2:
                // Only the units digit is turned into chips of the first denomination, e.g. 37
                // gives 7 / value[0].
                int _vCoinValue = (int)(vCoinValue % 10);
                mCoinCountAry[0] = (int)(_vCoinValue / mCoinValueAry[0]);
                vCoinValue -= _vCoinValue;
                break;
            case 3:
            case 4:
            case 5:
            case 6:
                break;
        }
    }

    public void SetCoinValue(int[] vValue)
    {
        // Unlike the List overload, this leaves mCoinValue unchanged, so CoinValue can differ from
        // mCoinValueAry.
        mCoinValueAry = new int[vValue.Length];
        mCoinCountAry = new int[vValue.Length];
        for (int i = 0; i < vValue.Length; i++)
        {
            mCoinValueAry[i] = vValue[i];
        }
    }
    #endregion
    #region BenzWanZai
    private void SetTotalOffSet(float[][] iOffSet)
    {
        if (mTotalOffset == null)
        {
            // Allocated as 3 rows of 4 on the first call only; the input must fit inside that.
            mTotalOffset = new float[3][];
            for (int j = 0; j < 3; j++)
            {
                mTotalOffset[j] = new float[4];
            }
        }
        for (int i = 0; i < iOffSet.Length; i++)
        {
            for (int j = 0; j < iOffSet[i].Length; j++)
            {
                mTotalOffset[i][j] = iOffSet[i][j];
            }
        }
        GameInfo.DebugMsg("OffSet SEt");
    }

    public void BanlanceFlyCoin(int vIndex, Vector3 vToPos, float vTime, int vCount = -1)
    {
        // 0 sends no chips; any negative count sends every chip on the container.
        if (vCount >= 0)
        {
            int _vCount = 0;
            for (int i = 0; i < mChipList.Count; i++)
            {
                while (_vCount < vCount && mChipList.Count > i && mChipList[i].Parent == mCoinBaseList[vIndex])
                {
                    var imgChip = mChipList[i];
                    if (!imgChip.isUse)
                    {
                        // Marked before release so AllCoinFlyToPos and later passes skip it.
                        imgChip.isUse = true;
                        mObjPool.DeletGameObj(imgChip, vTime);
                        mChipList.Remove(imgChip);
                        TweenPosition.Begin(imgChip.Chip, vTime, vToPos);
                        _vCount++;
                    }
                }
                if (_vCount >= vCount)
                {
                    break;
                }
            }
        }
        else
        {
            AllCoinFlyToPos(vToPos, vTime, vIndex); //不帶數量為全部飛走
        }
    }

    public int GetBaseChildCount(int vIndex)
    {
        // Counts transform children, which can differ from the number of chips tracked in
        // mChipList for that container.
        return mCoinBaseList[vIndex].transform.childCount;
    }
    #endregion
}
