/*
 * Lets the user paint onto the Texture2D behind this object's UITexture and zoom it with a
 * two-finger pinch. Awake caches the texture, its size and its starting scale, then enlarges it by
 * mScale. Each frame Update first adjusts the zoom, then paints, so painting always uses the scale
 * just fixed. Painting raycasts from DrawCamera, converts the hit into pixel space using Mask's
 * offset, keeps it only inside Rect, and joins it to the previous point into a line. DrawCamera,
 * Mask and Rect must be set before painting can work; setting Rect also creates the collider the
 * raycast needs.
 */
using UnityEngine;

public class OUIDraw : MonoBehaviour 
{
    #region Variable
    private UITexture mTexture;                 // ตัวของมันเอง
    private UIPanel mPanel;
    /// <summary>
    /// Current zoom factor relative to mOrginalScale, kept between mMinScaleRate and mMaxScaleRate
    /// once pinching starts; screen points are divided by it to get texture pixels.
    /// </summary>
    private float mScale = 1.36f;
    /// <summary>
    /// Taken from mainTexture with `as`, so this is null when the main texture is not a Texture2D.
    /// </summary>
    private Texture2D mTexture2D;
    private Camera mDrawCamera;
    private Transform mMask;
    private float mWidth;
    private float mHeight;
    private float mOldDistance;                 // 舊的距離
    /// <summary>
    /// Vector2.zero doubles as "no previous point", which makes Brush start a new stroke.
    /// </summary>
    private Vector2 mOldPoint = Vector2.zero;   // 前一個塗下的座標
    private Vector3 mOrginalScale = Vector3.zero;
    /// <summary>
    /// Paintable area in unscaled texture units; it is multiplied by mScale wherever it is compared
    /// with hit points.
    /// </summary>
    private Rect mRect;
    /// <summary>
    /// Created on the first SetRect call and reused after that.
    /// </summary>
    private BoxCollider mCollider;
    #endregion

    #region Constant Variable
    private float mMaxScaleRate = 2.0f;
    private float mMinScaleRate = 1.0f;
    private Color mColor = Color.black;
    /// <summary>
    /// Pushed into Drawing.NumSamples before every paint or erase.
    /// </summary>
    private Samples mAntiAlias = Samples.Samples4;
    private rBrush mBrush = new rBrush(2,1,10);
    #endregion

    #region Get, Set
    public Camera DrawCamera
    {
        get{return mDrawCamera;}
        set{SetDrawCamera(value);}
    }

    public Transform Mask
    {
        get{return mMask;}
        set{SetMask(value);}
    }


    public float Width
    {
        get{return mWidth;}
        set{SetWidth(value);}
    }

    public float Height
    {
        get{return mHeight;}
        set{SetHeight(value);}
    }

    public Rect Rect
    {
        get {return mRect;}
        set {SetRect(value);}
    }

    #endregion

    #region System
    private void Awake () 
    {
        mTexture = gameObject.GetComponent<UITexture>();
        if (mTexture != null)
        {
            mTexture2D = mTexture.mainTexture as Texture2D;
            mWidth = mTexture.width;
            mHeight = mTexture.height;
            // The unscaled size is kept so zoom can always be measured as a ratio against it.
            mOrginalScale = mTexture.transform.localScale; 
            // Starts zoomed at mScale, e.g. a scale of 1 becomes 1.36.
            mTexture.transform.localScale = (mTexture.transform.localScale * mScale);
        }
        
    }
    private void Start () 
    {
    }
    private void Update () 
    {
        Update_Scale();
        Update_Draw();
    }
    #endregion


    #region 主程式
    /// <summary> 更新縮放 </summary>
    private void Update_Scale()
    {
        if (!CheckNeedUpdateScale())
        {
            return;
        }
        // 當兩指觸碰螢幕
        Vector2 t1 = Input.GetTouch(0).position;
        Vector2 t2 = Input.GetTouch(1).position;
        float nowDistance = Vector2.Distance(t1, t2);

        // Current zoom ratio, e.g. localScale.x 1.36 over an original 1 gives 1.36.
        float rateScale = (mTexture.transform.localScale.x / mOrginalScale.x);
        int scaleMode = GetScaleMode(nowDistance, rateScale);

        // Mode 1 shrinks and mode 2 grows by five times the original scale per second; at 60 fps
        // one frame changes the scale by about 0.083 of the original.
        switch (scaleMode)
        {
            default:
                break;
            case 1:
                mTexture.transform.localScale = (mTexture.transform.localScale - (mOrginalScale * Time.deltaTime * 5));
                break;
            case 2:
                mTexture.transform.localScale = (mTexture.transform.localScale + (mOrginalScale * Time.deltaTime * 5));
                break;
        }

        // Recomputing and clamping keeps mScale and the transform in step, e.g. a ratio of 2.05 is
        // pulled back to 2.0.
        rateScale = (mTexture.transform.localScale.x / mOrginalScale.x);
        mScale = FixScale(rateScale);
        mTexture.transform.localScale = mOrginalScale * mScale;
        // Not reset when the fingers lift, so the first frame of a new pinch is compared against
        // the last distance of the previous one.
        mOldDistance = nowDistance;
    }
    private void Update_Draw()
    {
        RaycastHit vHit = new RaycastHit();
        if (!CheckNeedUpdateDraw(out vHit))
        {
            // Forgetting the last point keeps the next touch from being joined to the previous
            // stroke.
            mOldPoint = Vector2.zero;
            return;
        }
        // Half of the scaled texture size in world units.
        Vector2 edgePoint = GetEdgePoint(mTexture, mScale, vHit);               //計算兩個邊
        Vector2 nowpoint = GetHitPoint(mTexture, mScale, vHit, mMask, edgePoint); // 計算當前點
        // Scales the paintable area to match the hit point, e.g. mRect (0,0,100,50) at mScale 2
        // becomes (0,0,200,100).
        Rect rect = new Rect(mRect.x * mScale,mRect.y * mScale,mRect.width * mScale,mRect.height * mScale);
        if (rect.Contains(nowpoint))
        {
            // Clamps to the scaled texture and rounds to whole pixels before painting.
            nowpoint.x = Mathf.Clamp(nowpoint.x,0,mTexture.width * mScale);
            nowpoint.y = Mathf.Clamp(nowpoint.y,0,mTexture.height * mScale);
            nowpoint.x = Mathf.Round(nowpoint.x);
            nowpoint.y = Mathf.Round(nowpoint.y);
            Brush(nowpoint, mOldPoint, mScale, mTexture2D);      // 開始畫圖
        }
        else
        {
            // Leaving the area ends the stroke, so re-entering it starts a fresh line instead of
            // drawing across the gap.
            nowpoint = Vector2.zero;
        }
        mOldPoint = nowpoint;
    }
    void OnGUI()
    {
        if (GUI.Button(new Rect(0,200,100,50),"Eraser"))
        {
            // Corners of the whole paintable area in scaled units; Eraser divides them back. For
            // mRect (10,20,100,50) at scale 2, v1 is (20,40) and v2 is (220,140), which become
            // (10,20) and (110,70).
            Vector2 v1 = new Vector2(mRect.x * mScale,mRect.y * mScale); 
            Vector2 v2 = new Vector2(mRect.width * mScale,mRect.height * mScale) + v1; 
            Eraser(v1, v2, mScale, mTexture2D);
        }
        if (GUI.Button(new Rect(0,250,100,50),"ScreenShot"))
        {
            // The screenshot goes to a ScreenShot folder under persistentDataPath/Resources and
            // the language path, and covers (0,0,mWidth,mHeight).
            string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "ScreenShot/";
            string vFileName = "ScreenShot.jpg";
            Tools.ScreenShot(this, vPath, vFileName, new Rect(0,0,mWidth,mHeight), 1.6f, transform, null);
        }
    }
    #endregion


    #region CheckNeed
    /// <summary> 檢查是否需要更新縮放 </summary>
    private bool CheckNeedUpdateScale()
    {
        // Zoom only runs on Android and iPhone players.
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
            return false;
        if (Input.touchCount <= 0)
            return false;

        int check = 0;
        // Only touches in the Moved phase count, so a finger held still does not start a zoom.
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase != TouchPhase.Moved)
                continue;
            ++check;

            if (check >= 2)
                return true;
        }
        return false;
    }
    /// <summary> 檢查是否需要更新繪畫 </summary>
    private bool CheckNeedUpdateDraw(out RaycastHit vHit)
    {
        // vHit needs a value before any early return because it is an out parameter.
        vHit = new RaycastHit();
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
            return false;
        // Reads the mouse button and mouse position; on mobile players Unity drives these from
        // touches.
        if (!Input.GetMouseButton(0))
            return false;
        // The ray can hit any collider, and Update_Draw uses the hit object's lossyScale.
        // DrawCamera must be set before this runs.
        if (!Physics.Raycast(mDrawCamera.ScreenPointToRay(Input.mousePosition), out vHit))
            return false;
        return true;
    }
    #endregion

    #region Computation
    /// <summary> 取得縮放模式 </summary>
    private int GetScaleMode(float vNowDistance, float vScale)
    {
        // Returns 1 to shrink when the fingers close and zoom is above the minimum, 2 to grow when
        // they spread and zoom is below the maximum, and 0 otherwise, including when the distance
        // has not changed.
        if (vNowDistance < mOldDistance && vScale > mMinScaleRate)
            return 1;
        if (vNowDistance > mOldDistance && vScale < mMaxScaleRate)
            return 2;
        return 0;
    }
    /// <summary> 取得邊緣點 </summary>
    private Vector2 GetEdgePoint(UITexture vTex, float vScale, RaycastHit vHit)
    {
        // Dividing by 1/lossyScale is the same as multiplying by it, e.g. width 200 at scale 1.36
        // with lossyScale 0.0025 gives 200 × 1.36 / 2 × 0.0025 = 0.34.
        float xx = vTex.width * vScale / 2.0f / (1.0f / vHit.transform.lossyScale.x);
        float yy = vTex.height * vScale / 2.0f / (1.0f / vHit.transform.lossyScale.y);
        return new Vector2(xx, yy);
    }
    /// <summary> 取得撞擊點 </summary>
    private Vector2 GetHitPoint(UITexture vTex, float vScale, RaycastHit vHit, Transform vMask, Vector2 vEdgePoint)
    {
        // (point + edge) / 2 / edge maps world x from -edge to +edge onto 0 to 1, and multiplying
        // by the scaled width turns that into pixels. For example, x = 0 maps to 0.5, which is 136
        // pixels for width 200 at 1.36. The texture's and the mask's local offsets are then
        // subtracted. Mask must not be null.
        float xx = ((vHit.point.x + vEdgePoint.x) / 2.0f /vEdgePoint.x) * (vTex.width * vScale) - vTex.transform.localPosition.x - (vMask.localPosition.x / vScale);
        float yy = ((vHit.point.y + vEdgePoint.y) / 2.0f /vEdgePoint.y) * (vTex.height * vScale) - vTex.transform.localPosition.y - (vMask.localPosition.y / vScale );
        return new Vector2(xx, yy);
    }
    #endregion

    #region Setter
    /// <summary> 設定繪畫的攝影機 </summary>
    private void SetDrawCamera(Camera vDrawCamera)
    {
        mDrawCamera = vDrawCamera;
    }

    /// <summary> 設定遮罩 </summary>
    private void SetMask(Transform vMask)
    {
        mMask = vMask;
    }
    /// <summary> 設定寬度 </summary>
    private void SetWidth(float vWidth)
    {
        mWidth = vWidth;
        if (mTexture != null)
        {
            // Casting truncates, e.g. 99.9 becomes 99. Before Awake, or without a UITexture, only
            // the cached value changes.
            mTexture.width = (int)vWidth;
        }
    }
    /// <summary> 設定高度 </summary>
    private void SetHeight(float vHeight)
    {
        mHeight = vHeight;
        if (mTexture != null)
        {
            mTexture.height = (int)vHeight;
        }
    }
    /// <summary> 設定區塊 </summary>
    private void SetRect(Rect vRect)
    {
        mRect = vRect;
        if (mCollider == null)
        {
            // Added only once; later calls just move and resize it.
            mCollider = gameObject.AddComponent<BoxCollider>();
        }
        // The collider centre is measured from the texture centre, e.g. a 200x100 texture with
        // Rect (0,0,200,100) gives a centre of (0,0). texture width/2 is integer division, so
        // width 201 gives 100. Requires the UITexture from Awake.
        float x = vRect.x + vRect.width/2 - mTexture.width/2;
        float y = vRect.y + vRect.height/2 - mTexture.height/2;
       
        mCollider.center = new Vector3(x,y,0);
        // The collider sits on this transform, so its size follows the zoom applied to localScale.
        mCollider.size = new Vector3(vRect.width ,vRect.height,0);
    }
    #endregion

    #region Internal Funtion
    /// <summary> 修正Scale，不得超出縮放上下限 </summary>
    private float FixScale(float vScale)
    {
        // Clamps to the range [mMinScaleRate, mMaxScaleRate].
        if (vScale < mMinScaleRate)
        {
            return mMinScaleRate;
        }
        if (vScale > mMaxScaleRate)
        {
            return mMaxScaleRate;
        }
        return vScale;
    }
    #endregion

    #region Public Function
    public void Brush(Vector2 p1, Vector2 p2, float vScale, Texture2D vTex)
    {
        Drawing.NumSamples = mAntiAlias;
        // A zero previous point turns the stroke into a single dot at p1. A real previous point at
        // exactly (0,0) is also read this way.
        if (p2 == Vector2.zero)
        {
            p2 = p1;
        }
        // Converts scaled points back to texture pixels, e.g. (272,136) at scale 1.36 becomes
        // (200,100).
        p1.x = Mathf.Round(p1.x / vScale);
        p1.y = Mathf.Round(p1.y / vScale);
        p2.x = Mathf.Round(p2.x / vScale);
        p2.y = Mathf.Round(p2.y / vScale);

        Drawing.PaintLine(p1, p2,mBrush.Width,mColor,mBrush.Hardness,vTex);
        // Uploads the changed pixels after every stroke segment so the texture shows them.
        vTex.Apply();
    }

    /// <summary> 橡皮擦 </summary>
    public void Eraser(Vector2 p1, Vector2 p2, float vScale, Texture2D vTex)
    {
        Drawing.NumSamples = mAntiAlias;
        if (p2 == Vector2.zero)
        {
            p2 = p1;
        }
        p1.x = Mathf.Round(p1.x / vScale);
        p1.y = Mathf.Round(p1.y / vScale);
        p2.x = Mathf.Round(p2.x / vScale);
        p2.y = Mathf.Round(p2.y / vScale);
        // Fills the rectangle between the two corners with white.
        Drawing.ClearZone(p1,p2,Color.white,vTex);
        vTex.Apply();
    }

    #endregion

    #region Handle
    private void HandleScreenShot(Texture2D vTex)
    {
        string url = "http://203.0.113.10/HTTP/DC_Slot/PersonInfo.aspx";
        // Posts an empty WWWForm through Tools.Poster on the shared coroutine manager, and the
        // reply goes to a new TResObject.
        WWWForm form = new WWWForm();
        GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(url, form, new TResObject()));
    }

    #endregion
    }
