/*
 * Drives the 3D slot machine cabinet: it loads the cabinet, digit and audio assets, then changes
 * materials, shader values and sounds as the game calls it. Start loads three material bundles,
 * then the background loop and the button clips. It then switches the light materials to the
 * flicking shader and runs Init, which ends in DoReset. The public Do* methods react to game
 * events (bet, start, bar stop, prize, reset) by writing into mMat_Orgin and reassigning it to the
 * renderer. Update cycles the light colours only while the attached ONewHeroSlot reports a bonus
 * mode. Slot must be assigned before Start reaches Init, because DoReset reads mSlot.IsBonus.
 */
using UnityEngine;
using System.Collections;

public class ONewMachine : MonoBehaviour
{
    TUI_NewHeroSlot mUI;
    ONewHeroSlot mSlot;

    GameObject mButton_1;
    GameObject mButton_2;
    GameObject mButton_3;
    GameObject mButton_Max;
    GameObject mButton_Start;
    GameObject mNum_L;
    GameObject mNum_R;
    GameObject mBar_Effect1;
    GameObject mBar_Effect2;
    GameObject mBar_Effect3;
    GameObject mBG_Music;

    /// <summary>
    /// Current light colour channels, each held between 0 and 1. Update_Color steps them each frame
    /// during a bonus.
    /// </summary>
    float mColor_R = 0f;
    float mColor_G = 0f;
    float mColor_B = 0f;

    /// <summary>
    /// Materials from the Mat_Machine bundle, renamed by SetMat so GetMat can find them by name.
    /// Beting indexes entries 11 to 14 directly.
    /// </summary>
    Material[] mMat_Machine;
    /// <summary>
    /// Working copy of this renderer's material slots. Methods replace single slots (3, 5 to 10)
    /// and then assign the whole array back, so one assignment applies every pending change.
    /// </summary>
    Material[] mMat_Orgin;
    /// <summary>
    /// Ten digit materials for the two-digit displays, where index n draws digit n. Filled by
    /// SetNum1.
    /// </summary>
    Material[] mMat_Num1;
    /// <summary>
    /// Ten digit materials for the eight-digit top display, where index n draws digit n. Filled by
    /// SetNum2.
    /// </summary>
    Material[] mMat_Num2;
    /// <summary>
    /// Eight slots for the top display, least significant digit first.
    /// </summary>
    Material[] mMat_Num_Top;
    Material[] mMat_Num_L;
    Material[] mMat_Num_R;

    TAudio mAud_Button1;
    TAudio mAud_Button2;
    TAudio mAud_Button3;
    TAudio mAud_Button_Max;
    TAudio mAud_Button_Start;
    TAudio mAud_Music;
    TAudio mAud_BG;

    /// <summary>
    /// Phase of the colour cycle in Update_Color, from 1 to 6. After phase 6 it wraps back to 1.
    /// </summary>
    byte mStatus_Color = 1;

    string mPath = string.Empty;
	/// <summary>
	/// Name of the music clip last requested by ChangeMusic. It is used to skip reloading the same
	/// track.
	/// </summary>
	string mName = string.Empty;

    /// <summary>
    /// Reading returns the slot directly. Writing goes through SetSlot.
    /// </summary>
    public ONewHeroSlot Slot
    {
        get { return mSlot; }
        set { SetSlot(value);  }
    }

    /// <summary>
    /// Fetches the slot UI and the named child objects, then registers an audio source on each one
    /// that plays sound. Each child must exist, because Transform.Find returns null for a missing
    /// name and the following .gameObject read would then fail.
    /// </summary>
    void Awake()
    {
        mUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);

        mButton_1 = transform.Find("Button_1").gameObject;
        mButton_2 = transform.Find("Button_2").gameObject;
        mButton_3 = transform.Find("Button_3").gameObject;
        mButton_Max = transform.Find("Button_Max").gameObject;
        mButton_Start = transform.Find("Button_Start").gameObject;
        mNum_L = transform.Find("Num_L").gameObject;
        mNum_R = transform.Find("Num_R").gameObject;
        mBG_Music = transform.Find("BGMusic").gameObject;

        mAud_Button1 = GameInfo.AudioMgr.Add(mButton_1, eAudio.Sound);
        mAud_Button2 = GameInfo.AudioMgr.Add(mButton_2, eAudio.Sound);
        mAud_Button3 = GameInfo.AudioMgr.Add(mButton_3, eAudio.Sound);
        mAud_Button_Max = GameInfo.AudioMgr.Add(mButton_Max, eAudio.Sound);
        mAud_Button_Start = GameInfo.AudioMgr.Add(mButton_Start, eAudio.Sound);
        // The cabinet's own music source is used by ChangeMusic. The BGMusic child's source is
        // used for the background loop in LoadAudio.
        mAud_Music = GameInfo.AudioMgr.Add(gameObject, eAudio.Music);
        mAud_BG = GameInfo.AudioMgr.Add(mBG_Music, eAudio.Music);
    }

    /// <summary>
    /// Runs as a coroutine, so each bundle finishes loading before the next starts. One TResObject
    /// is reused, and each block reads its Obj right after the matching load.
    /// </summary>
    IEnumerator Start()
    {
        TResObject tLoadObj = new TResObject();

        string tPath = string.Empty;
        tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Mats/";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tPath, "Mat_Machine" + GameInfo.RoleMgr.LanguageString, tLoadObj, false, true));
        {
            GameObject tObj = tLoadObj.Obj as GameObject;
            if (tObj != null)
            {
                mUI.AddToBone(tObj);
                // SetMat must succeed before Init runs, because DoReset and the other Do* methods
                // write into mMat_Orgin, which SetMat creates.
                SetMat(tObj);
            }
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tPath, "Mat_Num1", tLoadObj, false, true));
        {
            GameObject tObj = tLoadObj.Obj as GameObject;
            if (tObj != null)
            {
                mUI.AddToBone(tObj);
                SetNum1(tObj);
            }
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tPath, "Mat_Num2", tLoadObj, false, true));
        {
            GameObject tObj = tLoadObj.Obj as GameObject;
            if (tObj != null)
            {
                mUI.AddToBone(tObj);
                SetNum2(tObj);
            }
        }

        yield return StartCoroutine(LoadAudio("Aud_Backround", "BG_001"));
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));

        // SetShader comes before Init so that Init's shader values are written to materials that
        // already use the flicking shader.
        SetShader();
        Init();
        tLoadObj.Dispose();
    }

    TUI_NewHeroSlot GetUI()
    {
        return mUI;
    }

    /// <summary>
    /// Loads one named clip from the game's audio bundle. Only the "Aud_Backround" name is acted
    /// on: it becomes the looping background track on the BGMusic source and starts at once. If
    /// nothing loads, the clip is cleared.
    /// </summary>
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject tLoadObj = new TResObject();
        string tPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);

        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(tPath, vName, vAudioName, tLoadObj));

        if (vName == "Aud_Backround")
        {
            if (tLoadObj.Obj != null)
            {
                mAud_BG.clip = tLoadObj.Obj as AudioClip;
                mAud_BG.playOnAwake = false;
                mAud_BG.loop = true;
                mAud_BG.Play();
            }
            else
            {
                mAud_BG.clip = null;
            }
        }
        tLoadObj.Dispose();
    }

    /// <summary>
    /// Loads every clip in the named bundle and hands them to the button sources by clip name. All
    /// are one-shot sounds. Clips with other names are ignored.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject tLoadObj = new TResObject();
        string tPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);

        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(tPath, vName, tLoadObj));

        if (tLoadObj.Objs != null)
        {
            for (int i = 0; i < tLoadObj.Objs.Length; i++)
            {
                if (tLoadObj.Objs[i].name == "BTN_001")
                {
                    mAud_Button_Max.clip = tLoadObj.Objs[i] as AudioClip;
                    mAud_Button_Max.playOnAwake = false;
                    mAud_Button_Max.loop = false;
                }
                if (tLoadObj.Objs[i].name == "BTN_002")
                {
                    mAud_Button_Start.clip = tLoadObj.Objs[i] as AudioClip;
                    mAud_Button_Start.playOnAwake = false;
                    mAud_Button_Start.loop = false;
                }
                // The three bar-stop buttons share one clip, so each of them plays the same sound
                // in DoStopDown.
                if (tLoadObj.Objs[i].name == "BTN_003")
                {
                    mAud_Button1.clip = tLoadObj.Objs[i] as AudioClip;
                    mAud_Button1.playOnAwake = false;
                    mAud_Button1.loop = false;

                    mAud_Button2.clip = tLoadObj.Objs[i] as AudioClip;
                    mAud_Button2.playOnAwake = false;
                    mAud_Button2.loop = false;

                    mAud_Button3.clip = tLoadObj.Objs[i] as AudioClip;
                    mAud_Button3.playOnAwake = false;
                    mAud_Button3.loop = false;
                }
            }
        }
        tLoadObj.Dispose();
    }

    void Update()
    {
        Update_Color();
    }

    /// <summary>
    /// Fades the light colour around the hue wheel. With a step of 0.05, each phase takes about 20
    /// frames. The phases run red to magenta (B rises), magenta to blue (R falls), blue to cyan (G
    /// rises), cyan to green (B falls), green to yellow (R rises), and yellow back to red (G
    /// falls). The channel that moves is clamped to 0 or 1 when its phase ends.
    /// </summary>
    void Update_Color()
    {
        if (!mSlot.CheckIsBonus(mSlot.Mode))
        {
            return;
        }

        float tAdd = 0.05f;

        switch (mStatus_Color)
        {
            case 1:
                mColor_R = 1f;
                mColor_G = 0f;
                mColor_B += tAdd;
                if (mColor_B >= 1f)
                {
                    mColor_B = 1f;
                    mStatus_Color++;
                }
                break;
            case 2:
                mColor_R -= tAdd;
                mColor_G = 0f;
                mColor_B = 1f;
                if (mColor_R <= 0f)
                {
                    mColor_R = 0f;
                    mStatus_Color++;
                }
                break;
            case 3:
                mColor_R = 0f;
                mColor_G += tAdd;
                mColor_B = 1f;
                if (mColor_G >= 1f)
                {
                    mColor_G = 1f;
                    mStatus_Color++;
                }
                break;
            case 4:
                mColor_R = 0f;
                mColor_G = 1f;
                mColor_B -= tAdd;
                if (mColor_B <= 0f)
                {
                    mColor_B = 0f;
                    mStatus_Color++;
                }
                break;
            case 5:
                mColor_R += tAdd;
                mColor_G = 1f;
                mColor_B = 0f;
                if (mColor_R >= 1f)
                {
                    mColor_R = 1f;
                    mStatus_Color++;
                }
                break;
            case 6:
                mColor_R = 1f;
                mColor_G -= tAdd;
                mColor_B = 0f;
                if (mColor_G <= 0f)
                {
                    mColor_G = 0f;
                    mStatus_Color = 1;
                }
                break;
        }

        // The loop starts at entry 1 of HeroSlotLight, so entry 0 is skipped. Each remaining entry
        // is a material slot index on this renderer.
        for (int i = 1; i < Const_NewHeroSlot.HeroSlotLight.Length; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_R", mColor_R);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_G", mColor_G);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_B", mColor_B);
        }
    }

    /// <summary>
    /// Releases the audio sources registered in Awake, except the background source.
    /// </summary>
    void OnDestroy()
    {
        mAud_Button1.Free();
        mAud_Button2.Free();
        mAud_Button3.Free();
        mAud_Button_Max.Free();
        mAud_Button_Start.Free();
        mAud_Music.Free();
    }

    /// <summary>
    /// Linear search by material name that returns the first match. It returns null if no machine
    /// material has that name, so callers would then assign null into a slot.
    /// </summary>
    Material GetMat(string vMat)
    {
        for (int i = 0; i < mMat_Machine.Length; i++)
        {
            if (mMat_Machine[i].name == vMat)
            {
                return mMat_Machine[i];
            }
        }

        return null;
    }

    void SetSlot(ONewHeroSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary>
    /// Shows a number on one of the displays. vKind 1 is the eight-digit top display, 2 is the left
    /// pair and 3 is the right pair; other values do nothing. Each digit character minus '0'
    /// selects a digit material. Example: vKind 2 with vNum 7 gives "07", so slot 1 gets
    /// mMat_Num1[7] and slot 0 gets mMat_Num1[0]. Kinds 2 and 3 expect 0 to 99, and kind 1 expects
    /// 0 to 99999999.
    /// </summary>
    public void SetNum(int vKind, int vNum)
    {
        string tNum;

        switch (vKind)
        {
            case 1:
                // Example: 1234 becomes "00001234". Its characters are copied in reverse, so
                // mMat_Num_Top[0] shows 4 and slots 4 to 7 show 0. This case only fills the array
                // and does not assign it to a renderer.
                tNum = vNum.ToString("D8");
                mMat_Num_Top[0] = mMat_Num2[tNum[7] - '0'];
                mMat_Num_Top[1] = mMat_Num2[tNum[6] - '0'];
                mMat_Num_Top[2] = mMat_Num2[tNum[5] - '0'];
                mMat_Num_Top[3] = mMat_Num2[tNum[4] - '0'];
                mMat_Num_Top[4] = mMat_Num2[tNum[3] - '0'];
                mMat_Num_Top[5] = mMat_Num2[tNum[2] - '0'];
                mMat_Num_Top[6] = mMat_Num2[tNum[1] - '0'];
                mMat_Num_Top[7] = mMat_Num2[tNum[0] - '0'];
                break;
            case 2:
                tNum = vNum.ToString("D2");
                mMat_Num_L[1] = mMat_Num1[tNum[1] - '0'];
                mMat_Num_L[0] = mMat_Num1[tNum[0] - '0'];
                // Assigning the array applies both digit slots to the left display in one step.
                mNum_L.GetComponent<Renderer>().materials = mMat_Num_L;
                break;
            case 3:
                tNum = vNum.ToString("D2");
                mMat_Num_R[1] = mMat_Num1[tNum[1] - '0'];
                mMat_Num_R[0] = mMat_Num1[tNum[0] - '0'];
                mNum_R.GetComponent<Renderer>().materials = mMat_Num_R;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Copies the first ten materials of the loaded Num1 object as digits 0 to 9. It also creates
    /// the two-slot arrays for the left and right displays, so SetNum kinds 2 and 3 depend on this
    /// having run. The loaded renderer needs at least ten materials.
    /// </summary>
    void SetNum1(GameObject vMat)
    {
        if (vMat == null)
        {
            return;
        }
        mMat_Num1 = new Material[10];
        mMat_Num_L = new Material[2];
        mMat_Num_R = new Material[2];

        for (int i = 0; i < 10; i++)
        {
            mMat_Num1[i] = vMat.GetComponent<Renderer>().materials[i];            
        }
    }

    /// <summary>
    /// Like SetNum1, but the ten digits are for the eight-digit top display. It also creates
    /// mMat_Num_Top.
    /// </summary>
    void SetNum2(GameObject vMat)
    {
        if (vMat == null)
        {
            return;
        }
        mMat_Num2 = new Material[10];
        mMat_Num_Top = new Material[8];

        for (int i = 0; i < 10; i++)
        {
            mMat_Num2[i] = vMat.GetComponent<Renderer>().materials[i];            
        }       
    }

    /// <summary>
    /// Takes the loaded cabinet object's materials and renames each one by position from
    /// HeroMachineMat, which lets GetMat look them up by name. It then copies this renderer's
    /// current materials into mMat_Orgin and assigns them back. HeroMachineMat needs at least as
    /// many entries as the loaded renderer has materials.
    /// </summary>
    void SetMat(GameObject vMat)
    {
        if (vMat == null)
        {
            return;
        }

        int tLength = vMat.GetComponent<Renderer>().materials.Length;

        mMat_Machine = new Material[tLength];

        for (int i = 0; i < tLength; i++)
        {
            mMat_Machine[i] = vMat.GetComponent<Renderer>().materials[i];
            mMat_Machine[i].name = Const_NewHeroSlot.HeroMachineMat[i];
        }

        mMat_Orgin = new Material[GetComponent<Renderer>().materials.Length];
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            mMat_Orgin[i] = GetComponent<Renderer>().materials[i];
        }

        GetComponent<Renderer>().materials = mMat_Orgin;
    }

    /// <summary>
    /// Gives every light slot (all entries of HeroSlotLight after the first) the Custom/Flicking
    /// shader. The _Speed, _X, _Y and RGB values set elsewhere are properties of this shader.
    /// </summary>
    void SetShader()
    {
        Shader tShader = Shader.Find("Custom/Flicking");

        for (int i = 1; i < Const_NewHeroSlot.HeroSlotLight.Length; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].shader = tShader;
        }
    }

    void Animate_Max()
    {
        mButton_Max.GetComponent<Animation>().Play();
        mAud_Button_Max.Play();
    }

    void Animate_Start()
    {
        mButton_Start.GetComponent<Animation>().Play();
        mAud_Button_Start.Play();
    }

    /// <summary>
    /// Acts only during a bonus. It shows any bar effect objects that are present, then labels each
    /// bar with its stop position. HeroStop[tOrder, i] gives the bar (1 to 3) that stops i-th.
    /// Example: a row of {2, 3, 1} labels bar 2 "1", bar 3 "2" and bar 1 "3".
    /// </summary>
    void Effect_Start()
    {
        if (!mSlot.IsBonus)
        {
            return;
        }

        if (mBar_Effect1 != null)
        {
            mBar_Effect1.SetActive(true);
        }
        if (mBar_Effect2 != null)
        {
            mBar_Effect2.SetActive(true);
        }
        if (mBar_Effect3 != null)
        {
            mBar_Effect3.SetActive(true);
        }

        int tOrder = mSlot.Order;

        for (int i = 0; i < 3; i++)
        {
            switch (Const_NewHeroSlot.HeroStop[tOrder, i])
            {
                case 1:
                    if (mBar_Effect1 != null)
                    {
                        UILabel tLabel = mBar_Effect1.transform.Find("Label").GetComponent<UILabel>();
                        tLabel.text = (i + 1).ToString();
                    }
                    break;
                case 2:
                    if (mBar_Effect2 != null)
                    {
                        UILabel tLabel = mBar_Effect2.transform.Find("Label").GetComponent<UILabel>();
                        tLabel.text = (i + 1).ToString();
                    }
                    break;
                case 3:
                    if (mBar_Effect3 != null)
                    {
                        UILabel tLabel = mBar_Effect3.transform.Find("Label").GetComponent<UILabel>();
                        tLabel.text = (i + 1).ToString();
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        SetNum(1, 0);
        SetNum(2, 0);
        SetNum(3, 0);

        for (int i = 1; i < Const_NewHeroSlot.HeroSlotLight.Length; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Speed1", 0f); //speed
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Speed2", 5f); //speed
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Value1", 1f); //Long

            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Value2", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_X", 0f); //right+1,left-1
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_Y", 0f); //up+1,down-1

            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_R", 1);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_G", 1);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_B", 1);
        }

        DoReset();
    }

    /// <summary>
    /// Reacts to a bet. It lights the three reel lamps (slots 8 to 10) and the bar buttons with
    /// their normal materials and switches the Max button material. It plays the Max press and
    /// starts the bet animation, then starts the music change for vMode. Both coroutines run on
    /// CoroutineMgr and are not awaited.
    /// </summary>
    public void DoBet(eNewHeroMode vMode)
    {
        mMat_Orgin[8] = GetMat("hero_L_01h");
        mMat_Orgin[9] = GetMat("hero_A_01h");
        mMat_Orgin[10] = GetMat("hero_R_01h");

        mButton_1.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_2.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_3.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_Max.transform.Find("Cylinder09").GetComponent<Renderer>().material = GetMat("hero_max");

        GetComponent<Renderer>().materials = mMat_Orgin;
        Animate_Max();
        DoBeting();

        GameInfo.CoroutineMgr.StartCoroutine(ChangeMusic(vMode));
    }

    public void DoStartup()
    {
        Animate_Start();
        Effect_Start();
    }

    /// <summary>
    /// For each bar still spinning, it keeps the normal lamp and button material. For a stopped
    /// bar, it swaps in the "_a" lamp and the slot_08h button and plays that button's sound.
    /// Because this runs for all three bars on every call, already stopped bars replay their sound
    /// too. The renderer is updated once at the end.
    /// </summary>
    public void DoStopDown(int vNum)
    {
        if (mSlot.Bar1.IsStart)
        {
            mMat_Orgin[8] = GetMat("hero_L_01h");
            mButton_1.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        }
        else
        {
            mMat_Orgin[8] = GetMat("hero_L_01h_a");
            mButton_1.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("slot_08h");
            mAud_Button1.Play();
        }

        if (mSlot.Bar2.IsStart)
        {
            mMat_Orgin[9] = GetMat("hero_A_01h");
            mButton_2.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        }
        else
        {
            mMat_Orgin[9] = GetMat("hero_A_01h_a");
            mButton_2.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("slot_08h");
            mAud_Button2.Play();
        }

        if (mSlot.Bar3.IsStart)
        {
            mMat_Orgin[10] = GetMat("hero_R_01h");
            mButton_3.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        }
        else
        {
            mMat_Orgin[10] = GetMat("hero_R_01h_a");
            mButton_3.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("slot_08h");
            mAud_Button3.Play();
        }

        GetComponent<Renderer>().materials = mMat_Orgin;
    }

    public void DoBalance(bool vIsPrize)
    {

    }

    /// <summary>
    /// 進入模式時
    /// </summary>
    public void DoReset()
    {
        DoBreathing();
        DoFlowing();
        SetNum(1, 0);
        SetNum(2, 0);
        SetNum(3, 0);
        mMat_Orgin[5] = GetMat("hero_LOGO_01_a");
        mMat_Orgin[6] = GetMat("hero_F_03h_d");
        mMat_Orgin[8] = GetMat("hero_L_01h");
        mMat_Orgin[9] = GetMat("hero_A_01h");
        mMat_Orgin[10] = GetMat("hero_R_01h");

        GetComponent<Renderer>().materials = mMat_Orgin;
        mButton_1.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_2.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_3.transform.Find("Cylinder14").GetComponent<Renderer>().material = GetMat("hero_botton_01h");
        mButton_Max.transform.Find("Cylinder09").GetComponent<Renderer>().material = GetMat("hero_max_a");

        if (mSlot.IsBonus)
        {
            DoChangeColor(eNewHeroPrize.ANY7);
        }
        else
        {
            DoChangeColor(eNewHeroPrize.NONE);
        }

        DoLighting();
    }

    /// <summary>
    /// Maps a prize to one RGB colour and writes it to every light slot after the first. For
    /// example, REPLAY gives (0, 0.7, 1). Prizes not listed fall back to white.
    /// </summary>
    public void DoChangeColor(eNewHeroPrize vPrize)
    {
        float tR, tG, tB;

        switch (vPrize)
        {
            case eNewHeroPrize.REPLAY:
                tR = 0f;
                tG = 0.7f;
                tB = 1f;
                break;
            case eNewHeroPrize.BELL:
                tR = 1;
                tG = 1;
                tB = 0;
                break;
            case eNewHeroPrize.FLOWER1:
            case eNewHeroPrize.FLOWER2:
                tR = 1;
                tG = 0;
                tB = 0;
                break;
            case eNewHeroPrize.MELON:
                tR = 0;
                tG = 1;
                tB = 0;
                break;
            case eNewHeroPrize.ANY7:
            case eNewHeroPrize.HERO:
                tR = 0.5f;
                tG = 0f;
                tB = 1f;
                break;
            case eNewHeroPrize.BONUSGRAY:
            case eNewHeroPrize.BONUSBELL:
                tR = 1f;
                tG = 0.4f;
                tB = 0f;
                break;
            default:
                tR = 1;
                tG = 1;
                tB = 1;
                break;
        }

        for (int i = 1; i < Const_NewHeroSlot.HeroSlotLight.Length; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_R", tR);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_G", tG);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.HeroSlotLight[i]].SetFloat("_B", tB);
        }
    }

    void DoBeting()
    {
        GameInfo.CoroutineMgr.StartCoroutine(Beting());
    }

    /// <summary>
    /// Starts both flicker coroutines at the same time on CoroutineMgr. Flicking1 drives the lights
    /// and Flicking2 drives the LED materials, and they end on their own stage checks.
    /// </summary>
    public void DoFlicking(eNewHeroPrize vPrize)
    {
        GameInfo.CoroutineMgr.StartCoroutine(Flicking1(vPrize));
        GameInfo.CoroutineMgr.StartCoroutine(Flicking2(vPrize));
    }

    /// <summary>
    /// Outside a bonus, it sets Light_2's colour to black. In a bonus it leaves Light_2's colour
    /// unchanged.
    /// </summary>
    public void DoLighting()
    {
        if (!mSlot.IsBonus)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_R", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_G", 0);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_B", 0);
        }        
    }

    /// <summary>
    /// 呼吸燈
    /// </summary>
    public void DoBreathing()
    {
        if (mSlot.IsBonus)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Speed1", 50f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Y", 0f);
        }
        else
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Speed1", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Y", 0f);
        }

        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_3].SetFloat("_Speed1", 50f);
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_3].SetFloat("_X", 0f);
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_3].SetFloat("_Y", 0f);
    }

    /// <summary>
    /// 跑馬燈
    /// </summary>
    public void DoFlowing()
    {
        if (mSlot.IsBonus)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Speed1", 50f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Y", 1f);

            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Speed1", 50f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Y", -1f);
        }
        else
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Speed1", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Y", 0f);

            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Speed1", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Y", 0f);
        }

        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_6].SetFloat("_Speed1", 50f);
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_6].SetFloat("_X", 1f);
        GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_6].SetFloat("_Y", 0f);
    }

    /// <summary>
    /// Bet數字閃爍
    /// </summary>
    private IEnumerator Beting()
    {
        if (mMat_Machine == null)
        {
            yield break;
        }

        mMat_Orgin[6] = mMat_Machine[11];
        GetComponent<Renderer>().materials = mMat_Orgin;
        SetNum(3, 1);
        yield return new WaitForSeconds(0.2f);

        mMat_Orgin[6] = mMat_Machine[12];
        GetComponent<Renderer>().materials = mMat_Orgin;
        SetNum(3, 2);
        yield return new WaitForSeconds(0.2f);

        mMat_Orgin[6] = mMat_Machine[13];
        GetComponent<Renderer>().materials = mMat_Orgin;
        SetNum(3, 3);
        yield return new WaitForSeconds(0.2f);

        mMat_Orgin[6] = mMat_Machine[14];
        GetComponent<Renderer>().materials = mMat_Orgin;
    }

    /// <summary>
    /// for不同獎項燈塔、拉霸閃爍
    /// </summary>
    public IEnumerator Flicking1(eNewHeroPrize vPrize)
    {
        if (mMat_Machine == null)
        {
            yield break;
        }

        SetNum(2, mSlot.Rate);

        if (mSlot.IsBonus)
        {
            yield break;
        }

        DoChangeColor(vPrize);

        for (int i = 0; i < 1000; i++)
        {
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Speed1", 500f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Y", 0f);

            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Speed1", 500f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Y", 0f);

            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Speed1", 500f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Y", 0f);

            yield return new WaitForSeconds(0.5f);

            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Speed1", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_1].SetFloat("_Y", 0f);

            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Speed1", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_2].SetFloat("_Y", 0f);

            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Speed1", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_X", 0f);
            GetComponent<Renderer>().materials[Const_NewHeroSlot.Light_5].SetFloat("_Y", 0f);

            if (mSlot.Stage != eHeroSlotStage.StopBar3)
            {
                break;
            }
        }
    }

    /// <summary>
    /// for不同獎項LEDBar閃爍
    /// </summary>
    public IEnumerator Flicking2(eNewHeroPrize vPrize)
    {
        if (mMat_Machine == null)
        {
            yield break;
        }

        for (int i = 0; i < 1000; i++)
        {
            mMat_Orgin[3] = GetMat("hero_F_04h");
            mMat_Orgin[5] = GetMat("hero_LOGO_01_b");
            mMat_Orgin[7] = GetMat("hero_H_01h_ab_1");
            mMat_Orgin[8] = GetMat("hero_L_01h_a");
            mMat_Orgin[9] = GetMat("hero_A_01h_a");
            mMat_Orgin[10] = GetMat("hero_R_01h_a");
            GetComponent<Renderer>().materials = mMat_Orgin;

            yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);

            mMat_Orgin[3] = GetMat("hero_F_04h_d");
            mMat_Orgin[5] = GetMat("hero_LOGO_01_a");
            mMat_Orgin[7] = GetMat("hero_H_01h_ab");
            mMat_Orgin[8] = GetMat("hero_L_01h");
            mMat_Orgin[9] = GetMat("hero_A_01h");
            mMat_Orgin[10] = GetMat("hero_R_01h");
            GetComponent<Renderer>().materials = mMat_Orgin;

            if (mSlot.Stage != eHeroSlotStage.StopBar3)
            {
                break;
            }

            yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);
        }

        DoReset();
    }

    /// <summary>
    /// Picks the music clip for a mode. ANY7, HERO and any mode not listed give an empty name,
    /// which stops and clears the music. If the name matches the clip already requested (mName),
    /// nothing is reloaded. Otherwise the clip is loaded and looped, or cleared if loading fails.
    /// </summary>
    private IEnumerator ChangeMusic(eNewHeroMode vMode)
	{
		string tName = string.Empty;

        switch (vMode)
		{
			case eNewHeroMode.MODEA:
			case eNewHeroMode.MODEB:
			case eNewHeroMode.HEAVEN:
			case eNewHeroMode.PORTENT:
				tName = "BG_001";
				break;
            case eNewHeroMode.ANY7:
            case eNewHeroMode.HERO:
                tName = "";
                break;
            case eNewHeroMode.BIGBONUS:
            case eNewHeroMode.SUPERBONUS:
                tName = "BG_008";
                break;
            case eNewHeroMode.CRAZYBONUS:
                tName = "BG_003";
                break;
        }

        // mName is cleared here, so the next mode with music will always load its clip again.
        if (tName == "")
        {
            mName = "";
            mAud_Music.Stop();
            mAud_Music.clip = null;
            yield break;
        }

        if (mName == tName)
		{ 
			yield break;
		}
		
		// mName is set before the load finishes, so a request for the same name during loading
		// returns early.
		mName = tName;			
		
		TResObject tLoadObj = new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAudioMP3(mPath, mName, tLoadObj));
		if (tLoadObj.Obj != null)
		{
		    mAud_Music.clip = tLoadObj.Obj as AudioClip;
		    mAud_Music.loop = true;
		    mAud_Music.Play();
		}
		else
        {
            mAud_Music.clip = null;
		}
		tLoadObj.Dispose();
	}
}
