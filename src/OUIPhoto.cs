/*
 * Drives a photo panel where the player picks an image, scales it by pinching and turns it by 90
 * degrees, crops it to a PNG and uploads it as the player's head picture. The panel has three
 * states: state 0 offers only the album button, state 1 (after imageLoaded) shows the editing
 * tools, and state 2 (after SetData crops) shows only the confirm button. Update runs the pinch
 * scaling on every frame. SetData hands its PNG bytes to the confirm button through mBytes. After
 * a successful upload, ResetPic reloads the head picture on every open UI that shows one and
 * closes this panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIPhoto : MonoBehaviour
{
    /// <summary>
    /// Awake fetches the Photo UI from GameInfo.UIMgr and casts it to TUI_Photo; every child lookup
    /// and click binding goes through it.
    /// </summary>
    private TUI_Base mUI;

    //UI對應
    private GameObject mButton_Album;           //相簿按鈕
    private GameObject mButton_TakePhoto;       //拍照按鈕
    private GameObject mButton_CutPhoto;        //剪切按鈕
    private GameObject mButton_Sure;            //確認按鈕
    private GameObject mButton_TurnLeft;        //左轉按鈕
    private GameObject mButton_TurnRight;       //右轉按鈕
    private GameObject mScanZoneObj;            //截圖範圍
    private GameObject mPhotoZone;              //圖片範圍
    private UILabel mText;                      //文字說明
    /// <summary>
    /// Only SetData fills these bytes, and the confirm button that sends them becomes visible only
    /// in state 2, which SetData sets after encoding.
    /// </summary>
    private byte[] mBytes;                      //圖片的bytes
    private UITexture mTexture;                 //照片貼圖
    private UISprite mScanZone;                 //外圍灰色遮罩

    private float mScanZoneMoveX = 310f;        //可移動x範圍
    private float mScanZoneMoveY = 70f;         //可移動y範圍

    // 拉伸相关参数
    private float mMinScale = 0.5f;             //最小縮放
    private float mMaxScale = 1.5f;             //最大縮放
    private float mCurScale = 1;                //當前縮放值
    private float mNewTouchPoints = 0;          //本次触摸的距离
    private float mOldTouchPoints = 0;          //上次触摸的距离
    /// <summary>
    /// Scale of the texture when the panel wakes; both pinch steps and the scale ratio are measured
    /// against it.
    /// </summary>
    private Vector3 mTextureDefaultScale;       //Texture初始尺寸
    /// <summary>
    /// Stored after each pinch frame, so the ratio for the next frame can be read without querying
    /// the transform.
    /// </summary>
    private Vector3 mTextureCurScale;           //Texture當前尺寸
    /// <summary>
    /// Lower limit for the pinch, set to half the default scale; matches mMinScale of 0.5.
    /// </summary>
    private Vector3 mTextureMinScale;           //Texture最小尺寸
    #region Unity
    private void Awake()
    {
        // Awake must run before Start, because Start calls SetUIStatus and that uses the button
        // objects looked up here.
        mUI = (TUI_Photo)GameInfo.UIMgr.GetUI(eUI.Photo);
        mTexture = mUI.FindChild("Panel_Photo/Photo").GetComponent<UITexture>();
        mTextureDefaultScale = mTextureCurScale = mTexture.transform.localScale;
        mTextureMinScale = mTextureDefaultScale * 0.5f;
        mScanZone = mUI.FindChild("Panel_Photo/ScanZone").GetComponent<UISprite>();
        mScanZoneObj = mUI.FindChild("Panel_Photo/ScanZone").gameObject;
        mText = mUI.FindChild("Panel_Photo/Text").GetComponent<UILabel>();

        mButton_Album = mUI.FindChild("Panel_Photo/Button_Album").gameObject;
        mButton_TakePhoto = mUI.FindChild("Panel_Photo/Button_TakePhoto").gameObject;
        mButton_CutPhoto = mUI.FindChild("Panel_Photo/Button_CutPhoto").gameObject;
        mButton_Sure = mUI.FindChild("Panel_Photo/Button_Sure").gameObject;
        mButton_TurnLeft = mUI.FindChild("Panel_Photo/Button_TurnLeft").gameObject;
        mButton_TurnRight = mUI.FindChild("Panel_Photo/Button_TurnRight").gameObject;
        mPhotoZone = mUI.FindChild("Panel_Photo/PhotoZone").gameObject;

        mUI.OnUIClick("Panel_Photo/Button_Album", Button_Album);
        mUI.OnUIClick("Panel_Photo/Button_TakePhoto", Button_TakePhoto);
        mUI.OnUIClick("Panel_Photo/Button_CutPhoto", Button_CutPhoto);
        mUI.OnUIClick("Panel_Photo/Button_Sure", Button_Sure);
        mUI.OnUIClick("Panel_Photo/Button_TurnLeft", Button_TurnLeft);
        mUI.OnUIClick("Panel_Photo/Button_TurnRight", Button_TurnRight);

        // SetWords only fills the labels; the instruction text is set again by each SetUIStatus
        // state.
        SetWords();
    }
    void SetWords()
    {
        mUI.FindChild("Panel_Photo/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(45100);
        mUI.FindChild("Panel_Photo/Text").GetComponent<UILabel>().text = Const_Common.GetDataString(45101);
        mUI.FindChild("Panel_Photo/Button_Album/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45102);
        mUI.FindChild("Panel_Photo/Button_TakePhoto/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45103);
        mUI.FindChild("Panel_Photo/Button_CutPhoto/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45104);
        mUI.FindChild("Panel_Photo/Button_Sure/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45105);
    }

    private void Start()
    {
        // Opens in state 0, where only the album button is visible and the panel can be dragged.
        SetUIStatus(0);
    }
    private void OnDestroy()
    {
    }

    private void Update()
    {
        // Checks for a pinch on every frame; on platforms other than Android and iOS nothing
        // happens.
        UpdateScale();
    }
    #endregion

    #region Fun
    /// <summary>
    /// 判斷圖片拉伸大小
    /// </summary>
    private void UpdateScale()
    {
        // Zooms the photo with a two-finger pinch: each frame in which a finger moves, the texture
        // grows or shrinks by its default scale times deltaTime. Example: default x 1, current x
        // 1.2, ratio 1.2; fingers closer over a 0.016 s frame gives x 1.184.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)              //在android和ios的状态下，才执行
        {
            if (Input.touchCount > 1)
            {
                Touch touch = Input.GetTouch(0);
                // If the first finger did not move, the second finger decides whether this frame
                // counts as a pinch movement.
                if (touch.phase != TouchPhase.Moved)
                    touch = Input.GetTouch(1);
                if (touch.phase == TouchPhase.Moved)
                {
                    Vector2 temp = Input.GetTouch(0).position;
                    Vector2 temp2 = Input.GetTouch(1).position;
                    // mOldTouchPoints keeps the last distance even after the fingers lift, so the
                    // first moving frame of a new pinch is compared with the end of the previous
                    // one, or with 0 the first time, which counts as spreading.
                    mNewTouchPoints = Vector2.Distance(temp, temp2);

                    // The ratio comes from the stored scale, so the checks below use the size from
                    // before this frame's change.
                    mCurScale = mTextureCurScale.x / mTextureDefaultScale.x;

                    if (mNewTouchPoints < mOldTouchPoints)
                    {
                        // Shrinking only happens while the ratio is above mMinScale; at a ratio of
                        // 0.5 or below, the texture no longer gets smaller.
                        if (mCurScale > mMaxScale || mCurScale > mMinScale)
                        {
                            mTexture.transform.localScale -= mTextureDefaultScale*Time.deltaTime;
                        }
                    }

                    if (mNewTouchPoints > mOldTouchPoints)
                    {
                        // Growth is allowed while the ratio is at most mMaxScale, so one step can
                        // take it a little past 1.5 before it stops.
                        if (mCurScale <= mMaxScale) mTexture.transform.localScale += mTextureDefaultScale * Time.deltaTime;
                    }

                    // Uses the ratio from before this frame's step, so a step that drops below 0.5
                    // is snapped back to mTextureMinScale only on the next moving frame.
                    if (mCurScale < mMinScale) mTexture.transform.localScale = mTextureMinScale;

                    mTextureCurScale = mTexture.transform.localScale;
                    mCurScale = mTextureCurScale.x / mTextureDefaultScale.x;

                    // Saved so the next frame can tell spreading from pinching; equal distances
                    // change nothing.
                    mOldTouchPoints = mNewTouchPoints;
                }
            }
        }
    }
    void Button_Album(object vObject)
    {
        
    }
    void Button_TakePhoto(object vObject)
    {
        
    }

    void Button_TurnLeft(object vObject)
    {
        // Each press turns the photo 90 degrees about the z axis. SetData resets this rotation
        // after cropping.
        mTexture.transform.Rotate(Vector3.forward*90);
    }
    void Button_TurnRight(object vObject)
    {
        mTexture.transform.Rotate(Vector3.back * 90);
    }
    void Button_CutPhoto(object vObject)
    {
        // Cropping runs as a coroutine because it has to wait for end of frame before it can read
        // the rendered pixels.
        StartCoroutine(SetData());
    }
    void Button_Sure(object vObject)
    {
        //取得圖片後傳到Server端
        StartCoroutine(UpLoadPic(mBytes));
    }


    //App选择一张照片后，会调用这个函数
    public void imageLoaded(string imagePath)
    {
        // The app calls this with a path after an image is chosen; here it only switches the panel
        // into editing state 1.
        SetUIStatus(1);

        //圖檔資料
        int picHeight = mTexture.GetComponent<UIWidget>().height;
        int picWidth = mTexture.GetComponent<UIWidget>().width;
    }

    /// <summary>
    /// Crops the visible photo: a temporary orthographic camera under this object renders a 320 by
    /// 320 image, which is read back, encoded to PNG into mBytes, and then shown in place of the
    /// photo as a 165 by 165 preview.
    /// </summary>
    public IEnumerator SetData()
    {

        //创建新Camera
        GameObject NewCamera = new GameObject("NewCamera", typeof(Camera));
        //设置相机的父物体
        NewCamera.transform.SetParent(transform);
        //设置正交投影
        NewCamera.GetComponent<Camera>().orthographic = true;
        //设置近剪裁面为-10
        NewCamera.GetComponent<Camera>().nearClipPlane = -10f;
        //设置远剪裁面为10
        NewCamera.GetComponent<Camera>().farClipPlane = 10f;

        // A depth of -1 puts this camera in the camera draw order at -1; the crop itself comes
        // from the manual Render call below.
        NewCamera.GetComponent<Camera>().depth = -1f;

        // The orthographic size sets how much of the scene falls inside the square crop; the
        // camera sits at this object's local origin.
        NewCamera.GetComponent<Camera>().orthographicSize = 0.41f;

        //设置位置和大小
        NewCamera.transform.localScale = Vector3.one;
        NewCamera.transform.localPosition = Vector3.zero;

        // The crop's width and height in pixels, used for both the texture and the render target.
        int GetX = (int)320;

        // Waits until rendering of the frame is done before the screenshot is taken.
        yield return new WaitForEndOfFrame();
        //截图
        Texture2D screenShot = new Texture2D(GetX, GetX,TextureFormat.RGB24, false);

        //创建1个临时RenderTexture对象
        RenderTexture tempRT = new RenderTexture(screenShot.width, screenShot.height, 24);
        //遍历摄像机
        foreach (Camera cam in Camera.allCameras)
        {
            //判断名字是否为NewCamera
            if (cam.name == "NewCamera")
            {
                //保存摄像机的rendertarget
                RenderTexture save = cam.targetTexture;
                //摄像机的Rendertarget赋值为临时的RenderTexture对象
                cam.targetTexture = tempRT;

                // Any camera named NewCamera renders into tempRT here; its own target texture is
                // put back right after.
                cam.Render();
                //还原Rendertarget
                cam.targetTexture = save;
            }
        }
        //赋值激活的Rendertexture
        RenderTexture.active = tempRT;
        //读取屏幕像素信息并存储为纹理数据
        screenShot.ReadPixels(new Rect(0f, 0f, screenShot.width, screenShot.height), 0, 0);
        //应用
        screenShot.Apply();
        
        // After Apply the pixels live in screenShot, so the camera is no longer needed after the
        // PNG encoding.
        yield return new WaitForEndOfFrame();

        mBytes = screenShot.EncodeToPNG();
        // Destroyed at once so that the name lookup in a later crop finds only the camera created
        // for that crop.
        DestroyImmediate(NewCamera);
        yield return new WaitForEndOfFrame();

        // Moves to state 2 and turns off dragging, so the preview below is not moved before the
        // player confirms.
        SetUIStatus(2);

        // The preview size and transform are reset, so the rotation and pinch zoom made while
        // editing are cleared once cropping is done.
        mTexture.mainTexture = screenShot;
        mTexture.GetComponent<UIWidget>().height = 165;
        mTexture.GetComponent<UIWidget>().width = 165;
        mTexture.transform.localPosition = Vector3.zero;
        mTexture.transform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Posts the PNG to the web server together with the player ID and an MD5 hash of that ID
    /// joined with a fixed salt string. Only when the result code is 0 are head pictures reloaded
    /// and the panel closed.
    /// </summary>
    private IEnumerator UpLoadPic(byte[] vBytes)
    {
        TResObject vObject = new TResObject();

        //填入serverIP給webUrl
        string webUrl = string.Format("http://{0}/DC_Slot/PersonInfo.aspx", GameInfo.GameMgr.GetWebServerIP());

        WWWForm Post = new WWWForm();                                                                                                      //傳資料的格式
        Post.AddField("PlayerID", GameInfo.RoleMgr.Base.PlayerID.ToString());                                                                                                      //傳入參數PlayerID
        string hash = string.Format("{0}{1}", GameInfo.RoleMgr.PlayerID, "YOUR_HASH_SALT");                                     //合併字串        
        hash = hash.ToMD5();                                                                                                      //Hash化
        Post.AddField("Hash", hash);                                                         //傳入參數Hash
        Post.AddBinaryData("pic", vBytes, "screenShot.png", "image/png");                                                           //填入要傳輸的資料

        //POST部份
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(webUrl, Post, vObject));

        // On an error or a nonzero result, nothing more happens and the panel stays in state 2, so
        // the player can press confirm again.
        if (vObject.IsErr == false)
        {
            //取得資料, 錯誤訊息
            rResult vResult = Tools.DeserializeObject<rResult>(vObject.Text);
            Debug.Log(vResult.Result);

            //判斷是否成功
            if (vResult.Result == 0)
            {
                ResetPic();
            }
        }
    }

    /// <summary>
    /// After a successful upload, refreshes the player's head picture on every UI that can show
    /// one, then closes the photo panel.
    /// </summary>
    private void ResetPic()
    {
        TUI_Base vUi = GameInfo.UIMgr.GetUI(eUI.UserInfo);
        int vPlayer = GameInfo.RoleMgr.Base.PlayerID;
        // Passed to each LoadHeadPic call as its second argument, together with the player ID.
        bool vIsLocat = true;

        // Each UI is skipped when GetUI gives null, so only the UIs that are currently available
        // are refreshed.
        if (vUi != null)
        {
            TUI_UserInfo vTui = (TUI_UserInfo)vUi;
            vTui.Person.Symbol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.Common);
        if (vUi != null)
        {
            TUI_Common vTui = (TUI_Common)vUi;
            vTui.TopBar.Symbol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUi != null)
        {
            TUI_NewHeroSlot vTui = (TUI_NewHeroSlot)vUi;
            vTui.SymBol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.GibowSlot);
        if (vUi != null)
        {
            TUI_GibowSlot vTui = (TUI_GibowSlot)vUi;
            vTui.Symbol.LoadHeadPic(vPlayer, vIsLocat);
        }


        vUi = GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (vUi != null)
        {
            TUI_FruitSlot vTui = (TUI_FruitSlot)vUi;
            vTui.Symbol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (vUi != null)
        {
            TUI_OceanSlot vTui = (TUI_OceanSlot)vUi;
            vTui.Symbol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (vUi != null)
        {
            TUI_TSGirlsSlot vTui = (TUI_TSGirlsSlot)vUi;
            vTui.Symbol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (vUi != null)
        {
            TUI_FlowerSlot vTui = (TUI_FlowerSlot)vUi;
            vTui.SymBol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vUi != null)
        {
            TUI_TreasureSlot vTui = (TUI_TreasureSlot)vUi;
            vTui.SymBol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.Scratch);
        if (vUi != null)
        {
            TUI_Scratch vTui = (TUI_Scratch)vUi;
            vTui.Symbol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (vUi != null)
        {
            TUI_SanGoSlot vTui = (TUI_SanGoSlot)vUi;
            vTui.SymBol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (vUi != null)
        {
            TUI_JokerSlot vTui = (TUI_JokerSlot)vUi;
            vTui.SymBol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (vUi != null)
        {
            TUI_HulaSlot vTui = (TUI_HulaSlot)vUi;
            vTui.Symbol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
        if (vUi != null)
        {
            TUI_SkySonSlot vTui = (TUI_SkySonSlot)vUi;
            vTui.SymBol.LoadHeadPic(vPlayer, vIsLocat);
        }

        vUi = GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (vUi != null)
        {
            TUI_MowCowSLot vTui = (TUI_MowCowSLot)vUi;
            vTui.SymBol.LoadHeadPic(vPlayer, vIsLocat);
        }

        // Closing comes last, after every available head picture has been asked to reload.
        GameInfo.UIMgr.CloseUI(eUI.Photo);
    }

    //設定每個UI的顯示
    void SetUIStatus(byte vKind)
    {
        // Sets the panel state: 0 is the start screen with only the album button; 1 is editing,
        // with take photo, crop, both rotate buttons, the scan zone and the photo zone; 2 is the
        // cropped preview with only album and confirm; any other value changes nothing.
        switch (vKind)
        {
            case 0:
                mButton_Album.SetActive(true);
                mButton_TakePhoto.SetActive(false);
                mButton_CutPhoto.SetActive(false);
                mButton_Sure.SetActive(false);
                mButton_TurnLeft.SetActive(false);
                mButton_TurnRight.SetActive(false);
                mScanZoneObj.SetActive(false);
                mPhotoZone.SetActive(false);
                mText.text = Const_Common.GetDataString(45101);
                mUI.FindChild("Panel_Photo").GetComponent<UIDragObject>().enabled = true;
                break;
            case 1:
                mButton_Album.SetActive(true);
                mButton_TakePhoto.SetActive(true);
                mButton_CutPhoto.SetActive(true);
                mButton_Sure.SetActive(false);
                mButton_TurnLeft.SetActive(true);
                mButton_TurnRight.SetActive(true);
                mScanZoneObj.SetActive(true);
                mPhotoZone.SetActive(true);
                mText.text = Const_Common.GetDataString(45106);
                mUI.FindChild("Panel_Photo").GetComponent<UIDragObject>().enabled = true;
                break;
            case 2:
                mButton_Album.SetActive(true);
                mButton_TakePhoto.SetActive(false);
                mButton_CutPhoto.SetActive(false);
                mButton_Sure.SetActive(true);
                mButton_TurnLeft.SetActive(false);
                mButton_TurnRight.SetActive(false);
                mScanZoneObj.SetActive(false);
                mPhotoZone.SetActive(false);
                mText.gameObject.SetActive(true);
                mText.text = Const_Common.GetDataString(45107);
                mUI.FindChild("Panel_Photo").GetComponent<UIDragObject>().enabled = false;
                break;
            default:
                break;
        }
    }

    #endregion
}
