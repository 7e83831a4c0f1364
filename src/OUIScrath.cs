/*
 * Runs a scratch-card screen. A cover texture over the card is erased pixel by pixel wherever the
 * pointer or the auto-mode icon touches it. Game data read from a network message fills in the
 * numbers, prizes and images under the cover. Init builds the cover and nine check regions whose
 * pixels count toward completion. LateUpdate writes transparency into a shared color array, and
 * Update uploads that array and runs the end callback once enough check pixels are gone.
 * GetScratchInfo has to fill the play data before ResetTex2d lays the card out, and ScratchCalNum
 * later marks winning cells from that same data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class OUIScrath : OUIBaseList
{
    /// <summary>
    /// Fully transparent color written into erased pixels. LateUpdate also compares against it to
    /// skip pixels that are already clear, so each pixel is counted once.
    /// </summary>
    readonly Color const_TransparentColor = new Color(0f, 0f, 0f, 0f);

    /// <summary>
    /// Fraction of check pixels that must be erased before Update runs EndInvoke. With 2277 check
    /// pixels, erasing 2164 gives about 0.9504, which passes.
    /// </summary>
    const float endPercent = 0.95f;
    /// <summary>
    /// Divisor from target size to cover-texture size, also used by ResetTex2d's fill loop. At 1,
    /// the generated texture has one pixel per target unit.
    /// </summary>
    private int myTextureScaleSize = 1;
    /// <summary>
    /// Half of the target size, computed in Init. LateUpdate treats the card's local origin as its
    /// center and accepts hits only within these half extents.
    /// </summary>
    private int target_halfwidth;
    private int target_halfheight;
    /// <summary>
    /// Card size in local UI units, set through the write-only properties. Both must be set before
    /// Init, which divides them and sizes tex2d from them.
    /// </summary>
    private int targetWidth;
    private int targetHeight;
    /// <summary>
    /// Half of the cover's pixel size. Init uses it to place the nine check regions around the
    /// texture's middle.
    /// </summary>
    private int halfHeight;
    private int halfWidth;

    /// <summary>
    /// Pixel size copied from tex2d in ResetTex2d. myPixelWidth is the row stride when LateUpdate
    /// indexes tex2dColorAy as y * width + x.
    /// </summary>
    private int myPixelHeight;
    private int myPixelWidth;

    private Color StartColor = Color.grey;

    /// <summary>
    /// Erase radius in texture pixels. LateUpdate rewrites it every frame, to 40 in auto mode and
    /// 15 otherwise.
    /// </summary>
    private int clearRadius = 15;
    /// <summary>
    /// transparentedPixleCount counts erased pixels that lie inside a check region and is reset by
    /// ResetTex2d. totalcheckPixle is the size of that set, counted once in Init.
    /// </summary>
    private int transparentedPixleCount = 0;
    private int totalcheckPixle = 0;
    /// <summary>
    /// Half-extents of each check region around a key pixel. Init overwrites both from the texture
    /// size.
    /// </summary>
    private int checkPixelWidth = 10;
    private int checkPixelHeight = 5;

    /// <summary>
    /// CPU copy of the cover pixels in GetPixels order, rows from the bottom up. LateUpdate and
    /// AllClear edit this array, and Update pushes it back to tex2d.
    /// </summary>
    private Color[] tex2dColorAy;

    /// <summary>
    /// Raised by LateUpdate or AllClear and consumed by Update. Because LateUpdate runs after
    /// Update in a frame, an erase reaches the screen on the next frame.
    /// </summary>
    private bool isChanged = false;
    /// <summary>
    /// isTransparenting gates erasing in LateUpdate. isInit keeps StartTransparent, StopTransparent
    /// and LateUpdate inert until Init finishes.
    /// </summary>
    private bool isTransparenting = false;
    private bool isInit = false;

    /// <summary>
    /// Centers of the nine check regions, in texture pixels. Init adds them in a 3 by 3 pattern.
    /// </summary>
    private List<Vector2> keyPixels = new List<Vector2>();

    /// <summary>
    /// bEnd is cleared by ResetTex2d and exposed through End. bAutoCoinEnd stops AutoMove from
    /// starting twice. bNextCard is raised by ResetTex2d, and AutoMove waits for it.
    /// </summary>
    private bool bEnd = false;
    private bool bAutoCoinEnd = false;
    private bool bNextCard = false;

    /// <summary>
    /// One-shot completion callback. Skip and Update set it to null right after calling it, so it
    /// runs at most once per assignment.
    /// </summary>
    private Action EndInvoke = null;

    /// <summary>
    /// Selects the layout branch in ResetTex2d and indexes Const_Scratch.BoxCenter, BoxSize and
    /// CardObjPos directly. AutoMove indexes AutoPos with CardType - 1.
    /// </summary>
    private int mCardType = 0;
    /// <summary>
    /// Auto rounds left, set to 20 in Awake and shown on mLbl_AutoCount. Update lowers it per round
    /// and stops auto mode once it drops below zero.
    /// </summary>
    private int mAutoModeCount = 0;
    private int mSetAutoCount = 0;

    /// <summary>
    /// Bounds of the square scanned around each hit. They are recomputed per hit in LateUpdate and
    /// clamped to the texture.
    /// </summary>
    private int left;
    private int down;
    private int startPosx;
    private int startPosy;
    private int blockwidth;
    private int blockheight;

    /// <summary>
    /// Hit position converted to the card's local space, then to texture pixels. pixelPos is the
    /// pixel currently being tested against the radius.
    /// </summary>
    private Vector3 touchLocalPosition = Vector3.zero;
    private Vector2 pixelPos = Vector2.zero;

    /// <summary>
    /// Widget that shows the cover. Init swaps its texture for tex2d.
    /// </summary>
    public UITexture uiTexture;
    private UITexture targetSprite;
    /// <summary>
    /// oriTexture is the texture the widget holds when Init runs, copied from UI.PaintType. tex2d
    /// is the writable cover built from it.
    /// </summary>
    private Texture2D oriTexture;
    private Texture2D tex2d;

    /// <summary>
    /// Templates and panels found in Awake. The PlayType methods clone the templates under
    /// mPanel_NumList, and mParentItem serves as the per-play container.
    /// </summary>
    GameObject mTypeObj;
    GameObject mTypeOnj2;
    GameObject mTypeObj3;
    GameObject mTypeObj4;
    GameObject mPanel_NumList;
    GameObject mPanel_BG;
    GameObject mEffect;
    GameObject mPanel_Bonus;
    GameObject mAutoModeIcon;
    GameObject mParentItem;

    UISprite mMoneyIcon;

    TAudio mAudio_BLottery;
    TAudio mAudio_Lose;
    TAudio mAudio_SLottery;
    TAudio mAudio_Scratch;

    /// <summary>
    /// mOtherNum is the reference number from Play_One. ScratchCalNum compares each Type8 number
    /// against it.
    /// </summary>
    byte mOtherNum = 0;
    byte mMyCount = 0;
    byte mLotteryCount = 0;
    byte mCount = 0;

    /// <summary>
    /// Auto-mode countdowns set from outside. Update lowers mAutoLotteryTimer in the NextCard stage
    /// and mAutoNextTimer in the Lottery stage.
    /// </summary>
    float mAutoNextTimer = 1.0f;
    float mAutoLotteryTimer = 1.0f;
    /// <summary>
    /// mTimer is how long the mouse has been held over the card. mScratchTimer is how long the
    /// current scratch sound has been playing.
    /// </summary>
    float mTimer = 0;
    float mScratchTimer = 0;
    float mChangeButtonTimer = 0;

    /// <summary>
    /// bPlay tracks the scratch sound. bFirstBuy stays true until the first ResetTex2d completes:
    /// the PlayType methods create objects while it is true and only refill them afterwards.
    /// </summary>
    bool bPlay = false;
    bool bAutoMode = false;
    bool bFirstBuy = true;
    /// <summary>
    /// Mouse positions from the previous and current frame. Update compares them to tell whether
    /// the pointer moved.
    /// </summary>
    Vector3 lastPos;
    Vector3 nowPos;

    UIWidget mHead;
    UIWidget mMoney;
    UIWidget mEixt;

    UILabel mLbl_AutoCount;

    /// <summary>
    /// Play_Two amounts, appended per message. The Cal methods that read it clear it afterwards. It
    /// must still hold this card's entries when PlayTypeTwo and those methods index it.
    /// </summary>
    List<rScratchPlayTwoInfo> playTwo = new List<rScratchPlayTwoInfo>();
    /// <summary>
    /// Prize history, loaded from and saved to a per-player file. DoRecord keeps it at 1000 entries
    /// or fewer.
    /// </summary>
    List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    int mLotterMoney = 0;
    int mTempIndex = 0;

    /// <summary>
    /// Play data parsed by GetScratchInfo. The PlayType layout methods and the Cal win checks read
    /// it.
    /// </summary>
    rScratchPlayOne playOne;
    rScratchPlayThree playThree;
    rScratchPlayFour playFour;
    rScratchPlayFive playFive;
    rScratchPlaySix playSix;

    /// <summary>
    /// Stage that decides which auto timer Update counts down.
    /// </summary>
    AutoModeStage mNextAutoStage;
    rScratchList mScratchList;

    /// <summary>
    /// Casts mUI on every access. Awake must have set mUI before this is used.
    /// </summary>
    TUI_Scratch UI
    {
        get
        {
            return GetUI();
        }
    }

    /// <summary>
    /// Write-only. Init halves this value and sizes tex2d from it, so it must be set first.
    /// </summary>
    public int TargetWidth
    {
        set
        {
            this.targetWidth = value;
        }
    }

    public int TargetHeight
    {
        set
        {
            this.targetHeight = value;
        }
    }

    public bool End
    {
        get
        {
            return bEnd;
        }
        set
        {
            bEnd = value;
        }
    }

    public int CardType
    {
        get
        {
            return mCardType;
        }
        set
        {
            mCardType = value;
        }
    }

    public int AutoModeCount
    {
        get
        {
            return mAutoModeCount;
        }
        set
        {
            mAutoModeCount = value;
        }
    }

    public int SetAutoCount
    {
        get
        {
            return mSetAutoCount;
        }
        set
        {
            mSetAutoCount = value;
        }
    }

    public byte OtherNum
    {
        get
        {
            return mOtherNum;
        }
        set
        {
            mOtherNum = value;
        }
    }

    public byte LotteryCount
    {
        get
        {
            return mLotteryCount;
        }
        set
        {
            mLotteryCount = value;
        }
    }

    public byte Count
    {
        get
        {
            return mCount;
        }
        set
        {
            mCount = value;
        }
    }

    public byte MyCount
    {
        get
        {
            return mMyCount;
        }
        set
        {
            mMyCount = value;
        }
    }

    public TAudio Audio_Lose
    {
        get
        {
            return mAudio_Lose;
        }
    }

    public TAudio Audio_SLottery
    {
        get
        {
            return mAudio_SLottery;
        }
    }

    public TAudio Audio_BLottery
    {
        get
        {
            return mAudio_BLottery;
        }
    }

    /// <summary>
    /// A positive value starts a countdown in Update. When it reaches zero, the lottery button is
    /// swapped for the next button.
    /// </summary>
    public float ChangeButtonTimer
    {
        set
        {
            mChangeButtonTimer = value;
        }
    }

    public GameObject Effect
    {
        get
        {
            return mEffect;
        }
    }

    public int LotteryMoney
    {
        get
        {
            return mLotterMoney;
        }
    }

    public bool AutoMode
    {
        get
        {
            return bAutoMode;
        }
        set
        {
            bAutoMode = value;
        }
    }

    /// <summary>
    /// Lets the caller restart the Lottery-stage wait that Update counts down before requesting the
    /// next card.
    /// </summary>
    public float AutoNextTimer
    {
        set
        {
            mAutoNextTimer = value;
        }
    }

    public float AutoLotteryTimer
    {
        set
        {
            mAutoLotteryTimer = value;
        }
    }

    public AutoModeStage NextAutoStage
    {
        set
        {
            mNextAutoStage = value;
        }
    }

    public GameObject AutoModeIcon
    {
        get
        {
            return mAutoModeIcon;
        }
    }

    /// <summary>
    /// Setting false lets AutoMove run its sweep again.
    /// </summary>
    public bool AutoCoinEnd
    {
        set
        {
            bAutoCoinEnd = value;
        }
    }

    /// <summary>
    /// Finds the templates, panels and audio sources under the scratch UI and registers each sound
    /// with the audio manager. It anchors the header, money and exit widgets, and shows the
    /// starting auto count.
    /// </summary>
    protected override void Awake()
    {
        this.mUI = GameInfo.UIMgr.GetUI(eUI.Scratch);

        mTypeObj = this.mUI.FindChild("Panel_Scratch/ItemContainer/Game");
        mTypeOnj2 = this.mUI.FindChild("Panel_Scratch/ItemContainer/Game2");
        mTypeObj3 = this.mUI.FindChild("Panel_Scratch/ItemContainer/Game3");
        mTypeObj4 = this.mUI.FindChild("Panel_Scratch/ItemContainer/Game4");
        mPanel_BG = this.mUI.FindChild("Panel_Scratch/InfoContainer/Panel_Background");
        mPanel_NumList = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber");
        mPanel_Bonus = this.mUI.FindChild("Panel_Scratch/InfoContainer/BonusMoney");
        mParentItem = this.mUI.FindChild("Panel_Scratch/GameObject");
        mMoneyIcon = this.mUI.FindChild("Panel_Scratch/InfoContainer/Icon").GetComponent<UISprite>();
        // Update sets this icon's sprite while the mouse is held over the card and clears it on
        // release.
        mMoneyIcon.gameObject.AddComponent<UICursor>();

        mScratchList = new rScratchList();

        mAutoModeIcon = this.mUI.FindChild("Panel_Scratch/InfoContainer/AutoModeIcon");
        mAutoModeIcon.SetActive(false);

        mAudio_BLottery = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_Scratch/InfoContainer/Audio/Audio_BLottery"), eAudio.Sound);
        mAudio_Lose = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_Scratch/InfoContainer/Audio/Audio_Lose"), eAudio.Sound);
        mAudio_SLottery = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_Scratch/InfoContainer/Audio/Audio_SLottery"), eAudio.Sound);
        mAudio_Scratch = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_Scratch/InfoContainer/Audio/Audio_Scratch"), eAudio.Sound);

        mHead = this.mUI.FindChild("Panel_Scratch/InfoContainer/Head").GetComponent<UIWidget>();
        // Anchors to the ancestor five levels up. The absolute values below are pixel offsets from
        // that ancestor's edges.
        mHead.SetAnchor(transform.parent.parent.parent.parent.parent);
        mHead.topAnchor.absolute = -5;
        mHead.bottomAnchor.absolute = -120;
        mHead.rightAnchor.absolute = 72;
        mHead.leftAnchor.absolute = 67;

        mMoney = this.mUI.FindChild("Panel_Scratch/InfoContainer/Money").GetComponent<UIWidget>();
        mMoney.SetAnchor(transform.parent.parent.parent.parent.parent);
        mMoney.leftAnchor.absolute = 211;
        mMoney.rightAnchor.absolute = 314;
        mMoney.topAnchor.absolute = 0;
        mMoney.bottomAnchor.absolute = -58;

        mEixt = this.mUI.FindChild("Panel_Scratch/ButtonContainer/EixtButton").GetComponent<UIWidget>();
        mEixt.SetAnchor(transform.parent.parent.parent.parent.parent);
        mEixt.leftAnchor.absolute = -171;
        mEixt.rightAnchor.absolute = 26;
        mEixt.topAnchor.absolute = -6;
        mEixt.bottomAnchor.absolute = -56;

        // Starting auto budget. With 20, Update requests 20 more cards before the count drops
        // below zero and auto mode stops.
        mAutoModeCount = 20;
        mLbl_AutoCount = UI.FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Stop/AutoCount/Value").GetComponent<UILabel>();
        mLbl_AutoCount.text = mAutoModeCount.ToString();
    }

    /// <summary>
    /// Releases the four registered sounds and drops the prize list and scratch lists.
    /// </summary>
    void OnDestroy()
    {
        mAudio_BLottery.Free();
        mAudio_Lose.Free();
        mAudio_SLottery.Free();
        mAudio_Scratch.Free();

        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;
        mScratchList = null;
    }

    public void Init()
    {
        // Integer halving truncates: a width of 301 gives a half-width of 150.
        target_halfwidth = targetWidth / 2;
        target_halfheight = targetHeight / 2;

        uiTexture = this.gameObject.GetComponent<UITexture>();
        // The cover comes from UI.PaintType. ResetTex2d copies it into tex2d.
        uiTexture.mainTexture = UI.PaintType.mainTexture;
        uiTexture.depth = 6;

        if (!uiTexture)
            return;

        //讀原始貼圖規格
        oriTexture = (Texture2D)uiTexture.mainTexture;
        //開新貼圖規格
        tex2d = new Texture2D(targetWidth / myTextureScaleSize, targetHeight / myTextureScaleSize, TextureFormat.ARGB32, false);

        // Must come before the lines below, because ResetTex2d sets myPixelWidth and
        // myPixelHeight. It also lays out the card from the parsed play data.
        ResetTex2d();

        halfHeight = myPixelHeight / 2;
        halfWidth = myPixelWidth / 2;

        // Each check center sits two thirds of the half-size from the middle. For a 300x200
        // texture, checkX is 50 and checkY is 33, which puts centers at x 50, 150, 250 and y 34,
        // 100, 166.
        int checkY = halfHeight / 3;
        int checkX = halfWidth / 3;

        Vector2 middlePos = new Vector2(halfWidth, halfHeight);
        //清掉圖片九宮格的位置
        keyPixels.Add(new Vector2(middlePos.x - 2 * checkX, middlePos.y - 2 * checkY));
        keyPixels.Add(new Vector2(middlePos.x, middlePos.y - 2 * checkY));
        keyPixels.Add(new Vector2(middlePos.x + 2 * checkX, middlePos.y - 2 * checkY));

        keyPixels.Add(new Vector2(middlePos.x - 2 * checkX, middlePos.y));
        keyPixels.Add(new Vector2(middlePos.x, middlePos.y));
        keyPixels.Add(new Vector2(middlePos.x + 2 * checkX, middlePos.y));

        keyPixels.Add(new Vector2(middlePos.x - 2 * checkX, middlePos.y + 2 * checkY));
        keyPixels.Add(new Vector2(middlePos.x, middlePos.y + 2 * checkY));
        keyPixels.Add(new Vector2(middlePos.x + 2 * checkX, middlePos.y + 2 * checkY));

        // Continuing the 300x200 example, the half-extents are 12 and 6. The strict tests admit x
        // from c-11 to c+11 and y from c-5 to c+5, which is 23 x 11 = 253 pixels per region.
        checkPixelWidth = checkX / 4;
        checkPixelHeight = checkY / 5;

        Vector2 tempPixel;
        // Counts the pixels inside any check region. The break counts a pixel once even if regions
        // overlap, matching how LateUpdate counts.
        for (int x = 0; x < myPixelWidth - 1; x++)
        {
            for (int y = 0; y < myPixelHeight - 1; y++)
            {
                for (int i = 0; i < keyPixels.Count; i++)
                {
                    tempPixel = keyPixels[i];
                    if (x > tempPixel.x - checkPixelWidth && x < tempPixel.x + checkPixelWidth && y > tempPixel.y - checkPixelHeight && y < tempPixel.y + checkPixelHeight)
                    {
                        totalcheckPixle++;
                        break;
                    }
                }
            }
        }

        //塞新貼圖的值，轉到畫布
        uiTexture.mainTexture = tex2d;

        SetGameUnitObject();

        SetComment();

        // Must be set before StartTransparent, which returns early while isInit is false.
        isInit = true;

        StartTransparent();
        // Loads the sound clips in the background. Until LoadAudio assigns them, the sources keep
        // whatever clips they had.
        GameInfo.CoroutineMgr.StartCoroutine(AudioInit(), null);
    }

    public IEnumerator AudioInit()
    {
        // Waits for LoadAudio, which looks up clips by fixed names inside the loaded bundle.
        yield return StartCoroutine(LoadAudio("Aud_Music", "Aud_SLottery"));
    }

    /// <summary>
    /// 略過
    /// </summary>
    public void Skip()
    {
        // Hides the card first, then runs the pending end callback once and clears it, so Update
        // cannot run it again.
        this.gameObject.SetActive(false);

        if (EndInvoke != null)
        {
            EndInvoke();
            EndInvoke = null;
        }
    }

    /// <summary>
    /// Restores a full cover for a new card, resets progress, and lays out the card's numbers and
    /// images according to mCardType.
    /// </summary>
    public void ResetTex2d()
    {
        // Reactivates the object in case Skip hid it.
        this.gameObject.SetActive(true);

        // LoadImage replaces tex2d's contents and size with the decoded PNG. myPixelWidth and
        // myPixelHeight are read from tex2d afterwards, so they follow the source image and not
        // the target size.
        if (oriTexture)//若指定原始圖檔
            tex2d.LoadImage(oriTexture.EncodeToPNG());
        else
        {//沒指定原始圖檔則自動產生
            // Without a source texture, fills every pixel with StartColor and uses clamped,
            // point-filtered sampling.
            for (int y = 0; y < targetHeight / myTextureScaleSize; y++)
                for (int x = 0; x < targetWidth / myTextureScaleSize; x++)
                    tex2d.SetPixel(x, y, StartColor);

            tex2d.wrapMode = TextureWrapMode.Clamp;
            tex2d.filterMode = FilterMode.Point;
        }

        //讀取貼圖顏色陣列
        tex2d.Apply();
        // Takes a fresh pixel copy. Erasing edits this array, not the texture.
        tex2dColorAy = tex2d.GetPixels();
        //記錄寬高
        myPixelWidth = tex2d.width;
        myPixelHeight = tex2d.height;

        transparentedPixleCount = 0;

        bEnd = false;

        // Adds the hit colliders, but only while the object has no BoxCollider.
        SetCard();

        // Each card type combines layout routines. vStart is the offset into the shared lists on
        // refills, and vIndex is the first CardObjPos slot on the first buy. For case 3,
        // PlayTypeTwo(0, 6) places its items in slots 6, 7, 8 and so on.
        switch (mCardType)
        {
            case 1:
                // SetCard has already placed the bonus panel. This first-buy position replaces
                // that one for card type 1.
                if (bFirstBuy)
                {
                    mPanel_Bonus.transform.localPosition = new Vector3(-40f, 50f, 0f);
                }
                PlayTypeOne();
                break;
            case 2:
                PlayTypeThree();
                PlayTypeFour(0, 3, true);
                break;
            case 3:
                PlayTypeTwo(0, 6);
                PlayTypeFive(1, 0);
                break;
            case 4:
                PlayTypeThree();
                // Shifts the NumberA and NumberB labels of every guess-size row for this card
                // type.
                for (int i = 0; i < mScratchList.TypeTwoList.NumberAList.Count; i++)
                {
                    mScratchList.TypeTwoList.NumberAList[i].gameObject.transform.localPosition = new Vector3(45f, 0f, 0f);
                    mScratchList.TypeTwoList.NumberBList[i].gameObject.transform.localPosition = new Vector3(130f, 0f, 0f);
                }
                break;
            case 5:
                PlayTypeTwo();
                break;
            case 6:
                PlayTypeFive();
                break;
            case 7:
                PlayTypeSix();
                break;
            case 8:
                PlayTypeFiveTex();
                break;
            case 9:
                PlayTypeTwo();
                PlayTypeFive(4, 4);
                break;
            case 10:
                PlayTypeFive();
                PlayTypeTwo(6, 6);
                break;
            case 11:
                PlayTypeFiveTex();
                // Resizes the image cells and moves their money labels on the first buy only.
                // Later refills keep these sizes.
                if (bFirstBuy)
                {
                    for (int i = 0; i < mScratchList.TypeFourList.TexKind.Count; i++)
                    {
                        mScratchList.TypeFourList.TexKind[i].width = 240;
                        mScratchList.TypeFourList.TexKind[i].height = 160;
                        mScratchList.TypeFourList.Money[i].transform.localPosition = new Vector3(0f, -55f, 0f);
                    }
                }
                break;
            case 12:
                PlayTypeTwo();
                break;
            case 13:
                PlayTypeFourTex();
                if (bFirstBuy)
                {
                    for (int i = 0; i < mScratchList.TypeFourList.TexKind.Count; i++)
                    {
                        mScratchList.TypeFourList.TexKind[i].width = 100;
                        mScratchList.TypeFourList.TexKind[i].height = 70;
                    }
                }
                PlayTypeTwo(0, 3);
                break;
            case 14:
                PlayTypeThree();
                for (int i = 0; i < mScratchList.TypeTwoList.NumberAList.Count; i++)
                {
                    mScratchList.TypeTwoList.NumberAList[i].gameObject.transform.localPosition = new Vector3(15f, 15f, 0f);
                    mScratchList.TypeTwoList.NumberBList[i].gameObject.transform.localPosition = new Vector3(130f, 15f, 0f);
                    mScratchList.TypeTwoList.MoneyList[i].gameObject.transform.localPosition = new Vector3(238f, 15f, 0f);
                }
                break;
            case 15:
                PlayTypeTwo();
                break;
        }

        // Puts the shared card UI back into its unrevealed state.
        UI.CardGray.SetActive(false);
        UI.CardTrue.SetActive(true);
        UI.Lose.SetActive(false);
        UI.BonusTitle.SetActive(false);
        UI.BonusMoney.gameObject.SetActive(false);

        // Releases AutoMove, which waits for this flag before moving the icon.
        bNextCard = true;

        // Later calls only refill the objects created above.
        bFirstBuy = false;

        // Shows the lottery button after a short delay.
        GameInfo.CoroutineMgr.StartCoroutine(OpenNextButton(), null);
    }

    public void StartTransparent()
    {
        // Does nothing before Init.
        if (!isInit)
            return;

        isTransparenting = true;
    }

    public void StopTransparent()
    {
        if (!isInit)
            return;

        isTransparenting = false;
    }

    void Update()
    {
        // Uploads pending edits once per frame. The threshold is checked first, so the callback
        // can run in the same frame the last counted pixel is cleared.
        if (isChanged)
        {
            // With 253 check pixels per region and 2277 in total, the callback runs once 2164 of
            // them are clear, a ratio of about 0.9504.
            if ((float)transparentedPixleCount / (float)totalcheckPixle >= endPercent)
            {
                if (EndInvoke != null)
                {
                    EndInvoke();
                    EndInvoke = null;
                }
            }

            tex2d.SetPixels(tex2dColorAy);
            tex2d.Apply();
            isChanged = false;
        }

        // Scratch sound logic runs only while the left button is held over the background panel or
        // the card.
        if (Input.GetMouseButton(0) && (UICamera.hoveredObject == mPanel_BG || UICamera.hoveredObject == gameObject))
        {
            nowPos = Input.mousePosition;
            mTimer += Time.deltaTime;
            if (bPlay)
                mScratchTimer += Time.deltaTime;
            // After 0.01 s of holding, the sound starts when the pointer moves. It stops once it
            // has played 0.8 s, and can restart on the next movement.
            if (mTimer >= 0.01f)
            {
                mMoneyIcon.spriteName = "MoneyIcon";
                if (nowPos != lastPos && !bPlay)
                {
                    mAudio_Scratch.Play();
                    bPlay = true;
                }
                else if (bPlay && mScratchTimer >= 0.8f)
                {
                    mScratchTimer = 0.0f;
                    mAudio_Scratch.Stop();
                    bPlay = false;
                }
                else if (nowPos == lastPos && !bPlay)
                {
                    mAudio_Scratch.Stop();
                }
            }
            lastPos = nowPos;
        }
        else
        {
            // On release, hides the icon sprite, resets the hold timer and stops the sound.
            mMoneyIcon.spriteName = null;
            mTimer = 0;
            mAudio_Scratch.Stop();
            bPlay = false;
        }

        if (mChangeButtonTimer > 0)
        {
            mChangeButtonTimer -= Time.deltaTime;

            // When the countdown expires, swaps the lottery button for the next button and raises
            // UI.Next.
            if (mChangeButtonTimer <= 0)
            {
                UI.Btn_Lottery.SetActive(false);
                UI.Btn_Next.SetActive(true);
                UI.Next = true;
            }
        }

        if (bAutoMode)    //Auto Mode
        {
            if (mAutoModeCount >= 0)
            {
                if (mNextAutoStage == AutoModeStage.NextCard)
                {
                    mAutoLotteryTimer -= Time.deltaTime;
                }
                else if (mNextAutoStage == AutoModeStage.Lottery)
                {
                    mAutoNextTimer -= Time.deltaTime;
                    // Only counts a round while the icon is hidden, which is when AutoMove is not
                    // sweeping. Starting from 20, the calls that reach 19 through 0 each request a
                    // card. The step from 0 to -1 stops auto mode.
                    if (mAutoNextTimer <= 0 && !mAutoModeIcon.activeSelf)
                    {
                        mAutoModeCount--;

                        if (mAutoModeCount < 0)
                        {
                            UI.StopAutoMode(null);
                            return;
                        }

                        mLbl_AutoCount.text = mAutoModeCount.ToString();
                        UI.NextLuckyCard(null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns touch, mouse or auto-icon positions into erased discs on tex2dColorAy and counts the
    /// cleared check pixels.
    /// </summary>
    void LateUpdate()
    {
        if (!isInit)
        {
            return;
        }

        if (!isTransparenting)
            return;

        List<Vector3> touchList = new List<Vector3>();

        // Touches take precedence. The mouse is read only when there are no touches.
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                touchList.Add(Input.GetTouch(i).position);
            }
        }
        else if (Input.GetMouseButton(0))
        {
            touchList.Add(Input.mousePosition);
        }

        // In auto mode, the icon's position joins the list and the radius grows to 40.
        if (AutoMode)
        {
            clearRadius = 40;
            touchList.Add(mAutoModeIcon.transform.localPosition);
        }
        else
            clearRadius = 15;

        for (int e = 0; e < touchList.Count; e++)
        {
            // Auto mode skips the raycast. Otherwise a hit counts only when the raycast lands on
            // this card's own colliders.
            if (AutoMode || (UICamera.Raycast(touchList[e]) && UICamera.hoveredObject == gameObject))
            {
                touchLocalPosition = transform.InverseTransformPoint(UICamera.lastHit.point);

                // Accepts hits within the card's half extents, measured from its local origin.
                if (Mathf.Abs(touchLocalPosition.x) < target_halfwidth && Mathf.Abs(touchLocalPosition.y) < target_halfheight && !AutoMode)
                {
                    // Maps local units to pixels. With a 600x400 target and texture, the local
                    // point (-150, 50) becomes ((-150+300)/600)*600 = 150 and ((50+200)/400)*400 =
                    // 250.
                    touchLocalPosition = new Vector2(((touchLocalPosition.x + target_halfwidth) / targetWidth) * myPixelWidth, ((touchLocalPosition.y + target_halfheight) / targetHeight) * myPixelHeight);
                    //清圓能力
                    left = (int)touchLocalPosition.x - clearRadius;
                    // Clamps the square's start to zero.
                    down = (int)touchLocalPosition.y - clearRadius;
                    startPosx = left >= 0 ? left : 0;
                    startPosy = down >= 0 ? down : 0;
                    // Clips the square at the far edges. With radius 15 at x 590 on a 600-pixel
                    // texture, left is 575 and the width becomes 25, covering columns 575 to 599.
                    blockwidth = ((2 * clearRadius + startPosx) >= tex2d.width) ? (tex2d.width - startPosx) : 2 * clearRadius;
                    blockheight = ((2 * clearRadius + startPosy) >= tex2d.height) ? (tex2d.height - startPosy) : 2 * clearRadius;
                    //簡易版圓形範圍取法 
                    for (int y = 0; y < blockheight; y++)
                    {
                        for (int x = 0; x < blockwidth; x++)
                        {
                            pixelPos = new Vector2(startPosx + x, startPosy + y);

                            // The distance test trims the square to a disc.
                            if (Vector2.Distance(pixelPos, touchLocalPosition) < clearRadius)
                            {
                                // Skips pixels that are already transparent, including any that
                                // were transparent in the source image, so none is counted twice.
                                if (tex2dColorAy[(int)pixelPos.y * myPixelWidth + (int)pixelPos.x].Equals(const_TransparentColor))
                                    continue;
                                // Counts the pixel if it lies inside any check region. The break
                                // keeps overlapping regions from counting it twice.
                                for (int i = 0; i < keyPixels.Count; i++)
                                {
                                    Vector2 tempPixel = keyPixels[i];
                                    if (pixelPos.x > tempPixel.x - checkPixelWidth && pixelPos.x < tempPixel.x + checkPixelWidth && pixelPos.y > tempPixel.y - checkPixelHeight && pixelPos.y < tempPixel.y + checkPixelHeight)
                                    {
                                        transparentedPixleCount++;
                                        break;
                                    }
                                }

                                isChanged = true;
                                tex2dColorAy[(int)pixelPos.y * myPixelWidth + (int)pixelPos.x] = const_TransparentColor; //透明
                            }
                        }
                    }
                }
                else if (AutoMode)
                {
                    // Erases only while AutoMove shows the icon. Each list entry reuses the icon
                    // position, and repeated passes skip pixels already cleared.
                    if (mAutoModeIcon.activeSelf)
                    {
                        // Turns the icon's local position into a pixel center with fixed offsets
                        // of 580 and 40. Unlike the touch branch, no scaling is applied.
                        touchLocalPosition = new Vector2(mAutoModeIcon.transform.localPosition.x + 580f, mAutoModeIcon.transform.localPosition.y + 40f);
                        //清圓能力
                        left = (int)touchLocalPosition.x - clearRadius;
                        down = (int)touchLocalPosition.y - clearRadius;
                        startPosx = left >= 0 ? left : 0;
                        startPosy = down >= 0 ? down : 0;
                        blockwidth = ((2 * clearRadius + startPosx) >= tex2d.width) ? (tex2d.width - startPosx) : 2 * clearRadius;
                        blockheight = ((2 * clearRadius + startPosy) >= tex2d.height) ? (tex2d.height - startPosy) : 2 * clearRadius;
                        //簡易版圓形範圍取法 
                        for (int y = 0; y < blockheight; y++)
                        {
                            for (int x = 0; x < blockwidth; x++)
                            {
                                pixelPos = new Vector2(startPosx + x, startPosy + y);

                                if (Vector2.Distance(pixelPos, touchLocalPosition) < clearRadius)
                                {
                                    if (tex2dColorAy[(int)pixelPos.y * myPixelWidth + (int)pixelPos.x].Equals(const_TransparentColor))
                                        continue;
                                    for (int i = 0; i < keyPixels.Count; i++)
                                    {
                                        Vector2 tempPixel = keyPixels[i];
                                        if (pixelPos.x > tempPixel.x - checkPixelWidth && pixelPos.x < tempPixel.x + checkPixelWidth && pixelPos.y > tempPixel.y - checkPixelHeight && pixelPos.y < tempPixel.y + checkPixelHeight)
                                        {
                                            transparentedPixleCount++;
                                            break;
                                        }
                                    }

                                    isChanged = true;
                                    tex2dColorAy[(int)pixelPos.y * myPixelWidth + (int)pixelPos.x] = const_TransparentColor; //透明
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks every pixel transparent so that Update uploads a fully revealed card.
    /// transparentedPixleCount is left unchanged.
    /// </summary>
    public void AllClear()
    {
        for (int i = 0; i < tex2dColorAy.Length; i++)
        {
            tex2dColorAy[i] = const_TransparentColor;
            isChanged = true;
        }
    }

    private TUI_Scratch GetUI()
    {
        return (TUI_Scratch)this.mUI;
    }

    #region 刮刮樂判斷中獎
    /// <summary>
    /// 刮刮樂"除了紅色表示中獎以外則直接return"
    /// </summary>
    public void ScratchCalNum()
    {
        // Lights the marks on winning cells for the current game type. Each index assumes the
        // order in which the PlayType methods appended objects to the shared lists.
        ushort type = UI.GameType;
        switch (type)
        {
            case (ushort)Const_Scratch.GameType.Type8:
                for (int i = 0; i < playOne.Info.Length; i++)
                {
                    // A number larger than mOtherNum is marked. For example, with mOtherNum 5,
                    // cells showing 7 or 9 light up.
                    if (playOne.Info[i].myNum > mOtherNum)
                    {
                        mScratchList.TypeOneList.RedOList[i].SetActive(true);
                    }
                }
                break;
            case (ushort)Const_Scratch.GameType.Type88:
                for (int i = 0; i < playThree.Info.Length; i++)
                {
                    // A row wins when NumberA is larger than NumberB, which marks that row's
                    // NumberA.
                    if (playThree.Info[i].NumberA > playThree.Info[i].NumberB)
                    {
                        mScratchList.TypeTwoList.NumberARedOList[i].SetActive(true);
                    }
                }

                // When Play_Four carries money, marks each cell whose number label reads 8.
                if (playFour.LotteryMoney > 0)
                {
                    for (int i = 0; i < playFour.Info.Length; i++)
                    {
                        if (mScratchList.TypeOneList.NumberList[i].text.ToInt() == 8)
                        {
                            mScratchList.TypeOneList.RedOList[i].SetActive(true);
                        }
                    }
                }
                break;
            case (ushort)Const_Scratch.GameType.Type888:
                CalMoneyGame();
                break;
            case (ushort)Const_Scratch.GameType.Type666:
                for (int i = 0; i < playThree.Info.Length; i++)
                {
                    if (playThree.Info[i].NumberA > playThree.Info[i].NumberB)
                    {
                        mScratchList.TypeTwoList.NumberARedOList[i].SetActive(true);
                    }
                }
                break;
            case (ushort)Const_Scratch.GameType.Type6:
                CalGoldTreasure();
                break;
            case (ushort)Const_Scratch.GameType.Type66:
                CalDaVinCi();
                break;
            case (ushort)Const_Scratch.GameType.Type186:
                CalGemBinGo();
                break;
            case (ushort)Const_Scratch.GameType.Type688:
                CalTreasureMap();
                break;
            case (ushort)Const_Scratch.GameType.Type688A:
                CalMoon();
                break;
            case (ushort)Const_Scratch.GameType.Type100:
                CalMarriage();
                break;
            case (ushort)Const_Scratch.GameType.Type666A:
                CalSea();
                break;
            case (ushort)Const_Scratch.GameType.Type288:
                CalGoldTreasure();
                break;
            case (ushort)Const_Scratch.GameType.Type108:
                CalChristmas();
                break;
            case (ushort)Const_Scratch.GameType.Type668:
                for (int i = 0; i < playThree.Info.Length; i++)
                {
                    if (playThree.Info[i].NumberA > playThree.Info[i].NumberB)
                    {
                        mScratchList.TypeTwoList.NumberARedOList[i].SetActive(true);
                    }
                }
                break;
            case (ushort)Const_Scratch.GameType.Type8888:
                // Marks cells 1 to 3 when entries 1 to 3 hold the same positive amount, and cell 0
                // when entry 0 is positive. The list is then cleared for the next message.
                if (playTwo[1].money > 0 && playTwo[1].money == playTwo[2].money && playTwo[1].money == playTwo[3].money)
                {
                    for (int i = 1; i < 4; i++)
                    {
                        mScratchList.TypeOneList.RedOList[i].SetActive(true);
                    }
                }

                if (playTwo[0].money > 0)
                {
                    mScratchList.TypeOneList.RedOList[0].SetActive(true);
                }

                playTwo.Clear();
                break;
        }
    }

    private void CalMoneyGame()
    {
        // Marks cell 0 for a positive entry 0. Player cells start at index 2 and are marked when
        // they match the first lucky number.
        if (playTwo[0].money > 0)
        {
            mScratchList.TypeOneList.RedOList[0].SetActive(true);
        }

        for (int i = 0; i < playFive.Info.Length; i++)
        {
            if (playFive.Info[i].PlayerNum == playFive.LuckyNum[0])
            {
                mScratchList.TypeOneList.RedOList[i + 2].SetActive(true);
            }
        }
        playTwo.Clear();
    }

    private void CalGoldTreasure()
    {
        // Marks cells 0 to 2 when entries 0 to 2 share one positive amount, and cell 3 when entry
        // 3 is positive.
        if (playTwo[0].money > 0 && playTwo[0].money == playTwo[1].money && playTwo[0].money == playTwo[2].money)
        {
            for (int i = 0; i < 3; i++)
            {
                mScratchList.TypeOneList.RedOList[i].SetActive(true);
            }
        }

        if (playTwo[3].money > 0)
        {
            mScratchList.TypeOneList.RedOList[3].SetActive(true);
        }
        playTwo.Clear();
    }

    private void CalDaVinCi()
    {
        // Every lucky and player pair with equal numbers marks both the lucky cell i and the
        // player cell j + 3.
        for (int i = 0; i < playFive.LuckyNumCount; i++)
        {
            for (int j = 0; j < playFive.Info.Length; j++)
            {
                if (playFive.LuckyNum[i] == playFive.Info[j].PlayerNum)
                {
                    mScratchList.TypeOneList.RedOList[j + 3].SetActive(true);
                    mScratchList.TypeOneList.RedOList[i].SetActive(true);
                }
            }
        }
    }

    private void CalGemBinGo()
    {
        for (int i = (ushort)Const_Scratch.RedOSelect.Number1; i <= (ushort)Const_Scratch.RedOSelect.Number9; i++)
        {
            if (playSix.Kind[0] == playSix.Kind[1] && playSix.Kind[0] == playSix.Kind[2] && (i == (ushort)Const_Scratch.RedOSelect.Number1 || i == (ushort)Const_Scratch.RedOSelect.Number4 || i == (ushort)Const_Scratch.RedOSelect.Number7))
                mScratchList.TypeThreeList.Line[0].SetActive(true);
            if (playSix.Kind[3] == playSix.Kind[5] && playSix.Kind[3] == playSix.Kind[4] && (i == (ushort)Const_Scratch.RedOSelect.Number1 || i == (ushort)Const_Scratch.RedOSelect.Number4 || i == (ushort)Const_Scratch.RedOSelect.Number7))
                mScratchList.TypeThreeList.Line[1].SetActive(true);
            if (playSix.Kind[6] == playSix.Kind[7] && playSix.Kind[6] == playSix.Kind[8] && (i == (ushort)Const_Scratch.RedOSelect.Number1 || i == (ushort)Const_Scratch.RedOSelect.Number4 || i == (ushort)Const_Scratch.RedOSelect.Number7))
                mScratchList.TypeThreeList.Line[2].SetActive(true);

            if (playSix.Kind[0] == playSix.Kind[3] && playSix.Kind[0] == playSix.Kind[6] && (i == (ushort)Const_Scratch.RedOSelect.Number1 || i == (ushort)Const_Scratch.RedOSelect.Number2 || i == (ushort)Const_Scratch.RedOSelect.Number3))
                mScratchList.TypeThreeList.Line[3].SetActive(true);
            if (playSix.Kind[1] == playSix.Kind[4] && playSix.Kind[1] == playSix.Kind[7] && (i == (ushort)Const_Scratch.RedOSelect.Number1 || i == (ushort)Const_Scratch.RedOSelect.Number2 || i == (ushort)Const_Scratch.RedOSelect.Number3))
                mScratchList.TypeThreeList.Line[4].SetActive(true);
            if (playSix.Kind[2] == playSix.Kind[5] && playSix.Kind[2] == playSix.Kind[8] && (i == (ushort)Const_Scratch.RedOSelect.Number1 || i == (ushort)Const_Scratch.RedOSelect.Number2 || i == (ushort)Const_Scratch.RedOSelect.Number3))
                mScratchList.TypeThreeList.Line[5].SetActive(true);

            if (playSix.Kind[0] == playSix.Kind[4] && playSix.Kind[0] == playSix.Kind[8] && (i == (ushort)Const_Scratch.RedOSelect.Number1 || i == (ushort)Const_Scratch.RedOSelect.Number3))
                mScratchList.TypeThreeList.Line[6].SetActive(true);
            if (playSix.Kind[2] == playSix.Kind[4] && playSix.Kind[2] == playSix.Kind[6] && (i == (ushort)Const_Scratch.RedOSelect.Number1 || i == (ushort)Const_Scratch.RedOSelect.Number3))
                mScratchList.TypeThreeList.Line[7].SetActive(true);
        }
        // Cleared so the next Play_Six message appends a fresh set of kinds.
        playSix.Kind.Clear();
    }

    private void CalTreasureMap()
    {
        // In the image layout, slot 0 is the lucky cell, so player i's mark sits at RedO[i + 1].
        for (int i = 0; i < playFive.Info.Length; i++)
        {
            if (playFive.LuckyNum[0] == playFive.Info[i].PlayerNum)
            {
                mScratchList.TypeFourList.RedO[i + 1].SetActive(true);
            }
        }
    }

    private void CalMoon()
    {
        // Marks cells 0 to 2 when entries 0, 1 and 2 carry the same amount. Entry 3 and a
        // first-player match light their own marks.
        if (playTwo[0].money == playTwo[1].money && playTwo[0].money == playTwo[2].money)
        {
            for (int i = 0; i < 3; i++)
            {
                mScratchList.TypeOneList.RedOList[i].SetActive(true);
            }
        }

        if (playTwo[3].money > 0)
        {
            mScratchList.TypeOneList.RedOList[(ushort)Const_Scratch.RedOSelect.Number3].SetActive(true);
        }

        if (playFive.LuckyNum[0] == playFive.Info[0].PlayerNum)
        {
            mScratchList.TypeOneList.RedOList[5].SetActive(true);
        }
        playTwo.Clear();
    }

    private void CalMarriage()
    {
        // Player marks come after the lucky cells. With 2 lucky numbers, player 1 maps to index 3.
        for (int i = 0; i < playFive.LuckyNumCount; i++)
        {
            for (int j = 0; j < playFive.PlayerNumCount; j++)
            {
                if (playFive.Info[j].PlayerNum == playFive.LuckyNum[i])
                {
                    mScratchList.TypeOneList.RedOList[playFive.LuckyNumCount + j].SetActive(true);
                }
            }
        }

        if (playTwo[0].money > 0)
        {
            mScratchList.TypeOneList.RedOList[6].SetActive(true);
        }
        playTwo.Clear();
    }

    private void CalSea()
    {
        if (playFive.LuckyNum[0] == playFive.Info[0].PlayerNum)
        {
            mScratchList.TypeFourList.RedO[1].SetActive(true);
        }
    }

    private void CalChristmas()
    {
        // The first three Play_Four kinds mark the image cells 0 to 2, and three equal Play_Two
        // amounts mark cells 0 to 2 of the number list.
        if (playFour.Info[0] == playFour.Info[1] && playFour.Info[0] == playFour.Info[2])
        {
            for (int i = 0; i < 3; i++)
            {
                mScratchList.TypeFourList.RedO[i].SetActive(true);
            }
        }

        if (playTwo[0].money == playTwo[1].money && playTwo[0].money == playTwo[2].money)
        {
            for (int i = 0; i < 3; i++)
            {
                mScratchList.TypeOneList.RedOList[i].SetActive(true);
            }
        }
        playTwo.Clear();
    }
    #endregion

    public void DoEffect(string vName, float vTime, int vMoney)
    {
        // Clears the flag first. If something raises DeEffct during BonusEffect's three-second
        // wait, the button swap at its end is skipped.
        UI.DeEffct = false;
        GameInfo.CoroutineMgr.StartCoroutine(BonusEffect(vName, vTime, vMoney), null);
    }

    IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject vObj = new TResObject();
        string tLoadLocal = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/UIs/Effects/";
        // Loads the effect bundle by name from the language-specific folder under the persistent
        // data path.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tLoadLocal, vName, vObj, false, true), null);

        mEffect = vObj.Obj as GameObject;
        if (mEffect != null)
        {
            Vector3 vOrigPos = mEffect.transform.localPosition;
            Vector3 vOrigRot = mEffect.transform.localEulerAngles;
            Vector3 vOrigScl = mEffect.transform.localScale;
            // Setting transform.parent keeps the world transform, so the prefab's local position,
            // rotation and scale are restored afterwards.
            mEffect.transform.parent = this.mUI.Shell.Transform;
            mEffect.transform.localPosition = vOrigPos;
            mEffect.transform.localEulerAngles = vOrigRot;
            mEffect.transform.localScale = vOrigScl;
            mEffect.GetComponent<Renderer>().sortingOrder = 1;
            // The effect removes itself after vTime seconds, and DestroyEffect can remove it
            // sooner.
            GameObject.Destroy(mEffect, vTime);
        }
        vObj.Dispose();
    }

    public IEnumerator BonusEffect(string vName, float vTime, int vMoney)
    {
        UI.Next = false;

        UI.BonusTitle.SetActive(true);
        UI.BonusMoney.gameObject.SetActive(true);
        // Counts the bonus label up from 0 to vMoney over 2 seconds while the effect loads.
        UI.BonusMoney.NumJumper(0, vMoney, 2f);
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime), null);

        yield return new WaitForSeconds(3);

        if (!UI.DeEffct)
        {
            UI.Btn_Lottery.SetActive(false);
            UI.Btn_Next.SetActive(true);
            UI.Next = true;
        }
    }

    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject vObject = new TResObject();
        string strPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Audios/";

        // Loads every clip in the bundle and assigns each by name. A missing name leaves that
        // source's clip as it was.
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(strPath, "Aud_Music", vObject));

        if (vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "Aud_SLottery")
                {
                    mAudio_SLottery.clip = vObject.Objs[i] as AudioClip;
                    mAudio_SLottery.playOnAwake = false;
                    mAudio_SLottery.loop = false;
                }
                if (vObject.Objs[i].name == "Aud_BLottery")
                {
                    mAudio_BLottery.clip = vObject.Objs[i] as AudioClip;
                    mAudio_BLottery.playOnAwake = false;
                    mAudio_BLottery.loop = false;
                }
                if (vObject.Objs[i].name == "Aud_Lose")
                {
                    mAudio_Lose.clip = vObject.Objs[i] as AudioClip;
                    mAudio_Lose.playOnAwake = false;
                    mAudio_Lose.loop = false;
                }
                if (vObject.Objs[i].name == "Aud_Scratch")
                {
                    mAudio_Scratch.clip = vObject.Objs[i] as AudioClip;
                    mAudio_Scratch.playOnAwake = false;
                    mAudio_Scratch.loop = false;
                }
            }
        }

        vObject.Dispose();
    }

    private IEnumerator OpenNextButton()
    {
        // The short delay puts the button swap after the rest of ResetTex2d's UI changes.
        yield return new WaitForSeconds(0.05f);
        UI.Btn_Lottery.SetActive(true);
        UI.Btn_Next.SetActive(false);
    }

    public void ErrorMsg(byte vError)
    {
        // vError indexes Const_Scratch.LuckyCardError. Confirming the message runs Quit, which
        // closes the dialog and leaves the lucky card screen.
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(Const_Scratch.LuckyCardError[(int)vError]), Const_Common.GetDataString(50856), Quit, true, 0f, null));
    }

    private void Quit(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
        UI.ExitLuckyCard(null);
    }

    public void DestroyEffect()
    {
        GameObject.Destroy(mEffect);
    }

    #region Prize
    public void LoadPrizeRecord()
    {
        string tLoadPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Save/";
        string tLoadFileName = "";
        // The file name is the language name plus the player ID. Game type 1 uses
        // PrizeRecords.txt, and other types append their number, as in PrizeRecords3.txt.
        if (UI.GameType == 1)
            tLoadFileName = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        else
            tLoadFileName = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + string.Format("PrizeRecords{0}.txt", UI.GameType);

        byte[] iBuffer = Tools.Load(tLoadPath, tLoadFileName, 0, false);
        // A missing file leaves the list as it is. Loaded records are added after any entries
        // already there.
        if (iBuffer == null)
            return;

        rSlotPrizeRecord[] iRawData = Tools.DeserializeObject<rSlotPrizeRecord[]>(Encoding.UTF8.GetString(iBuffer));

        for (int i = 0; i < iRawData.Length; i++)
        {
            mPrizeList.Add(iRawData[i]);
        }
    }

    private void SavePrizeRecord()
    {
        string tWriteLocal = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Save/";
        string tWriteFile = "";
        if (UI.GameType == 1)
            tWriteFile = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        else
            tWriteFile = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + string.Format("PrizeRecords{0}.txt", UI.GameType);

        // Overwrites the file with the whole list each time.
        string tWriteData = Tools.SerializeObject(mPrizeList.ToArray());
        Tools.Save(tWriteLocal, tWriteFile, Encoding.UTF8.GetBytes(tWriteData), 0);
    }

    public void DoRecord(string vPrizeTitle, string vMoney)
    {
        string tTime = "";
        string tCardNumber = "";
        string tPrizeTitle = "";
        // Formats server time as month/day hour:minute, two digits each, such as 03/07 09:05.
        tTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        tCardNumber = UI.Lbl_CardNumber.text;

        // At 1000 entries, every record moves one place toward the front, the oldest is dropped,
        // and the new one fills the last slot. The list therefore keeps the newest 1000.
        if (mPrizeList.Count >= 1000)
        {
            //如果已達上限則往前推移
            for (int i = 0; i < mPrizeList.Count; i++)
            {
                if (i != mPrizeList.Count - 1)
                {
                    mPrizeList[i] = mPrizeList[i + 1];
                }
                else
                {//移位完成 把最後一格塞上新寫入的資料
                    mPrizeList[i] = new rSlotPrizeRecord(tTime, tCardNumber, tPrizeTitle, vMoney);
                }
            }
        }
        else
        {//未達上限則新增
            mPrizeList.Add(new rSlotPrizeRecord(tTime, tCardNumber, tPrizeTitle, vMoney));
        }

        SavePrizeRecord();
    }
    #endregion

    #region GetInfo
    /// <summary>
    /// 玩法Protocol協定
    /// </summary>
    public void GetScratchInfo(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
        // The message is read strictly in order: card number and prize money as ints, then a byte
        // count of extension blocks, each starting with a byte ID.
        int cardNumber = vMsg.ReadInt();
        mLotterMoney = vMsg.ReadInt();
        UI.Money = mLotterMoney;

        byte extensionMsgCount = vMsg.ReadByte();
        // SetCardNumber pads the card number to six digits.
        UI.Lbl_CardNumber.text = SetCardNumber(cardNumber);
        for (int i = 0; i < extensionMsgCount; i++)
        {
            byte msgExtensionID = vMsg.ReadByte();

            switch (msgExtensionID)
            {//擴充封包(玩法種類)
                case (byte)Const_Scratch.ScratchExtensionID.Play_One://除出9後大於
                    {
                        // Payload is the reference number, an entry count, then a byte number and
                        // an int prize for each entry. playOne is rebuilt only while its NumCount
                        // is 0.
                        mOtherNum = vMsg.ReadByte();
                        byte select = vMsg.ReadByte();
                        if (playOne.NumCount == 0)
                        {
                            playOne = new rScratchPlayOne(mOtherNum, select);
                        }
                        for (int j = 0; j < select; j++)
                        {
                            byte num = vMsg.ReadByte();
                            int lotteryMoney = vMsg.ReadInt();
                            playOne.Info[j] = new rScratchPlayOneInfo(num, lotteryMoney);
                        }
                    }
                    break;
                case (byte)Const_Scratch.ScratchExtensionID.Play_Two://猜中
                    {
                        // Skips one byte, then reads a count and that many int prizes, appended to
                        // playTwo.
                        vMsg.ReadByte();
                        mLotteryCount = vMsg.ReadByte();
                        for (int j = 0; j < mLotteryCount; j++)
                        {
                            int lotteryMoney = vMsg.ReadInt();
                            rScratchPlayTwoInfo ScratchPlayTwoInfo = new rScratchPlayTwoInfo(lotteryMoney);
                            playTwo.Add(ScratchPlayTwoInfo);
                        }
                    }
                    break;
                case (byte)Const_Scratch.ScratchExtensionID.Play_Three://猜大猜小
                    {
                        // Payload is a row count, then for each row two ushort numbers and an int
                        // prize.
                        mCount = vMsg.ReadByte();
                        playThree = new rScratchPlayThree(mCount);
                        for (int j = 0; j < mCount; j++)
                        {
                            ushort numberA = vMsg.ReadUShort();
                            ushort numberB = vMsg.ReadUShort();
                            int lotteryMoney = vMsg.ReadInt();
                            playThree.Info[j] = new rScratchPlayThreeInfo(numberA, numberB, lotteryMoney);
                        }
                    }
                    break;
                case (byte)Const_Scratch.ScratchExtensionID.Play_Four://天天中
                    {
                        // Payload is an int prize, two byte counts and otherCount ushort numbers.
                        // myCount is stored but not read here.
                        int lotteryMoney = vMsg.ReadInt();
                        byte myCount = vMsg.ReadByte();
                        byte otherCount = vMsg.ReadByte();
                        playFour = new rScratchPlayFour(lotteryMoney, myCount, otherCount);
                        for (int j = 0; j < otherCount; j++)
                        {
                            ushort num = vMsg.ReadUShort();
                            playFour.Info[j] = num;
                        }
                    }
                    break;
                case (byte)Const_Scratch.ScratchExtensionID.Play_Five://本期中獎機會
                    {
                        // Payload is the lucky and player counts, the lucky numbers, then a byte
                        // number and an int prize for each player.
                        byte LuckyNumCount = vMsg.ReadByte();
                        byte playerNumCount = vMsg.ReadByte();
                        playFive = new rScratchPlayFive(LuckyNumCount, playerNumCount);
                        for (int j = 0; j < LuckyNumCount; j++)
                        {
                            playFive.LuckyNum[j] = vMsg.ReadByte();
                        }
                        for (int j = 0; j < playerNumCount; j++)
                        {
                            byte playerNum = vMsg.ReadByte();
                            int lotteryMoney = vMsg.ReadInt();
                            playFive.Info[j] = new rScratchPlayFiveInfo(playerNum, lotteryMoney);
                        }
                    }
                    break;
                case (byte)Const_Scratch.ScratchExtensionID.Play_Six:
                    {
                        if (playSix == null)
                        {
                            playSix = new rScratchPlaySix();
                        }

                        // Reads a fixed number of kind bytes, equal to the numeric value of
                        // RedOSelect.Number9, and appends them to Kind.
                        for (int j = 0; j < (ushort)Const_Scratch.RedOSelect.Number9; j++)
                        {
                            playSix.Kind.Add(vMsg.ReadByte());
                        }
                    }
                    break;
            }
        }
    }
    #endregion

    #region Auto Mode Skill
    public IEnumerator AutoMove()
    {
        // bAutoCoinEnd keeps a second call from starting another sweep while one is running.
        if (!bAutoCoinEnd)
        {
            bAutoCoinEnd = true;

            // Waits until ResetTex2d has prepared a card.
            while (!bNextCard)
            {
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForSeconds(0.5f);

            // Starts the icon at the first waypoint for this card type. Each step tweens for 0.2 s
            // and waits until the icon reaches the point, while LateUpdate erases under it.
            mAutoModeIcon.transform.localPosition = Const_Scratch.AutoPos[CardType - 1][0];
            mAutoModeIcon.SetActive(true);
            for (int i = 0; i < Const_Scratch.AutoPos[CardType - 1].Length; i++)
            {
                TweenPosition.Begin(mAutoModeIcon, 0.2f, Const_Scratch.AutoPos[CardType - 1][i]);
                while (mAutoModeIcon.transform.localPosition != Const_Scratch.AutoPos[CardType - 1][i])
                {
                    yield return new WaitForEndOfFrame();
                }
            }

            // Resets the flags and hides the icon, which lets Update count the next round, then
            // calls UI.Lottery to settle the card.
            bNextCard = false;
            mAutoModeIcon.SetActive(false);
            bAutoCoinEnd = false;
            UI.Lottery(null);
        }
    }
    #endregion

    /// <summary>设置刮刮乐物件的大小和位置</summary>
    private void SetGameUnitObject()
    {
        // Only Type666 moves the NumberA and NumberB children of the mTypeOnj2 template. Other
        // types leave it unchanged.
        ushort type = UI.GameType;
        switch ((Const_Scratch.GameType)type)
        {
            case Const_Scratch.GameType.Type666:
                mTypeOnj2.transform.Find("NumberA").localPosition = new Vector3(45f, 0f, 0f);
                mTypeOnj2.transform.Find("NumberB").localPosition = new Vector3(130f, 0f, 0f);
                break;
        }
    }

    private string SetCardNumber(int vNumber)
    {
        char[] vConvert = vNumber.ToString().ToCharArray();
        string vRedNumber = string.Empty;
        // Pads with leading zeros to six characters: 42 becomes 000042. Numbers with six or more
        // digits are returned as they are.
        int limit = 6 - (vConvert.Length);
        for (int i = 0; i < limit; i++)
        {
            vRedNumber += "0";
        }
        vRedNumber += vNumber.ToString();
        return vRedNumber;
    }

    private void SetCard()
    {
        // Adds one BoxCollider per entry in BoxCenter[mCardType]. These are what LateUpdate's
        // raycast must hit. The check means they are built only for the first card shown.
        if (gameObject.GetComponent<BoxCollider>() == null)
        {
            for (int i = 0; i < Const_Scratch.BoxCenter[mCardType].Length; i++)
            {
                BoxCollider box = gameObject.AddComponent<BoxCollider>();
                box.center = Const_Scratch.BoxCenter[mCardType][i];
                box.size = Const_Scratch.BoxSize[mCardType][i];
            }

            mPanel_Bonus.transform.localPosition = new Vector3(-40f, 300f, 0f);
        }
    }

    #region 遊戲玩法
    /// <summary>除出9後數數字來判斷中獎</summary>
    private void PlayTypeOne(int vStart = 0, int vIndex = 0)
    {
        // On the first buy, clones a container named PlayOne and one item per Info entry, then one
        // extra item for mOtherNum. The clones are renamed because FindChild looks them up by the
        // path these names form.
        int tempIndex = 0;
        if (bFirstBuy)
        {
            GameObject tempGameObj = GameObject.Instantiate(mParentItem);
            tempGameObj.transform.parent = mPanel_NumList.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.name = "PlayOne";

            #region 9宮格玩法
            for (int i = 0; i < playOne.Info.Length; i++)
            {
                GameObject itemObj = GameObject.Instantiate(mTypeObj);
                itemObj.transform.parent = tempGameObj.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.name = i.ToString();

                // A nonzero vIndex places items in consecutive slots from vIndex, such as 4, 5, 6.
                // Zero uses slot i.
                if (vIndex != 0)
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];
                }
                else
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];
                }

                UILabel numberLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + i.ToString() + "/Number").GetComponent<UILabel>();
                numberLbl.text = playOne.Info[i].myNum.ToString();
                mScratchList.TypeOneList.NumberList.Add(numberLbl);
                GameObject redOObj = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + i.ToString() + "/Number/RedO");
                redOObj.SetActive(false);
                mScratchList.TypeOneList.RedOList.Add(redOObj);
                string lotteryMoney = playOne.Info[i].lotteryMoney.ToString();
                UILabel moneyLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + i.ToString() + "/Money").GetComponent<UILabel>();
                moneyLbl.text = "$" + lotteryMoney;
                mScratchList.TypeOneList.MoneyList.Add(moneyLbl);

                tempIndex++;
                if (vIndex != 0)
                {
                    vIndex++;
                }
            }
            #endregion

            #region MyNumber
            GameObject myNumberObj = GameObject.Instantiate(mTypeObj);
            myNumberObj.transform.parent = tempGameObj.transform;
            myNumberObj.transform.localScale = Vector3.one;
            myNumberObj.name = tempIndex.ToString();
            UILabel myNumberLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + tempIndex.ToString() + "/Number").GetComponent<UILabel>();
            myNumberLbl.text = mOtherNum.ToString();
            mScratchList.TypeOneList.NumberList.Add(myNumberLbl);
            GameObject myNumberRedObj = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + tempIndex.ToString() + "/Number/RedO");
            myNumberRedObj.SetActive(false);
            mScratchList.TypeOneList.RedOList.Add(myNumberRedObj);
            // The reference number item sits at a fixed spot above the grid.
            myNumberObj.transform.localPosition = new Vector3(0f, 25f, 0f);
            #endregion
        }
        else
        {
            // Refills rewrite the shared lists from offset vStart. The entry after the loop
            // receives mOtherNum, as on the first buy.
            for (int i = 0; i < playOne.Info.Length; i++)
            {
                mScratchList.TypeOneList.NumberList[vStart].text = playOne.Info[i].myNum.ToString();
                mScratchList.TypeOneList.RedOList[vStart].SetActive(false);
                mScratchList.TypeOneList.MoneyList[vStart].text = playOne.Info[i].lotteryMoney.ToString();
                vStart++;
            }
            mScratchList.TypeOneList.NumberList[vStart].text = mOtherNum.ToString();
        }
    }

    /// <summary>猜中固定數字區物件排列*連覽額兌獎*</summary>
    private void PlayTypeTwo(int vStart = 0, int vIndex = 0)
    {
        // Builds one item per playTwo entry, showing only the prize and a smaller red mark below
        // it.
        if (bFirstBuy)
        {
            GameObject tempGameObj = GameObject.Instantiate(mParentItem);
            tempGameObj.transform.parent = mPanel_NumList.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.name = "PlayTwo";

            for (int i = 0; i < playTwo.Count; i++)
            {
                GameObject itemObj = GameObject.Instantiate(mTypeObj);
                itemObj.transform.parent = tempGameObj.transform;
                itemObj.transform.localScale = Vector3.one;
                // Resetting vIndex from i still yields consecutive slots. From 0 the slots are 0,
                // 1, 2; from 6 they are 6, 7, 8, because vIndex grows once it is nonzero.
                if (vIndex == 0)
                    vIndex = i;
                itemObj.name = i.ToString();
                itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];

                GameObject redOObj = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayTwo/" + i.ToString() + "/Number/RedO");
                redOObj.transform.localPosition = new Vector3(0f, -25f, 0f);
                redOObj.GetComponent<UISprite>().height = 40;
                redOObj.GetComponent<UISprite>().width = 40;
                redOObj.SetActive(false);

                UILabel moneyLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayTwo/" + i.ToString() + "/Money").GetComponent<UILabel>();
                moneyLbl.text = playTwo[i].money.ToString();

                UILabel numberLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayTwo/" + i.ToString() + "/Number").GetComponent<UILabel>();
                numberLbl.text = "";
                mScratchList.TypeOneList.RedOList.Add(redOObj);
                mScratchList.TypeOneList.MoneyList.Add(moneyLbl);
                mScratchList.TypeOneList.NumberList.Add(numberLbl);

                if (vIndex != 0)
                {
                    vIndex++;
                }
            }
        }
        else
        {
            // Refill writes amounts at vStart onward and hides their marks.
            for (int i = 0; i < playTwo.Count; i++)
            {
                mScratchList.TypeOneList.MoneyList[vStart].text = playTwo[i].money.ToString();
                mScratchList.TypeOneList.RedOList[vStart].SetActive(false);
                mScratchList.TypeOneList.NumberList[vStart].text = "";
                vStart++;
            }
        }
    }

    /// <summary>猜大小區塊物件排列</summary>
    private void PlayTypeThree(int vStart = 0, int vIndex = 0)
    {
        // Clones the mTypeOnj2 template per row. The NumberA, NumberB and Money lists in
        // TypeTwoList share one index per row.
        if (bFirstBuy)
        {
            GameObject tempGameObj = GameObject.Instantiate(mParentItem);
            tempGameObj.transform.parent = mPanel_NumList.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.name = "PlayThree";

            for (int i = 0; i < playThree.Info.Length; i++)
            {
                GameObject itemObj = GameObject.Instantiate(mTypeOnj2);
                itemObj.transform.parent = tempGameObj.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.name = i.ToString();
                if (vIndex == 0)
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];
                }
                else
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];
                }

                UILabel numberALbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayThree/" + i.ToString() + "/NumberA").GetComponent<UILabel>();
                numberALbl.text = playThree.Info[i].NumberA.ToString();
                mScratchList.TypeTwoList.NumberAList.Add(numberALbl);
                GameObject redOObj = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayThree/" + i.ToString() + "/NumberA/RedO");
                redOObj.SetActive(false);
                mScratchList.TypeTwoList.NumberARedOList.Add(redOObj);

                UILabel numberBLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayThree/" + i.ToString() + "/NumberB").GetComponent<UILabel>();
                numberBLbl.text = playThree.Info[i].NumberB.ToString();
                mScratchList.TypeTwoList.NumberBList.Add(numberBLbl);

                UILabel moneyLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayThree/" + i.ToString() + "/Money").GetComponent<UILabel>();
                moneyLbl.text = playThree.Info[i].Money.ToString();
                mScratchList.TypeTwoList.MoneyList.Add(moneyLbl);

                if (vIndex != 0)
                {
                    vIndex++;
                }
            }
        }
        else
        {
            for (int i = 0; i < playThree.Info.Length; i++)
            {
                mScratchList.TypeTwoList.NumberAList[vStart].text = playThree.Info[i].NumberA.ToString();
                mScratchList.TypeTwoList.NumberARedOList[vStart].SetActive(false);
                mScratchList.TypeTwoList.NumberBList[vStart].text = playThree.Info[i].NumberB.ToString();
                mScratchList.TypeTwoList.MoneyList[vStart].text = playThree.Info[i].Money.ToString();
                vStart++;
            }
        }
    }

    /// <summary>猜號碼物件排列</summary>
    private void PlayTypeFour(int vStart = 0, int vIndex = 0, bool vNeedRad = false)
    {
        // Number cells here hide their money labels and get a 60x60 mark.
        if (bFirstBuy)
        {
            GameObject tempGameObj = GameObject.Instantiate(mParentItem);
            tempGameObj.transform.parent = mPanel_NumList.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.name = "PlayFour";

            for (int i = 0; i < playFour.Info.Length; i++)
            {
                if (vIndex == 0)
                    vIndex = i;
                GameObject itemObj = GameObject.Instantiate(mTypeObj);
                itemObj.transform.parent = tempGameObj.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.name = i.ToString();

                // Jitters each cell's slot by Random.Range(-15, 15), which is -15 to 14 for
                // integers. Without vNeedRad, the clones keep the template's position.
                if (vNeedRad)
                {
                    float tempRandomX = Const_Scratch.CardObjPos[mCardType][vIndex].x + UnityEngine.Random.Range(-15, 15);
                    float tempRandomY = Const_Scratch.CardObjPos[mCardType][vIndex].y + UnityEngine.Random.Range(-15, 15);
                    itemObj.transform.localPosition = new Vector3(tempRandomX, tempRandomY, 0f);
                    if (vIndex != 0)
                    {
                        vIndex++;
                    }
                }

                UILabel moneyLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Money").GetComponent<UILabel>();
                moneyLbl.gameObject.SetActive(false);

                this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Number/RedO").GetComponent<UISprite>().height = 60;
                this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Number/RedO").GetComponent<UISprite>().width = 60;
                GameObject redOObj = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Number/RedO");
                redOObj.SetActive(false);

                UILabel numberLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Number").GetComponent<UILabel>();
                numberLbl.text = playFour.Info[i].ToString();
                mScratchList.TypeOneList.RedOList.Add(redOObj);
                mScratchList.TypeOneList.NumberList.Add(numberLbl);
                mScratchList.TypeOneList.MoneyList.Add(moneyLbl);
            }
        }
        else
        {
            // Refills pick a new jitter per cell, then update the number and hide the mark.
            for (int i = 0; i < playFour.Info.Length; i++)
            {
                if (vIndex == 0)
                    vIndex = i;

                if (vNeedRad)
                {
                    float tempRandomX = Const_Scratch.CardObjPos[mCardType][vIndex].x + UnityEngine.Random.Range(-15, 15);
                    float tempRandomY = Const_Scratch.CardObjPos[mCardType][vIndex].y + UnityEngine.Random.Range(-15, 15);
                    this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString()).transform.localPosition = new Vector3(tempRandomX, tempRandomY, 0f);
                    if (vIndex != 0)
                    {
                        vIndex++;
                    }
                }

                mScratchList.TypeOneList.NumberList[vStart].text = playFour.Info[i].ToString();
                mScratchList.TypeOneList.RedOList[vStart].SetActive(false);
                vStart++;
            }
        }
    }

    /// <summary>猜號碼物件排列加上圖片*聖誕節活動*</summary>
    private void PlayTypeFourTex(int vStart = 0, int vIndex = 0, bool vNeedRad = false)
    {
        // Kind values are 1-based: TempTexList takes value - 1, while ChristmasMoney is indexed by
        // the value itself.
        if (bFirstBuy)
        {
            GameObject tempGameObj = GameObject.Instantiate(mParentItem);
            tempGameObj.transform.parent = mPanel_NumList.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.name = "PlayFourTex";

            for (int i = 0; i < playFour.Info.Length; i++)
            {
                if (vIndex == 0)
                    vIndex = i;

                GameObject itemObj = GameObject.Instantiate(mTypeObj4);
                itemObj.transform.parent = tempGameObj.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.name = i.ToString();
                if (vIndex == 0)
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];
                }
                else
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];
                }

                UITexture tempTex = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFourTex/" + i.ToString() + "/Tex").GetComponent<UITexture>();
                tempTex.mainTexture = UI.TempTexList[playFour.Info[i] - 1];

                UILabel tempMoney = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFourTex/" + i.ToString() + "/Money").GetComponent<UILabel>();
                tempMoney.text = Const_Scratch.ChristmasMoney[(int)playFour.Info[i]].ToString();

                GameObject tempRedO = UI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFourTex/" + i.ToString() + "/Money/RedO");
                tempRedO.SetActive(false);
                mScratchList.TypeFourList.Money.Add(tempMoney);
                mScratchList.TypeFourList.RedO.Add(tempRedO);
                mScratchList.TypeFourList.TexKind.Add(tempTex);

                if (vIndex != 0)
                {
                    vIndex++;
                }
            }
        }
        else
        {
            for (int i = 0; i < playFour.Info.Length; i++)
            {
                mScratchList.TypeFourList.TexKind[vStart].mainTexture = UI.TempTexList[playFour.Info[i] - 1];
                mScratchList.TypeFourList.RedO[vStart].SetActive(false);
                mScratchList.TypeFourList.Money[vStart].text = Const_Scratch.ChristmasMoney[(int)playFour.Info[i]].ToString();
                vStart++;
            }
        }
    }

    /// <summary>兩種玩法輪流出現*九宮格與猜中*</summary>
    private void PlayTypeFive(int vStart = 0, int vIndex = 0)
    {
        // The first LuckyNumCount items show lucky numbers with empty money, and the rest show
        // player numbers and prizes. With 1 lucky and 3 players, item 0 is lucky and items 1 to 3
        // are players.
        if (bFirstBuy)
        {
            GameObject tempGameObj = GameObject.Instantiate(mParentItem);
            tempGameObj.transform.parent = mPanel_NumList.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.name = "PlayFive";

            int tempIndex = 0;
            for (int i = 0; i < playFive.LuckyNumCount + playFive.Info.Length; i++)
            {
                GameObject itemObj = GameObject.Instantiate(mTypeObj);
                itemObj.transform.parent = tempGameObj.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.name = i.ToString();

                if (vIndex != 0)
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];
                }
                else
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];
                }

                string tempNumStr = string.Empty;
                string tempMoneyStr = string.Empty;
                if (i < playFive.LuckyNumCount)
                {
                    tempNumStr = playFive.LuckyNum[i].ToString();
                }
                else
                {
                    tempNumStr = playFive.Info[tempIndex].PlayerNum.ToString();
                    tempMoneyStr = playFive.Info[tempIndex].Money.ToString();
                    tempIndex++;
                }

                UILabel numberlbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFive/" + i.ToString() + "/Number").GetComponent<UILabel>();
                numberlbl.text = tempNumStr;
                GameObject redOObj = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFive/" + i.ToString() + "/Number/RedO");
                redOObj.GetComponent<UISprite>().height = 40;
                redOObj.GetComponent<UISprite>().width = 40;
                redOObj.SetActive(false);

                UILabel moneyLbl = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFive/" + i.ToString() + "/Money").GetComponent<UILabel>();
                moneyLbl.text = tempMoneyStr;
                mScratchList.TypeOneList.MoneyList.Add(moneyLbl);

                mScratchList.TypeOneList.RedOList.Add(redOObj);
                mScratchList.TypeOneList.NumberList.Add(numberlbl);

                if (vIndex != 0)
                {
                    vIndex++;
                }
            }
        }
        else
        {
            // Walks the same lucky-then-player order, writing from offset vStart.
            int tempIndex = 0;
            for (int i = 0; i < playFive.LuckyNumCount + playFive.Info.Length; i++)
            {
                string tempNumStr = string.Empty;
                string tempMoneyStr = string.Empty;
                if (i < playFive.LuckyNumCount)
                {
                    tempNumStr = playFive.LuckyNum[i].ToString();
                }
                else
                {
                    tempNumStr = playFive.Info[tempIndex].PlayerNum.ToString();
                    tempMoneyStr = playFive.Info[tempIndex].Money.ToString();
                    tempIndex++;
                }
                mScratchList.TypeOneList.NumberList[vStart].text = tempNumStr;
                mScratchList.TypeOneList.MoneyList[vStart].text = tempMoneyStr;
                mScratchList.TypeOneList.RedOList[vStart].SetActive(false);
                vStart++;
            }
        }
    }

    /// <summary>兩種玩法輪流出現有圖片版本*其他種類*</summary>
    private void PlayTypeFiveTex(int vStart = 0, int vIndex = 0)
    {
        // Item 0 shows the first lucky number's image with no prize. Item i shows player i - 1.
        // Image indexes are 1-based.
        if (bFirstBuy)
        {
            GameObject tempGameObj = GameObject.Instantiate(mParentItem);
            tempGameObj.transform.parent = mPanel_NumList.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.name = "PlayFiveTex";

            for (int i = 0; i < playFive.LuckyNumCount + playFive.PlayerNumCount; i++)
            {
                GameObject itemObj = GameObject.Instantiate(mTypeObj4);
                itemObj.transform.parent = tempGameObj.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.name = i.ToString();

                if (vIndex == 0)
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];
                }
                else
                {
                    itemObj.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];
                }

                UITexture tempTex = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFiveTex/" + i.ToString() + "/Tex").GetComponent<UITexture>();
                UILabel tempMoney;
                if (i == 0)
                {
                    tempTex.mainTexture = UI.TempTexList[playFive.LuckyNum[0] - 1];
                    tempMoney = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFiveTex/" + i.ToString() + "/Money").GetComponent<UILabel>();
                    tempMoney.text = "";
                }
                else
                {
                    tempTex.mainTexture = UI.TempTexList[playFive.Info[i - 1].PlayerNum - 1];
                    tempMoney = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFiveTex/" + i.ToString() + "/Money").GetComponent<UILabel>();
                    tempMoney.text = playFive.Info[i - 1].Money.ToString();
                }
                GameObject tempRedO = UI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFiveTex/" + i.ToString() + "/Money/RedO");
                tempRedO.SetActive(false);
                mScratchList.TypeFourList.Money.Add(tempMoney);
                mScratchList.TypeFourList.RedO.Add(tempRedO);
                mScratchList.TypeFourList.TexKind.Add(tempTex);
                if (vIndex != 0)
                {
                    vIndex++;
                }
            }
        }
        else
        {
            // Every lucky slot shows LuckyNum[0]'s image, and player slots start after
            // LuckyNumCount. With one lucky number this matches the first-buy layout.
            for (int i = 0; i < playFive.LuckyNumCount + playFive.PlayerNumCount; i++)
            {
                if (i < playFive.LuckyNumCount)
                {
                    mScratchList.TypeFourList.TexKind[vStart].mainTexture = UI.TempTexList[playFive.LuckyNum[0] - 1];
                }
                else
                {
                    mScratchList.TypeFourList.TexKind[vStart].mainTexture = UI.TempTexList[playFive.Info[i - playFive.LuckyNumCount].PlayerNum - 1];
                    mScratchList.TypeFourList.Money[vStart].text = playFive.Info[i - playFive.LuckyNumCount].Money.ToString();
                }
                mScratchList.TypeFourList.RedO[vStart].SetActive(false);
                vStart++;
            }
        }
    }

    private void PlayTypeSix(int vStart = 0, int vIndex = 0)
    {
        // Clones a single mTypeObj3 grid and fills images Tex0 onward from Kind. Lines are kept
        // only for indices below the value of RedOSelect.Number8.
        if (bFirstBuy)
        {
            GameObject tempGameObj = GameObject.Instantiate(mParentItem);
            tempGameObj.transform.parent = mPanel_NumList.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.name = "PlaySix";

            GameObject itemObj = GameObject.Instantiate(mTypeObj3);
            itemObj.transform.parent = tempGameObj.transform;
            itemObj.transform.localScale = Vector3.one;
            itemObj.name = "0";
            itemObj.transform.localPosition = Vector3.zero;

            for (int i = 0; i < playSix.Kind.Count; i++)
            {
                UITexture tempTex = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlaySix/0/TexContainer/Tex" + i.ToString()).GetComponent<UITexture>();
                tempTex.mainTexture = UI.TempTexList[playSix.Kind[i] - 1];
                mScratchList.TypeThreeList.GemKind.Add(tempTex);

                if (i < (int)Const_Scratch.RedOSelect.Number8)
                {
                    GameObject tempLink = this.mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlaySix/0/LinkContainer/Line" + i.ToString());
                    mScratchList.TypeThreeList.Line.Add(tempLink);
                    tempLink.SetActive(false);
                }
            }
        }
        else
        {
            // Refill updates the images and hides every kept line.
            for (int i = 0; i < playSix.Kind.Count; i++)
            {
                mScratchList.TypeThreeList.GemKind[vStart].mainTexture = UI.TempTexList[playSix.Kind[i] - 1];
                if (i < (int)Const_Scratch.RedOSelect.Number8)
                {
                    mScratchList.TypeThreeList.Line[vStart].SetActive(false);
                }
                vStart++;
            }
        }
    }
    #endregion

    /// <summary>設置說明的屬性</summary>
    private void SetComment()
    {
        // Stacks one comment row per record whose CardIndex equals the game type. Each row sits 40
        // units lower, at y 135, 95, 55 and so on. Each matching record with a nonempty title or
        // count overwrites the header, so the last such record wins.
        int acc = 0;
        int itemPosOffsetY = 40;
        UILabel tempTitle = this.mUI.FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/CardName").GetComponent<UILabel>();
        UILabel tempCount = this.mUI.FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/LastCount").GetComponent<UILabel>();
        tempTitle.gameObject.transform.localPosition = new Vector3(150, 210, 0);
        tempCount.gameObject.transform.localPosition = new Vector3(150, 170, 0);
        GameObject tempGameObj = this.mUI.FindChild("Panel_Scratch/ItemContainer/Item_Comment");
        GameObject tempParent = this.mUI.FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase");
        rLuckyCardComment tempInfo;
        tempInfo = new rLuckyCardComment();

        for (int i = 0; i < GameInfo.DataMgr.Data_LuckyCardComment.Count; i++)
        {
            tempInfo = GameInfo.DataMgr.Data_LuckyCardComment.GetDataByIndex(i);
            if (tempInfo.CardIndex == (byte)UI.GameType)
            {
                // An empty CardName or CardCount leaves the header text as it was.
                if (tempInfo.CardName != "")
                    tempTitle.text = Const_Common.GetDataGameString(tempInfo.CardName);

                if (tempInfo.CardCount != "")
                    tempCount.text = Const_Common.GetDataGameString(tempInfo.CardCount);

                GameObject itemObj = GameObject.Instantiate(tempGameObj);
                itemObj.transform.parent = tempParent.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localPosition = new Vector3(435, 135 - itemPosOffsetY * acc, 0);
                itemObj.name = acc.ToString();
                itemObj.transform.Find("Comment").GetComponent<UILabel>().text = Const_Common.GetDataGameString(tempInfo.Name);
                itemObj.transform.Find("LotteryMoney").GetComponent<UILabel>().text = tempInfo.Price;
                itemObj.transform.Find("Count").GetComponent<UILabel>().text = Const_Common.GetDataGameString(tempInfo.LotteryCount);
                acc++;
            }
        }
    }
}
