/*
 * Runs a nine-reel slot machine on the client. Awake binds the audio sources and starts the
 * InitSlot coroutine, which finds scene objects and loads reel materials, effect bundles and
 * clips; only then is mIsInitFinish set so Update starts working. Each frame, Update runs the
 * effect timers and steps the stage machine in mStage (START, RUNNING, END), while GOAL is left
 * for DoBalance. A spin goes DoStartup → Send_Startup → Rcv_Startup → Send_Stopdown, which sets
 * START so the reels turn; Rcv_Stopdown then fills mFruitResult with nine symbols and sets
 * mSendandRcv to 3, which lets TickWheel land each reel. Once every reel stops, DoBalance runs
 * SetGoalPrize to light lines and queue payout, and the server's game kind (mGameKind, with
 * mOldGameKind as the previous round) picks materials, sounds and the Rush, Special or SuperSB
 * bonus flow.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using LanmeLor;
using LanmeLor.Memory;

/// <summary> 吉寶老虎機 </summary>
public class OGibowSlot : OBaseSlot
{
	#region 常數

	/// <summary> 彩虹 BET 7 </summary>
	public const int JP_Seven = 98;
	/// <summary> 彩虹 BET BAR </summary>
	public const int JP_Bar = 99;

	#endregion

	#region 變數

	/// <summary> true:initial 完成 </summary>
	private bool mIsInitFinish = false;

	/// <summary> 老虎機目前狀態 </summary>
	private Const_Gibow.SlotStage mStage = Const_Gibow.SlotStage.ESLOT_II_IDLE;

	/// <summary> 老虎機遊戲模式 </summary>
	private Const_Gibow.SlotGameKind mGameKind = Const_Gibow.SlotGameKind.FGMKind_NormalGame;

	/// <summary> 老虎機前次遊戲模式 </summary>
	private Const_Gibow.SlotGameKind mOldGameKind = Const_Gibow.SlotGameKind.FGMKind_NormalGame;

	/// <summary> 老虎機滾輪 </summary>
	private GameObject[] mSlotWheel;
	/// <summary> 老虎機滾輪角度 </summary>
	private Transform[] mWheelTransform;
	/// <summary> 老虎機滾輪網格 </summary>
	private MeshRenderer[] mWheelMesh;
	/// <summary> 老虎機中獎提示 </summary>
	private GameObject[] mGoalFrame;
	/// <summary> 老虎機獎項提示框 </summary>
	private GameObject[] mSpecialFrame;
	/// <summary> 老虎機鑽石物件 </summary>
	private GameObject mDiamondEffectObj;
	/// <summary> 老虎機鑽石角度 </summary>
	private Transform mDiamondTransform;
	/// <summary> 老虎機閃電物件 </summary>
	private GameObject mLightningObj;
	/// <summary> 老虎機上方閃光物件 </summary>
	private GameObject mTopLightObj;
	/// <summary> 老虎機中獎線物件 </summary>
	private GameObject[] mLineEffectObj_Gold;
	/// <summary> 老虎機中獎框物件 </summary>
	private GameObject mAllPrizeFrameObj;
	/// <summary> 老虎機777物件 </summary>
	private GameObject[] mSevenEffectObj;
	/// <summary> 老虎機777角度 </summary>
	private Transform[] mSevenTransform;
	/// <summary> 老虎機BAR物件 </summary>
	private GameObject[] mBarEffectObj;
	/// <summary> 老虎機BAR角度 </summary>
	private Transform[] mBarTransform;
	/// <summary> 老虎機BAR網格 </summary>
	private MeshRenderer[] mBarObjMesh;
	/// <summary> 老虎機倍數 </summary>
	private UILabel[] mGoalLight_Lb;
	/// <summary> 老虎機JP 獎項 </summary>
	private TGibowJPInfo mJPInfo;
	/// <summary> 老虎機鑽石獎金 </summary>
	private OUINum mNum_DiamondPrize;
	/// <summary> 老虎機額外次數 </summary>
	private OUINum mNum_RushBonus;
	/// <summary> 老虎機額外回合 </summary>
	private OUINum mNum_Bonus;
	/// <summary> 老虎機得分 </summary>
	private OUINum mNum_GetMoneyArt;
	/// <summary> 老虎機額外次數特效 </summary>
	private GameObject mRushBonus;
	/// <summary> 老虎機額外回合特效 </summary>
	private GameObject mBonus;
	/// <summary> 老虎機一般吉寶特效 </summary>
	private GameObject mGibowArtWord;
	/// <summary> 老虎機特殊吉寶特效 </summary>
	private GameObject mSPGibowArtWord;
	/// <summary> 老虎機得分特效 </summary>
	private GameObject mGetMoneyArt;
	/// <summary> 老虎機自動特效 </summary>
	private GameObject mAutoArt;
	/// <summary> 老虎機機台網格 </summary>
	private MeshRenderer mSlotMesh;
	/// <summary> 老虎機滾輪材質 </summary>
	private Material[] mBaseMat;
	/// <summary> 老虎機滾輪暗化材質 </summary>
	private Material[] mBaseMat_D;
	/// <summary> 老虎機滾輪發亮材質 </summary>
	private Material[] mBaseMat_H;
	/// <summary> 老虎機得分特效(Normal模式)材質 </summary>
	private Material[] mBaseBonusMat;
	/// <summary> 老虎機得分特效(Normal模式)暗化材質 </summary>
	private Material[] mBaseBonusMat_D;
	/// <summary> 老虎機得分特效(Normal模式)發亮材質 </summary>
	private Material[] mBaseBonusMat_H;
	/// <summary> 老虎機額外玩法材質 </summary>
	private Material[] mBaseBonusMat_RB;
	/// <summary> 老虎機得分特效(Normal模式)最終使用材質 </summary>
	private Material[] mResultMat;
	/// <summary> 彩虹BAR材質 </summary>
	private Material[] mBarMat;
	/// <summary> 彩虹BAR顏色材質 </summary>
	private Material[] mBarColorMat;
	/// <summary> 老虎機外框光圈材質 </summary>
	private Material[] mSlotMat;
	/// <summary> 老虎機上方外框光圈材質 </summary>
	private Material[] mUprightLightMat;
	/// <summary> 老虎機滾輪圖號 </summary>
	private byte[][] mWheelVal;
	/// <summary> 老虎機滾輪角度 </summary>
	private Quaternion mQuate;

	/// <summary> 老虎機中獎結果 </summary>
	private rFruitLottery mFruitResult;
	/// <summary> 老虎機特殊圖號 </summary>
	private byte mSpecialResult;
	/// <summary> true:特殊圖號開啟 </summary>
	private bool mIsSpetialStage = false;
	/// <summary> 特殊圖號開始等待時間 </summary>
	private float mClearDelayTime = -1f;
	/// <summary> 特殊圖號進入吉寶等待時間 </summary>
	private float mSpecialSetWheelTime = -1f;
	/// <summary> 特殊小鳥索引 </summary>
	private int mSpecialIdx = -1;
	/// <summary> 特殊小鳥移除等待時間 </summary>
	private float mSpecialDelayTime = -1f;

	/// <summary> true:吉寶模式中 </summary>
	private bool mIsGibowStage = false;
	/// <summary> 是否為吉寶模式場次 </summary>
	private bool mIsGibowFailure = false;
	/// <summary> 吉寶圖號 </summary>
	private byte mIntoGibowKind;
	/// <summary> true:離開吉寶模式 </summary>
	private bool mIsExitGibow = true;
	/// <summary> 吉寶模式游戲次數 </summary>
	private byte mBonusCount;

	/// <summary> 玩家手上擁有籌碼 </summary>
	private int mPlayerHaveChip;
	/// <summary> 玩家下注倍數 </summary>
	private byte mBetMultiple = 1;
	/// <summary> 玩家前次下注倍數 </summary>
	private byte mBeforeBetMultiple = 1;
	/// <summary> 玩家本次派彩 </summary>
	private int mTempGoalMoney;

	/// <summary> 玩家本次中獎金額 </summary>
	private ulong mPrizeMoney;
	/// <summary> 玩家本次中獎類別(1:GrandPrize 98:7 99:Bar) </summary>
	private byte mPrizeKind;

	/// <summary> 走獎用計時器 </summary>
	private float mScoreBuckleTime = -11f;
	/// <summary> 走獎用計數器 </summary>
	private byte mGoalPrizeStage;
	/// <summary> 自動開始倒數計時器 </summary>
	private float mAutoStartDelay = -1f;

	/// <summary> 0:表示可以操作 1:表示按下Startup 2:表示收到 Startup 3:已經轉到定位 </summary>
	private byte mSendandRcv;
	/// <summary> 尚未停止轉動轉輪個數 </summary>
	private readonly byte mWheelMaxCount = 9;
	/// <summary> 材質最大數 </summary>
	private readonly byte mMaterialMaxCount = 11;

	/// <summary> 老虎機中獎線計時器 </summary>
	private float mDiamondEffectPos;
	/// <summary> 老虎機特效狀態碼 </summary>
	private byte mEffectStage = 0;
	/// <summary> 開啟中獎特效計時器 </summary>
	private float[] MAct = new float[9];
	/// <summary> 老虎機特效角度 </summary>
	private float mEffectPos;
	/// <summary> 老虎機播放特效等待時間 </summary>
	private float mEffectAct;

	/// <summary> 播放老虎機文字特效狀態碼 </summary>
	private byte mArtWordEffectStage;
	/// <summary> 播放老虎機文字特效等待時間 </summary>
	private float mArtWordAct;

	/// <summary> true:進行強制轉輪中 </summary>
	private bool mWheelForcedStop = false;
	/// <summary> true:自動派彩中 </summary>
	private bool mAutoStop = false;

	/// <summary> 記錄轉輪變化 </summary>
	private int[] mMemPos = new int[9];
	/// <summary> 紀錄轉輪狀態信息 </summary>
	private byte[] mWheelStage = new byte[9];
	/// <summary> 紀錄轉輪角度 </summary>
	private float[] mWheelPos = new float[9];
	/// <summary> 紀錄前次轉輪角度 </summary>
	private float[] mOldWheelPos = new float[9];
	/// <summary> 紀錄出現圖號（停止切換） </summary>
	private byte[] mOldResult = new byte[9];
	/// <summary> 紀錄圖號開啟與否 </summary>
	private byte[] mFruitOnOff = new byte[9];
	/// <summary> 得分項位置可顯示亮燈顏色材質 </summary>
	private Color[] mPrizeLightColor = {
		Color.blue, new Color(1, 0.27058825f, 0, 1), Color.green, new Color(0.54509807f, 0, 1, 1),
		Color.grey, new Color(0.60784316f, 0.41960785f, 0.12156863f, 1), Color.yellow, Color.red,
		Color.white, Color.cyan, Color.magenta
	};

	/// <summary> 玩家額外次數 </summary>
	private byte mBonusNum;
	/// <summary> 老虎機一般吉寶中獎次數 </summary>
	private byte mGibowNum;

	/// <summary> 老虎機單注下注額 </summary>
	private int mSingleMoney;
	/// <summary> 目前老虎機狀態 </summary>
	private bool mIsOffLineStage;

	/// <summary> 轉輪結果貼圖名稱 </summary>
	private string[][] mWheelMatName =
	{
		new string[]{"01_W","02_W","03_W","04_W","05_W","06_W","07_W","08_W","09_W","10_W","11_W"},
		new string[]{"01_down_mt","02_down_mt","03_down_mt","04_down_mt","05_down_mt","06_down_mt","07_down_mt","08_down_mt","09_down_mt","10_down_mt","11_down_mt"},
		new string[]{"01_mt_f","02_mt_f","03_mt_f","04_mt_f","05_mt_f","06_mt_f","07_mt_f","08_mt_f","09_mt_f","10_mt_f","11_mt_f"},
		new string[]{"001_mt","002_mt","003_mt","004_mt","005_mt","006_mt","007_mt","008_mt","009_mt","010_mt","011_mt"},
		new string[]{"001_down_mt","002_down_mt","003_down_mt","004_down_mt","005_down_mt","006_down_mt","007_down_mt","008_down_mt","009_down_mt","010_down_mt","011_down_mt"},
		new string[]{"001_mt_f","002_mt_f","003_mt_f","004_mt_f","005_mt_f","006_mt_f","007_mt_f","008_mt_f","009_mt_f","010_mt_f","011_mt_f","slot_ex_down_0000_mt","slot_ex_down_0000_rb"},
		new string[]{"006_mt_rb","007_mt_rb","008_mt_rb","009_mt_rb","010_mt_rb"}
	};
	/// <summary> 轉輪效果貼圖名稱 </summary>
	private string[][] mEffectMatName =
	{
		new string[]{"MJ_BAR_03m","MJ_BAR_03_1m_BL","MJ_BAR_03_2m_mat","MJ_BAR_03_3m_mat"},
		new string[]{"MJ_BAR_03_1m_BL","MJ_BAR_03_1m_BR","MJ_BAR_03_1m_G"}
	};

	/// <summary> 老虎機排行榜記錄 </summary>
	List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

	/// <summary> UI BannerTexture</summary>
	private UITexture mBannerTexture;

	#region Aud_Button
	/// <summary> 按鈕-退出 </summary>
	private TAudio mAud_Button_Exit;
	/// <summary> 按鈕-停止 </summary>
	private TAudio mAud_Button_Stop;
	/// <summary> 按鈕-單張 </summary>
	private TAudio mAud_Button_Single;
	/// <summary> 按鈕-大量 </summary>
	private TAudio mAud_Button_Max;
	/// <summary> 按鈕-啟動 </summary>
	private TAudio mAud_Button_Start;
	#endregion

	#region Aud_Prize
	/// <summary> 遊戲獲得現金 </summary>
	private TAudio mAud_GetMoney;
	/// <summary> 遊戲獲得JP </summary>
	private TAudio mAud_GetJP;
	/// <summary> 顯示3條全對線 </summary>
	private TAudio mAud_ShowLine;
	/// <summary> 轉輪停止 </summary>
	private TAudio mAud_WheelStop;
	/// <summary> 顯示中獎框(除了3條全對線) </summary>
	private TAudio mAud_OtherPrize;
	/// <summary> 連續中獎線出現進入BONUS期間(非倍數僅顯示，倍數會持續1小段時間) </summary>
	private TAudio mAud_EnterBonus;
	/// <summary> 進入吉寶模式 </summary>
	private TAudio mAud_EnterGibow;
	/// <summary> 進入吉寶模式文字 </summary>
	private TAudio mAud_ArtWord;
	/// <summary> 連線動畫 </summary>
	private TAudio mAud_Bonus1;
	/// <summary> 連線動畫(主要為出現3條全對線、2組以上全對線、一般為只要進入吉寶模式) </summary>
	private TAudio mAud_Bonus2;
	/// <summary> 倍數到達8會出現的特殊鳥轉動時音效 </summary>
	private TAudio mAud_Special;
	/// <summary> 彩虹七圖號特效 </summary>
	private TAudio mAud_RainBow7;
	/// <summary> 一般七圖號特效 </summary>
	private TAudio mAud_Normal7;
	/// <summary> 吉寶進入後退出1~4次所出現的效果音 </summary>
	private TAudio mAud_Gibow1;
	/// <summary> 吉寶進入後退出5~10次所出現的效果音 </summary>
	private TAudio mAud_Gibow2;
	/// <summary> 吉寶進入後退出10次以上所出現的效果音 </summary>
	private TAudio mAud_Gibow3;
	/// <summary> 音樂 </summary>
	private TAudio mAud_Music;
	#endregion
	#endregion

	#region Property

	/// <summary> 取得Ui </summary>
	public TUI_GibowSlot UI { get { return GetUI(); } }

	/// <summary> true:初始化完成 </summary>
	public bool IsInitFinish { get { return mIsInitFinish; } }

	/// <summary> 取得老虎機資訊 </summary>
	public TGibowSlotInfo[] SlotInfo { get { return GetSlotInfo(); } set { SetSlotInfo(value); } }

	/// <summary> 老虎機單注下注額 </summary>
	public int SingleMoney { get { return mSingleMoney; } set { mSingleMoney = value; } }

	/// <summary> 老虎機機台狀態 </summary>
	public bool IsOffLineStage { get { return mIsOffLineStage; } set { mIsOffLineStage = value; } }

	/// <summary> 取得派彩 </summary>
	public int PrizeRate { get { return mFruitResult.Rate; } }

	/// <summary> 取得自動停止設置 </summary>
	public TGibowSlotAutoStop SlotAutoStopInfo { get { return GetSlotAutoStop(); } set { SetSlotAutoStop(value); } }

	/// <summary> 0:表示可以操作 1:表示按下Startup 2:表示收到 Startup 3:已經轉到定位 </summary>
	public byte SendandRcv { get { return mSendandRcv; } set { mSendandRcv = value; } }

	/// <summary> 老虎機目前自動狀態 </summary>
	public bool AutoStop { get { return mAutoStop; } set { mAutoStop = value; } }
	#endregion

	#region Unity function
	/// <summary>
	/// Places and scales the machine under its parent and wraps each audio source under the UI's
	/// Audios node in a TAudio. The clips themselves are attached later by LoadAudio and
	/// LoadAllAudio inside InitSlot, so these fields only gain sounds once that coroutine has run.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		transform.localPosition = new Vector3(63f, -21f, 0f);
		transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		transform.localScale = new Vector3(0.648f, 0.648f, 0.648f);
		// mUI must be set before anything below, because every FindChild path in Awake and
		// InitSlot is resolved against it.
		mUI = GameInfo.UIMgr.GetUI(eUI.GibowSlot);

		#region Aud_Button
		// Button and prize sounds are registered as eAudio.Sound; only mAud_Music, the last one,
		// is registered as eAudio.Music.
		mAud_Button_Exit = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Button_Exit"), eAudio.Sound);
		mAud_Button_Stop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Button_Stop"), eAudio.Sound);
		mAud_Button_Single = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Button_Single"), eAudio.Sound);
		mAud_Button_Max = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Button_Max"), eAudio.Sound);
		mAud_Button_Start = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Button_Start"), eAudio.Sound);
		#endregion

		#region Aud_Prize
		mAud_GetMoney = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_GetMoney"), eAudio.Sound);
		mAud_GetJP = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_GetJP"), eAudio.Sound);
		mAud_ShowLine = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_ShowLine"), eAudio.Sound);
		mAud_WheelStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_WheelStop"), eAudio.Sound);
		mAud_OtherPrize = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_OtherPrize"), eAudio.Sound);
		mAud_EnterBonus = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_EnterBonus"), eAudio.Sound);
		mAud_EnterGibow = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_EnterGibow"), eAudio.Sound);
		mAud_ArtWord = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
		mAud_Bonus1 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Bonus1"), eAudio.Sound);
		mAud_Bonus2 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Bonus2"), eAudio.Sound);
		mAud_Special = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Special"), eAudio.Sound);
		mAud_RainBow7 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_RainBow7"), eAudio.Sound);
		mAud_Normal7 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Normal7"), eAudio.Sound);
		mAud_Gibow1 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Gibow1"), eAudio.Sound);
		mAud_Gibow2 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Gibow2"), eAudio.Sound);
		mAud_Gibow3 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Gibow3"), eAudio.Sound);
		mAud_Music = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_GibowSlot/InfoContainer/Audios/Aud_Music"), eAudio.Music);
		#endregion

		// Layout and asset loading run as a coroutine across several frames; Update stays idle
		// until it sets mIsInitFinish at its end.
		StartCoroutine(InitSlot());

	}
	/// <summary>
	/// Empty override, so this class runs no Start logic; all setup is in Awake and InitSlot.
	/// </summary>
	protected override void Start()
	{
	}
	protected override void Update()
	{
		// Until InitSlot finishes, the reel, material and effect arrays may still be null, so
		// nothing below may run yet.
		if (!mIsInitFinish)
			return;

		base.Update();
		// Order per frame: effect and payout timers first, then the START, RUNNING and END
		// handlers, each of which returns at once unless mStage matches it.
		ShowAnyEffect();
		DoStartRun();
		DoRunning();
		DoEnd();
	}
	/// <summary>
	/// No-op; button clicks reach Button_Click through the handlers registered in InitSlot.
	/// </summary>
	private void OnClick()
	{
	}
	/// <summary>
	/// Releases every TAudio created in Awake; this list must stay in step with Awake whenever a
	/// sound is added or removed.
	/// </summary>
	private void OnDestroy()
	{
		#region Aud_Button
		mAud_Button_Exit.Free();
		mAud_Button_Stop.Free();
		mAud_Button_Single.Free();
		mAud_Button_Max.Free();
		mAud_Button_Start.Free();
		#endregion

		#region Aud_Prize
		mAud_GetMoney.Free();
		mAud_GetJP.Free();
		mAud_ShowLine.Free();
		mAud_WheelStop.Free();
		mAud_OtherPrize.Free();
		mAud_EnterBonus.Free();
		mAud_EnterGibow.Free();
		mAud_ArtWord.Free();
		mAud_Bonus1.Free();
		mAud_Bonus2.Free();
		mAud_Special.Free();
		mAud_RainBow7.Free();
		mAud_Normal7.Free();
		mAud_Gibow1.Free();
		mAud_Gibow2.Free();
		mAud_Gibow3.Free();
		mAud_Music.Free();
		#endregion
	}
	#endregion

	#region initial function
	/// <summary> 起始並初始化遊戲 </summary>
	protected override void Init()
	{
	}
	/// <summary> 佈置老虎機 </summary>
	private IEnumerator InitSlot()
	{
		// Reel arrays are sized by mWheelMaxCount (9 reels) and material arrays by
		// mMaterialMaxCount (11 faces per reel strip).
		mSlotWheel = new GameObject[mWheelMaxCount];
		mWheelTransform = new Transform[mWheelMaxCount];
		mWheelMesh = new MeshRenderer[mWheelMaxCount];
		mGoalFrame = new GameObject[mWheelMaxCount];
		mSpecialFrame = new GameObject[mWheelMaxCount];
		mWheelVal = new byte[mWheelMaxCount][];
		// Only eight multiplier labels and eight gold line effects exist, one per win line of the
		// 3×3 grid checked in CheckLine.
		mGoalLight_Lb = new UILabel[mWheelMaxCount - 1];
		mBaseMat = new Material[mMaterialMaxCount];
		mBaseMat_D = new Material[mMaterialMaxCount];
		mBaseMat_H = new Material[mMaterialMaxCount];
		mBaseBonusMat = new Material[mMaterialMaxCount];
		mBaseBonusMat_D = new Material[mMaterialMaxCount];
		// The highlight set has 13 slots: the 11 symbol faces plus the two extra names at the end
		// of mWheelMatName[5]. GetFruitMat and the Rush reel layout use indexes 11 and 12 as
		// fallback faces.
		mBaseBonusMat_H = new Material[mMaterialMaxCount + 2];
		// Five Rush faces, one for each of symbols 6 to 10; ShowGibowEffect indexes this array
		// with the symbol minus 6.
		mBaseBonusMat_RB = new Material[5];
		mResultMat = new Material[mMaterialMaxCount];
		mSevenEffectObj = new GameObject[2];
		mSevenTransform = new Transform[2];
		mBarEffectObj = new GameObject[3];
		mBarTransform = new Transform[3];
		mBarObjMesh = new MeshRenderer[3];
		mBarMat = new Material[4];
		mBarColorMat = new Material[3];
		mSlotMat = new Material[5];
		mUprightLightMat = new Material[2];
		mFruitResult = new rFruitLottery(true);
		// Material slots 0 to 4 of this machine mesh mirror mSlotMat; slot 0 carries the base
		// texture and slots 2 to 4 carry the lights.
		mSlotMesh = mUI.FindChild("Item_GibowSlot/slot_01h").GetComponent<MeshRenderer>();
		mJPInfo = new TGibowJPInfo();
		mLineEffectObj_Gold = new GameObject[mWheelMaxCount - 1];

		mDiamondEffectObj = mUI.FindChild("Item_GibowSlot/diamond").gameObject;
		mDiamondEffectObj.SetActive(false);
		mDiamondTransform = mDiamondEffectObj.transform;

		// LoadMatWheel must finish first, because the reel loop below reads mBaseMat to dress each
		// reel.
		yield return StartCoroutine( LoadMatWheel() );

		#region 中獎圖號3D裝置
		//777 組件
		for (int i = 0; i < 2; i++)
		{
			// The two seven effects are named 777_01h and 777_02h; Show3DEffect turns on index 0
			// for stage 1 and index 1 for stage 2.
			mSevenEffectObj[i] = mUI.FindChild("Item_GibowSlot/777_0" + (i + 1) + "h").gameObject;
			mSevenEffectObj[i].SetActive(false);
			mSevenTransform[i] = mSevenEffectObj[i].transform;
		}
		//BAR 組件
		for (int i = 0; i < 3; i++)
		{
			// Show3DEffect turns on the first one, two or three of these BAR objects for stages 3,
			// 4 and 5.
			mBarEffectObj[i] = mUI.FindChild("Item_GibowSlot/BAR_0" + (i + 1) + "h").gameObject;
			mBarEffectObj[i].SetActive(false);
			mBarTransform[i] = mBarEffectObj[i].transform;
			mBarObjMesh[i] = mBarEffectObj[i].GetComponent<MeshRenderer>();
		}
		//預設外框材質關閉彩燈
		for (int i = 2; i < 5; i++)
		{
			// Slots 2 and 3 start with _R=1, _G=0, _B=0 and slot 4 with _R=0, _G=0, _B=1;
			// ShowPrizeLight(0) at the end of setup sets them again.
			if (i != 4)
			{
				mSlotMesh.materials[i].SetFloat("_R", 1);
				mSlotMesh.materials[i].SetFloat("_G", 0);
				mSlotMesh.materials[i].SetFloat("_B", 0);
			}
			else if (i == 4)
			{
				mSlotMesh.materials[i].SetFloat("_R", 0);
				mSlotMesh.materials[i].SetFloat("_G", 0);
				mSlotMesh.materials[i].SetFloat("_B", 1);
			}
		}
		#endregion
		// SetPrize animates this counter toward the diamond prize value.
		mNum_DiamondPrize = mUI.FindChild("Panel_GibowSlot/SlotContainer/DiamondPrize").AddComponent<OUINum>();
		mNum_DiamondPrize.Init("", eNumKind.LITE, 18, 0);

		//額外贈送
		mRushBonus = mUI.FindChild("Panel_GibowSlot/SlotContainer/Rush" + GameInfo.RoleMgr.LanguageString);
		mRushBonus.transform.localScale = Vector3.one;
		//額外回合
		mBonus = mUI.FindChild("Panel_GibowSlot/SlotContainer/Bonus");
		//一般模式：吉寶玩法發生
		mGibowArtWord = mUI.FindChild("Panel_GibowSlot/SlotContainer/GibowArdWord" + GameInfo.RoleMgr.LanguageString);
		//特殊模式：吉寶玩法發生
		mSPGibowArtWord = mUI.FindChild("Panel_GibowSlot/SlotContainer/SPGibowArdWord" + GameInfo.RoleMgr.LanguageString);

		mGetMoneyArt = mUI.FindChild("Panel_GibowSlot/SlotContainer/GetMoneyArt");

		// Each banner shows its count through a child named Number, which gets its own OUINum.
		mNum_RushBonus = mRushBonus.transform.Find("Number").gameObject.AddComponent<OUINum>();
		mNum_Bonus = mBonus.transform.Find("Number").gameObject.AddComponent<OUINum>();
		mNum_GetMoneyArt = mGetMoneyArt.transform.Find("Number").gameObject.AddComponent<OUINum>();

		mNum_RushBonus.Init("Delivery times", eNumKind.ALL, 0, 0);
		mNum_Bonus.Init("BONUSX", eNumKind.ALL, 0, 0);
		mNum_GetMoneyArt.Init("Get gold", eNumKind.HIDE, 0, 0);

		// Every banner starts at zero scale; ShowArtWordEffect grows them with TweenScale, and
		// DoRecord and step 8 shrink them back to zero.
		mRushBonus.transform.localScale = new Vector3(0, 0, 0);
		mBonus.transform.localScale = new Vector3(0, 0, 0);
		mGibowArtWord.transform.localScale = new Vector3(0, 0, 0);
		mSPGibowArtWord.transform.localScale = new Vector3(0, 0, 0);
		mGetMoneyArt.transform.localScale = new Vector3(0, 0, 0);

		for (int i = 0; i < mWheelMaxCount; i++)
		{
			// Reel, win frame, multiplier label and special frame objects are found by names
			// numbered 1 to 9.
			mSlotWheel[i] = mUI.FindChild("Item_GibowSlot/whell_01h_" + (i + 1)).gameObject;

			mGoalFrame[i] = mUI.FindChild("Item_GibowSlot/bar_0" + (i + 1)).gameObject;
			mGoalFrame[i].SetActive(false);
			// Only eight multiplier labels exist, so the ninth reel skips this.
			if (i < 8)
			{
				mGoalLight_Lb[i] = mUI.FindChild("Panel_GibowSlot/SlotContainer/font_b" + (i + 1)).GetComponent<UILabel>();
				mGoalLight_Lb[i].text = "1";
			}

			mSpecialFrame[i] = mUI.FindChild("Panel_GibowSlot/SlotContainer/to_0" + (i + 1)).gameObject;
			mSpecialFrame[i].SetActive(false);

			mWheelTransform[i] = mSlotWheel[i].transform;
			mWheelMesh[i] = mSlotWheel[i].GetComponent<MeshRenderer>();
			mWheelVal[i] = new byte[mMaterialMaxCount];
			// Fills mWheelVal[i] with symbols 1 to 11 in random order, one per face.
			RandomSlotNdx(i);

			// At start mWheelPos is 0, so face (0 + 2) % 11 = 2 is the visible one; its symbol
			// seeds both the shown result and mOldResult, which the next spin keeps on the visible
			// face.
			mOldResult[i] = mFruitResult.Lottery[i] = mWheelVal[i][2];
			for (int j = 0; j < mMaterialMaxCount; j++)
				mResultMat[j] = mBaseMat[mWheelVal[i][j] - 1];
			mWheelMesh[i].materials = mResultMat;
		}
		// Puts the frame lights into their idle look before play starts.
		ShowPrizeLight(0);

		// 註冊主選單按鈕
		for (byte i = 0; i < 4; i++)
			mUI.OnUIClick("Panel_GibowSlot/SlotContainer/Button_0" + (i + 1), Button_Click, (byte)(i + 1));

		mQuate = Quaternion.identity;

		BoxCollider lButtonCollider = gameObject.AddComponent<BoxCollider>();
		lButtonCollider.isTrigger = true;
		lButtonCollider.center = new Vector3(0f, 125f, 0f);
		// Trigger collider over the machine body, centred 125 units up and 850 × 1150 units in
		// size.
		lButtonCollider.size = new Vector3(850f, 1150f, 3f);

		LoadPrizeRecord();
		// Assigning through the property calls SetSlotAutoStop, which resets BonusTime, CycleTime
		// and CoinTime and sets mAutoStop from QuickStop.
		SlotAutoStopInfo = new TGibowSlotAutoStop();

		// Each yield waits for its bundle, so the top light, the gold lines and the full-prize
		// frame are all in place before mIsInitFinish is set.
		yield return StartCoroutine( Load_TopLight("Effect_TopLight") );
		yield return StartCoroutine( Load_GoldLine("Effect_Line_Gold") );
		yield return StartCoroutine( Load_AllPrizeFrame("Effect_AllPrizeFrame") );

		// 載入背景音樂
		yield return StartCoroutine( LoadAudio("Aud_Background", "BG_002") );

		// (相關音效播放類別初始化)
		yield return StartCoroutine( LoadAllAudio("Aud_Button") );

		// (相關音效播放類別初始化)
		yield return StartCoroutine( LoadAllAudio("Aud_Prize") );

		// (設置籌碼噴射的遊戲專屬參數)
		SetGoldJumpData();

		// Builds the auto button's parent path by turning the UI name into the panel name; for
		// example a UIName of UI_GibowSlot gives Panel_GibowSlot/InfoContainer/Button_Auto.
		yield return StartCoroutine(LoadAutoArt(mUI.UIName.Replace( "UI", "Panel" ) + "/InfoContainer/Button_Auto", "Effect_Auto"));

		// Set last, so Update starts the game loop only after every awaited load above has
		// finished.
		mIsInitFinish = true;
	}
	private IEnumerator LoadAutoArt(string vparent, string veffectName)
	{
		// The effect is loaded under vparent first, then found by name and hidden; SetIsAuto shows
		// it while auto play is on.
		yield return StartCoroutine(Load_AutoEffect(vparent, veffectName));
		mAutoArt = mUI.FindChild(vparent + "/" + veffectName);
		mAutoArt.SetActive(false);
	}
	private IEnumerator SetPic()
	{
		// 佈置文字
		if (GameInfo.LangKind != 1)
		{
			mUI.FindChild("Panel_GibowSlot/SlotContainer/GetMoneyArt/TextSprite").GetComponent<UISprite>().spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
			for (int i = 0; i < 4; i++)
			{
				// For i = 0 this gives slot_a01_01h, then the language suffix is appended.
				string mButtonName = string.Format("slot_a01_0{0}h", i + 1);
				mUI.FindChild("Panel_GibowSlot/SlotContainer/Button_0" + (i + 1) + "/Background").GetComponent<UISprite>().spriteName = mButtonName + GameInfo.RoleMgr.LanguageString;
				mUI.FindChild("Panel_GibowSlot/SlotContainer/Button_0" + (i + 1)).GetComponent<UIButton>().normalSprite = mButtonName + GameInfo.RoleMgr.LanguageString;
			}
		}
		// The base texture loads only after the sprites are switched.
		yield return StartCoroutine( LoadBase() );
	}
	/// <summary> 佈置老虎機 </summary>
	private IEnumerator LoadBase()
	{
		TResObject vObject = new TResObject();
		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GibowSlot/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(path, "Mat_GibowBase", "slot_f01h" + GameInfo.RoleMgr.LanguageString, vObject));
		// The new texture is copied into mSlotMat[0] as well, so later reassignments of mSlotMat
		// (ShowPrizeLight, SetTopLight) keep it instead of bringing back the old one.
		mSlotMesh.materials[0].mainTexture = vObject.Obj as Texture;
		mSlotMat[0].mainTexture = mSlotMesh.materials[0].mainTexture;
		vObject.Dispose();
	}
	/// <summary> 佈置Banner </summary>
	private IEnumerator LoadBanner()
	{
		TResObject vObject = new TResObject();
		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(path, "Mat_Banner", "Banner_1", vObject));
		// 設置banner圖
		if (vObject.Obj != null)
		{
			mBannerTexture.mainTexture = vObject.Obj as Texture;
			mBannerTexture.gameObject.SetActive(true);

		}
		vObject.Dispose();
	}
	private IEnumerator LoadAudio(string vName, string vAudioName)
	{
		TResObject vObject = new TResObject();
		// The audio bundle name is derived from the UI's game type, so this game's clips come from
		// its own bundle.
		string myBundleName = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
		yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(myBundleName, vName, vAudioName, vObject));
		// Only Aud_Background is handled. Its clip loops and starts playing at once; when nothing
		// loads, the clip is cleared and the music stays silent.
		if (vName == "Aud_Background")
		{
			// 有取到資料時
			if (vObject.Obj != null)
			{
				mAud_Music.clip = vObject.Obj as AudioClip;
				mAud_Music.playOnAwake = false;
				mAud_Music.loop = true;
				mAud_Music.Play();
			}
			// 沒有取到資料時
			else
			{
				mAud_Music.clip = null;
			}
		}
		vObject.Dispose();
	}
	private IEnumerator LoadAllAudio(string vName)
	{
		TResObject vObject = new TResObject();
		string myBundleName = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(myBundleName, vName, vObject));
		// Matches loaded clips to TAudio fields by name, each one-shot and not playing on awake.
		// Clips with other names are ignored, and a name that never arrives leaves that TAudio's
		// clip unchanged.
		if (vName == "Aud_Button")
		{
			if (vObject.Objs != null)
				for (int i = 0; i < vObject.Objs.Length; i++)
				{
					if (vObject.Objs[i].name == "BTN_001")
					{
						mAud_Button_Exit.clip = vObject.Objs[i] as AudioClip;
						mAud_Button_Exit.playOnAwake = false;
						mAud_Button_Exit.loop = false;
					}
					if (vObject.Objs[i].name == "BTN_002")
					{
						mAud_Button_Single.clip = vObject.Objs[i] as AudioClip;
						mAud_Button_Single.playOnAwake = false;
						mAud_Button_Single.loop = false;
					}
					if (vObject.Objs[i].name == "BTN_003")
					{
						mAud_Button_Max.clip = vObject.Objs[i] as AudioClip;
						mAud_Button_Max.playOnAwake = false;
						mAud_Button_Max.loop = false;
					}
					if (vObject.Objs[i].name == "BTN_004")
					{
						mAud_Button_Stop.clip = vObject.Objs[i] as AudioClip;
						mAud_Button_Stop.playOnAwake = false;
						mAud_Button_Stop.loop = false;
					}
					if (vObject.Objs[i].name == "BTN_005")
					{
						mAud_Button_Start.clip = vObject.Objs[i] as AudioClip;
						mAud_Button_Start.playOnAwake = false;
						mAud_Button_Start.loop = false;
					}
				}
		}
		// Prize sounds follow the same name-to-field matching as the button sounds above.
		if (vName == "Aud_Prize")
		{
			if (vObject.Objs != null)
				for (int i = 0; i < vObject.Objs.Length; i++)
				{
					if (vObject.Objs[i].name == "PZ_026")
					{
						mAud_GetJP.clip = vObject.Objs[i] as AudioClip;
						mAud_GetJP.playOnAwake = false;
						mAud_GetJP.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_027")
					{
						mAud_GetMoney.clip = vObject.Objs[i] as AudioClip;
						mAud_GetMoney.playOnAwake = false;
						mAud_GetMoney.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_011")
					{
						mAud_ShowLine.clip = vObject.Objs[i] as AudioClip;
						mAud_ShowLine.playOnAwake = false;
						mAud_ShowLine.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_013")
					{
						mAud_WheelStop.clip = vObject.Objs[i] as AudioClip;
						mAud_WheelStop.playOnAwake = false;
						mAud_WheelStop.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_014")
					{
						mAud_OtherPrize.clip = vObject.Objs[i] as AudioClip;
						mAud_OtherPrize.playOnAwake = false;
						mAud_OtherPrize.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_021")
					{
						mAud_EnterBonus.clip = vObject.Objs[i] as AudioClip;
						mAud_EnterBonus.playOnAwake = false;
						mAud_EnterBonus.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_022")
					{
						mAud_ArtWord.clip = vObject.Objs[i] as AudioClip;
						mAud_ArtWord.playOnAwake = false;
						mAud_ArtWord.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_023")
					{
						mAud_Bonus1.clip = vObject.Objs[i] as AudioClip;
						mAud_Bonus1.playOnAwake = false;
						mAud_Bonus1.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_024")
					{
						mAud_Bonus2.clip = vObject.Objs[i] as AudioClip;
						mAud_Bonus2.playOnAwake = false;
						mAud_Bonus2.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_025")
					{
						mAud_EnterGibow.clip = vObject.Objs[i] as AudioClip;
						mAud_EnterGibow.playOnAwake = false;
						mAud_EnterGibow.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_028")
					{
						mAud_RainBow7.clip = vObject.Objs[i] as AudioClip;
						mAud_RainBow7.playOnAwake = false;
						mAud_RainBow7.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_029")
					{
						mAud_Normal7.clip = vObject.Objs[i] as AudioClip;
						mAud_Normal7.playOnAwake = false;
						mAud_Normal7.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_034")
					{
						mAud_Special.clip = vObject.Objs[i] as AudioClip;
						mAud_Special.playOnAwake = false;
						mAud_Special.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_035")
					{
						mAud_Gibow1.clip = vObject.Objs[i] as AudioClip;
						mAud_Gibow1.playOnAwake = false;
						mAud_Gibow1.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_036")
					{
						mAud_Gibow2.clip = vObject.Objs[i] as AudioClip;
						mAud_Gibow2.playOnAwake = false;
						mAud_Gibow2.loop = false;
					}
					if (vObject.Objs[i].name == "PZ_037")
					{
						mAud_Gibow3.clip = vObject.Objs[i] as AudioClip;
						mAud_Gibow3.playOnAwake = false;
						mAud_Gibow3.loop = false;
					}
				}
		}
		// The resource holder is disposed after its clips have been handed to the TAudio fields.
		vObject.Dispose();
	}
	private IEnumerator Load_AllPrizeFrame(string vName)
	{
		TResObject vObj = new TResObject();
		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GibowSlot/UIs/Effects/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(path, vName, vObj, false, true));
		// The bundle object is kept in the field only when it is a GameObject; otherwise the field
		// ends up null.
		if ((mAllPrizeFrameObj = vObj.Obj as GameObject) != null)
		{
			// Local position, rotation and scale are saved before reparenting and restored after.
			// Setting the parent alone keeps world placement, which would change the prefab's
			// authored local layout under the UI shell.
			Vector3 mPos = mAllPrizeFrameObj.transform.localPosition;
			Vector3 mRot = mAllPrizeFrameObj.transform.localEulerAngles;
			Vector3 mSca = mAllPrizeFrameObj.transform.localScale;
			mAllPrizeFrameObj.transform.parent = mUI.Shell.Transform;
			mAllPrizeFrameObj.transform.localPosition = mPos;
			mAllPrizeFrameObj.transform.localEulerAngles = mRot;
			mAllPrizeFrameObj.transform.localScale = mSca;
			// sortingOrder 1 draws the frame above renderers left at order 0 in the same sorting
			// layer.
			mAllPrizeFrameObj.GetComponent<Renderer>().sortingOrder = 1;
			// Hidden until CheckLine shows it for a full board, nine sevens or nine BARs.
			mAllPrizeFrameObj.SetActive(false);
		}
		vObj.Dispose();
	}
	private IEnumerator Load_Lightning(string vName)
	{
		TResObject vObj = new TResObject();
		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GibowSlot/UIs/Effects/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(path, vName, vObj, false, true));
		// Unlike the other effects, the lightning is not hidden after loading; ShowPrizeLight
		// destroys it in normal mode and loads it again in the other kinds.
		mLightningObj = vObj.Obj as GameObject;
		if (mLightningObj != null)
		{
			Vector3 mPos = mLightningObj.transform.localPosition;
			Vector3 mRot = mLightningObj.transform.localEulerAngles;
			Vector3 mSca = mLightningObj.transform.localScale;
			mLightningObj.transform.parent = mUI.Shell.Transform;
			mLightningObj.transform.localPosition = mPos;
			mLightningObj.transform.localEulerAngles = mRot;
			mLightningObj.transform.localScale = mSca;
			mLightningObj.GetComponent<Renderer>().sortingOrder = 1;
		}
		vObj.Dispose();
	}
	private IEnumerator Load_TopLight(string vName)
	{
		TResObject vObj = new TResObject();
		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GibowSlot/UIs/Effects/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(path, vName, vObj, false, true));
		mTopLightObj = vObj.Obj as GameObject;
		if (mTopLightObj != null)
		{
			Vector3 mPos = mTopLightObj.transform.localPosition;
			Vector3 mRot = mTopLightObj.transform.localEulerAngles;
			Vector3 mSca = mTopLightObj.transform.localScale;
			mTopLightObj.transform.parent = mUI.Shell.Transform;
			mTopLightObj.transform.localPosition = mPos;
			mTopLightObj.transform.localEulerAngles = mRot;
			mTopLightObj.transform.localScale = mSca;
			mTopLightObj.GetComponent<Renderer>().sortingOrder = 1;
			// Hidden until SetTopLight shows it for a win.
			mTopLightObj.SetActive(false);
		}
		vObj.Dispose();
	}
	private IEnumerator Load_GoldLine(string vName)
	{
		TResObject vObj = new TResObject();
		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GibowSlot/UIs/Effects/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(path, vName, vObj, false, true));
		GameObject mag = vObj.Obj as GameObject;
		if (mag != null)
		{
			Vector3 mPos = mag.transform.localPosition;
			Vector3 mRot = mag.transform.localEulerAngles;
			Vector3 mSca = mag.transform.localScale;
			mag.transform.parent = mUI.Shell.Transform;
			mag.transform.localPosition = mPos;
			mag.transform.localEulerAngles = mRot;
			mag.transform.localScale = mSca;
			mag.GetComponent<Renderer>().sortingOrder = 1;
			for (int i = 0; i < 8; i++)
			{
				// Children named 1 to 8 become the eight line effects, in the same order as the
				// line table in CheckLine.
				mLineEffectObj_Gold[i] = mag.transform.Find((i + 1).ToString()).gameObject;
				mLineEffectObj_Gold[i].SetActive(false);
			}
		}
		vObj.Dispose();
	}
	/// <summary> 顯示Effect </summary>
	private IEnumerator Load_Effect(string vName, float vTime)
	{
		TResObject vObj = new TResObject();
		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GibowSlot/UIs/Effects/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(path, vName, vObj, false, true));
		GameObject mag = vObj.Obj as GameObject;
		if (mag != null)
		{
			Vector3 mPos = mag.transform.localPosition;
			Vector3 mRot = mag.transform.localEulerAngles;
			Vector3 mSca = mag.transform.localScale;
			mag.transform.parent = mUI.Shell.Transform;
			mag.transform.localPosition = mPos;
			mag.transform.localEulerAngles = mRot;
			mag.transform.localScale = mSca;
			mag.GetComponent<Renderer>().sortingOrder = 1;
			// Delayed Destroy removes this one-shot effect vTime seconds after it loads; DoEffect
			// is its entry point.
			Destroy(mag, vTime);
		}
		vObj.Dispose();
	}
	/// <summary> 佈置及修改Material </summary>
	private IEnumerator LoadMatWheel()
	{
		TResObject vObject = new TResObject();

		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/GibowSlot/Mats/";
		// Loads every material in the Mat_Wheel bundle into vObject.Objs.
		yield return StartCoroutine(GameInfo.DataMgr.LoadAllMat(path, "Mat_Wheel", vObject));

		// The three BAR colour materials are switched to this plain unlit shader.
		Shader mShader = Shader.Find("Unlit/Texture");
		string[] slotMatName = { "slot_f01h_mat", "slot_f02h_mat", "slot_a02h_mat", "slot_a01h_mat", "slot_a03h_mat" };
		// Each loaded material is compared by name against every table and stored where it
		// matches, so the order in which materials arrive does not matter.
		for (int i = 0; i < vObject.Objs.Length; i++)
		{
			// The two upright light materials both get the flicking shader; ShowPrizeLight and
			// SetTopLight swap between them in slot 4.
			if (vObject.Objs[i].name == slotMatName[4])
			{
				mUprightLightMat[0] = vObject.Objs[i] as Material;
				mUprightLightMat[0].shader = Shader.Find("Custom/Flicking");
			}
			if (vObject.Objs[i].name == "slot_a03h_mat_a")
			{
				mUprightLightMat[1] = vObject.Objs[i] as Material;
				mUprightLightMat[1].shader = Shader.Find("Custom/Flicking");
			}
			for (int j = 0; j < 5; j++)
				if (vObject.Objs[i].name == slotMatName[j])
				{
					mSlotMat[j] = vObject.Objs[i] as Material;
					// Slots 2 to 4 get the flicking shader, whose _R, _G, _B and _Speed1 floats
					// the light code drives; slots 0 and 1 keep their own shader.
					if (j >= 2)
						mSlotMat[j].shader = Shader.Find("Custom/Flicking");
				}
			// Assigned on every pass, so after the last pass the mesh carries every matched
			// machine material.
			mSlotMesh.materials = mSlotMat;

			for (int j = 0; j < mMaterialMaxCount; j++)
			{
				if (vObject.Objs[i].name == mWheelMatName[0][j])
				{
					mBaseMat[j] = vObject.Objs[i] as Material;
				}
				if (vObject.Objs[i].name == mWheelMatName[1][j])
				{
					mBaseMat_D[j] = vObject.Objs[i] as Material;
				}
				if (vObject.Objs[i].name == mWheelMatName[2][j])
				{
					mBaseMat_H[j] = vObject.Objs[i] as Material;
				}
				// Only five Rush faces exist, so the match against mWheelMatName[6] stops at index
				// 4.
				if (j < 5)
				{
					if (vObject.Objs[i].name == mWheelMatName[6][j])
					{
						mBaseBonusMat_RB[j] = vObject.Objs[i] as Material;
					}
				}
			}
			// This loop runs to 13 for the highlight set; the plain and dark bonus sets stop at
			// 11.
			for (int j = 0; j < mMaterialMaxCount + 2; j++)
			{
				if (j < mMaterialMaxCount)
				{
					if (vObject.Objs[i].name == mWheelMatName[3][j])
					{
						mBaseBonusMat[j] = vObject.Objs[i] as Material;
					}
					if (vObject.Objs[i].name == mWheelMatName[4][j])
					{
						mBaseBonusMat_D[j] = vObject.Objs[i] as Material;
					}
				}
				if (vObject.Objs[i].name == mWheelMatName[5][j])
				{
					mBaseBonusMat_H[j] = vObject.Objs[i] as Material;
				}
			}

			for (int j = 0; j < 4; j++)
			{
				if (vObject.Objs[i].name == mEffectMatName[0][j])
				{
					mBarMat[j] = vObject.Objs[i] as Material;
				}
			}
			for (int j = 0; j < 3; j++)
			{
				if (vObject.Objs[i].name == mEffectMatName[1][j])
				{
					// CheckLine later copies one of these colour materials into mBarMat[1] to tint
					// the BAR effect.
					mBarColorMat[j] = vObject.Objs[i] as Material;
					mBarColorMat[j].shader = mShader;
				}
			}
		}
		vObject.Dispose();
	}
	/// <summary> 讀取得獎紀錄 </summary>
	private void LoadPrizeRecord()
	{
	}
	/// <summary> 存入得獎紀錄 </summary>
	private void SavePrizeRecord()
	{
	}
	#endregion

	#region Debug Function
	/// <summary> Debug用開始轉動 </summary>
	public void DebugStartSlot()
	{
		// Offline spin: no network message is sent. The stage goes to START and the result is
		// filled with random symbols 1 to 11 (the int upper bound 12 is exclusive).
		mStage = Const_Gibow.SlotStage.ESLOT_II_START;
		ShowPrizeLight(0);
		mSendandRcv = 2;
		mOldGameKind = mGameKind;
		string mDebug = "Wheel  ";
		for (int i = 0; i < mWheelMaxCount; i++)
		{
			mFruitResult.Lottery[i] = (byte)UnityEngine.Random.Range(1, 12);
			mDebug += mFruitResult.Lottery[i] + ",";
		}
		Debug.Log(mDebug);
		// Setting 3 right away tells TickWheel the result has arrived, so the reels may land as
		// soon as their spin-up ends.
		mSendandRcv = 3;
	}
	/// <summary> true:自動轉動  false:停止自動 </summary>
	public bool DebugAutoStage(byte iKind)
	{
		// Kind 0 reports the auto-play flag; any other value reports the quick-stop flag.
		if (iKind == 0)
		{
			return IsAuto;
		}
		else
		{
			return mAutoStop;
		}
	}
	#endregion

	#region logic function
	/// <summary> 重新指定組數資訊 </summary>
	private void RandomSlotNdx(int ndx, byte Rv = 0)
	{
		// Builds an 11-face strip holding each symbol once. With Rv non-zero, Rv is first pinned
		// to the face visible now and then skipped in the fill, so the reel starts turning without
		// the shown symbol changing.
		int i, j;
		for (j = 0; j < mMaterialMaxCount; j++)
		{
			// Zero marks a free face; the fill below only writes into zeros.
			mWheelVal[ndx][j] = 0;
		}

		if (Rv != 0)
		{
			// The visible face is two past the position; for example mWheelPos 3.4 with Rv 5 puts
			// 5 at face 5, and symbol 5 is then skipped in the fill.
			j = ((int)mWheelPos[ndx] + 2) % mMaterialMaxCount;
			if (Rv != 12)
			{
				mWheelVal[ndx][j] = Rv;
			}
			else
			{
				// A value of 12 is stored as symbol 1, the same mapping GetFruitMat uses for value
				// 12 with kind 6.
				mWheelVal[ndx][j] = 1;
			}

		}
		for (int k = 0; k < mMaterialMaxCount; k++)
		{
			if (Rv == 0 || (k + 1) != Rv)
			{
				// Linear probe from a random start; for example a start of 9 with faces 9 and 10
				// taken lands on face 0.
				i = UnityEngine.Random.Range(0, mMaterialMaxCount);
				for (int x = 0; x < mMaterialMaxCount; x++)
				{
					j = (i + x) % mMaterialMaxCount;
					if (mWheelVal[ndx][j] == 0)
					{
						mWheelVal[ndx][j] = (byte)(k + 1);
						break;
					}
				}
			}
		}
	}
	/// <summary> 清除遊戲特效 </summary>
	private void ResetActorHidden()
	{
		// Hides the win frames, line effects and full-prize frame, and stops every prize sound;
		// button sounds and music keep playing.
		for (int i = 0; i < mWheelMaxCount; i++)
		{
			mGoalFrame[i].SetActive(false);
			if (i < 8)
			{
				mLineEffectObj_Gold[i].SetActive(false);
			}
			mAllPrizeFrameObj.SetActive(false);
		}
		mAud_GetMoney.Stop();
		mAud_GetJP.Stop();
		mAud_ShowLine.Stop();
		mAud_OtherPrize.Stop();
		mAud_EnterBonus.Stop();
		mAud_EnterGibow.Stop();
		mAud_ArtWord.Stop();
		mAud_Bonus1.Stop();
		mAud_Bonus2.Stop();
		mAud_Special.Stop();
		mAud_RainBow7.Stop();
		mAud_Normal7.Stop();
		mAud_Gibow1.Stop();
		mAud_Gibow2.Stop();
		mAud_Gibow3.Stop();
	}
	/// <summary> 組中獎框線 </summary>
	/// <param name="aKind">0:取消線 1:等待完成</param>
	private void ShowPrizeLight(byte aKind)
	{
		// Kind 0 puts the frame lights back to their idle look; any other value calls SetTopLight
		// for the win look.
		if (aKind == 0)
		{
			// Puts the first upright material back in slot 4, undoing SetTopLight's swap to the
			// second one.
			mSlotMat[4] = mUprightLightMat[0];
			mSlotMesh.materials = mSlotMat;
			for (int i = 2; i < 5; i++)
			{
				// Each slot starts at speed 0; slot 3 is then set to speed 20 and white, while
				// slot 2 stays still and red.
				mSlotMesh.materials[i].SetFloat("_Speed1", 0);
				if (i != 4)
				{
					if (i == 3)
					{
						mSlotMesh.materials[i].SetFloat("_Speed1", 20);
						mSlotMesh.materials[i].SetFloat("_R", 1);
						mSlotMesh.materials[i].SetFloat("_G", 1);
						mSlotMesh.materials[i].SetFloat("_B", 1);
						if (mTopLightObj != null)
							mTopLightObj.SetActive(false);
					}
					else
					{
						mSlotMesh.materials[i].SetFloat("_R", 1);
						mSlotMesh.materials[i].SetFloat("_G", 0);
						mSlotMesh.materials[i].SetFloat("_B", 0);
					}
				}
				else if (i == 4)
				{
					// Slot 4 depends on the current kind. Normal mode gets slow white light, loses
					// the lightning and scrolls slot 0 at -2. Other kinds get fast light coloured
					// (0, 191/255 ≈ 0.75, 1), load the lightning and scroll at -15.
					if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1))
					{
						mSlotMesh.materials[i].SetFloat("_Speed1", 20);
						mSlotMesh.materials[i].SetFloat("_R", 1);
						mSlotMesh.materials[i].SetFloat("_G", 1);
						mSlotMesh.materials[i].SetFloat("_B", 1);
						if (mLightningObj != null)
						{
							Destroy(mLightningObj);
							mLightningObj = null;
						}
						mSlotMesh.materials[0].SetFloat("_SecSpeedY", -2);
					}
					else
					{
						mSlotMesh.materials[i].SetFloat("_Speed1", 500);
						mSlotMesh.materials[i].SetFloat("_R", 0);
						mSlotMesh.materials[i].SetFloat("_G", 191.0f / 255.0f);
						mSlotMesh.materials[i].SetFloat("_B", 1);
						if (mLightningObj == null)
						{
							// Started only while the field is null; the field is set when the
							// coroutine ends.
							StartCoroutine(Load_Lightning("Effect_Lightning"));
						}
						mSlotMesh.materials[0].SetFloat("_SecSpeedY", -15);
					}
				}
			}
		}
		else
		{
			SetTopLight();
		}
	}
	/// <summary> 顯示與隱藏非輪轉特效 </summary>
	private void ShowAnyEffect()
	{
		// Gibow timers run first, then payout counting, the 3D effects and the banners; payout
		// counting waits while either effect stage is busy.
		ShowGibowEffect();
		ShowScoreEffect();
		Show3DEffect();
		ShowArtWordEffect();
	}
	/// <summary> 顯示與隱藏Gibow特效 </summary>
	private void ShowGibowEffect()
	{
		//顯示轉珠結果
		if (mSpecialSetWheelTime != -1)
		{
			// -1 means off. Show3DEffect sets 2 seconds after a Special or SuperSB round follows a
			// normal one; on expiry every reel is redrawn and Gibow mode starts.
			if (mSpecialSetWheelTime > 0f)
				mSpecialSetWheelTime -= Time.deltaTime;
			else
			{
				mSpecialSetWheelTime = -1;
				for (int i = 0; i < mWheelMaxCount; i++)
				{
					int vNum, vPos;
					for (int j = 0; j < mMaterialMaxCount; j++)
					{
						mResultMat[j] = mBaseMat[mWheelVal[i][j] - 1];
					}
					vNum = mFruitResult.Lottery[i] - 1;
					vPos = ((int)mWheelPos[i] + 2) % 11;
					// vNum - 5 equals the symbol minus 6, so symbols 6 to 10 map to Rush faces 0
					// to 4; for example symbol 8 gives vNum 7 and index 2.
					mResultMat[vPos] = mBaseBonusMat_RB[vNum - 5];
					mWheelMesh[i].materials = mResultMat;
				}
				mIsGibowStage = true;
				mIsExitGibow = false;
				// Reel 0's symbol becomes the Gibow kind; DoRecord later picks the record name
				// with this value minus 5.
				mIntoGibowKind = mFruitResult.Lottery[0];
				//設置不走獎顯示框
				if (mGoalPrizeStage == 3)
				{
					// A jackpot payout waiting at step 3 restarts its 2-second timer, so counting
					// begins after the redraw.
					mScoreBuckleTime = 2;
				}
			}
		}
		//移除特殊小鳥
		if (mSpecialDelayTime != -1)
		{
			// -1 means off. DoEnd sets 1.5 seconds after a special reel respin, and DoBalance sets
			// it after a Gibow failure.
			if (mSpecialDelayTime > 0f)
				mSpecialDelayTime -= Time.deltaTime;
			else
			{
				mSpecialDelayTime = -1;
				if (mSpecialIdx != -1)
				{
					// With a special reel pending, the stage returns to START, and DoStartRun
					// spins only that reel while its frame is shown; otherwise the machine goes
					// straight to GOAL so DoBalance can pay.
					mStage = Const_Gibow.SlotStage.ESLOT_II_START;
					mSpecialFrame[mSpecialIdx].SetActive(true);
				}
				else
				{
					mStage = Const_Gibow.SlotStage.ESLOT_II_GOAL;
				}
				mIsGibowFailure = false;
				// Setting 3 marks the result as present, so the respun reel can land without
				// another server reply.
				mSendandRcv = 3;
			}
		}
	}
	/// <summary> 顯示與隱藏得分特效 </summary>
	private void ShowScoreEffect()
	{
		// Payout counting waits while a 3D effect or banner is running, so the two never overlap.
		if (mEffectStage > 0 || mArtWordEffectStage > 0)
		{
			return;
		}
		//顯示得分
		if (mScoreBuckleTime > -10f)
		{
			// The value -11 means idle, and anything at or below -10 counts as off; a positive
			// value counts down, and on expiry mGoalPrizeStage picks the next step.
			if (mScoreBuckleTime > 0f)
				mScoreBuckleTime -= (float)Time.deltaTime;
			else
			{
				mScoreBuckleTime = -11;
				switch (mGoalPrizeStage)
				{
					// Step 1 plays the win count: Get runs from mTempGoalMoney to 0 and Coin from
					// the held chips to chips plus the win over 1 second, then step 2 follows 1.5
					// seconds later. Coins fly back only outside Special and SuperSB.
					case 1:
						mScoreBuckleTime = 1.5F;
						mGoalPrizeStage = 2;
						mAud_GetMoney.Play();
						UI.Get.NumJumper(mTempGoalMoney, 0, 1f);
						UI.Coin.NumJumper(mPlayerHaveChip, mPlayerHaveChip + mTempGoalMoney, 1f);
						if (!(CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 1) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 1)))
						{
							GameInfo.GoldCoinMgr.BackCoin();
						}
						break;
					case 2:
						// Step 2 commits the win to the held chips; no new timer is set, so the
						// step is cleared below.
						mPlayerHaveChip += mTempGoalMoney;
						mTempGoalMoney = 0;
						mAud_GetMoney.Stop();
						break;
					// Step 3 starts a jackpot payout: sound, counters through SetGetPrizeMoney,
					// then step 4 after 1.5 seconds.
					case 3:
						mScoreBuckleTime = 1.5F;
						mGoalPrizeStage = 4;
						mAud_GetJP.Play();
						SetGetPrizeMoney();
						break;
					case 4:
						// Step 4 adds the jackpot to the pending win.
						mTempGoalMoney += (int)mPrizeMoney;
						mPrizeMoney = 0;

						mAud_GetJP.Stop();

						switch (mPrizeKind)
						{
							// The diamond prize loops back to step 1 after 2 seconds, so the
							// combined amount is then paid by the normal win count, with the money
							// banner queued.
							case 1:
								SetPrize(1, GameInfo.JPMgr.DiamondPrize);
								mArtWordEffectStage = 7;
								mGoalPrizeStage = 1;
								mScoreBuckleTime = 2;
								DoRecord(mTempGoalMoney);
								break;
							case JP_Seven:
								// The rainbow prizes only reset their counters to the current
								// jackpot values; the timer stays -11 and the step ends.
								UI.SevenPrize.Value = (int)mJPInfo.Rainbow7JP;
								break;
							case JP_Bar:
								UI.BarPrize.Value = (int)mJPInfo.RainbowBarJP;
								break;
						}
						break;
				}
				//清除走獎狀態
				if (mScoreBuckleTime < -10)
					mGoalPrizeStage = 0;
			}
		}
	}
	/// <summary> 顯示與隱藏3D特效 </summary>
	private void Show3DEffect()
	{
		// Stages 1 to 6 start an effect, 7 animates it for mEffectAct seconds, 8 fixes its angle
		// and may schedule the Gibow redraw, and 9 waits 3 seconds and hides everything.
		if (mEffectStage > 0)
		{
			if (mEffectStage > 0 && mEffectStage < 7)
			{
				//顯示遊戲特效
				switch (mEffectStage)
				{
					case 1:
					case 2:
						mSevenEffectObj[mEffectStage - 1].SetActive(true);
						// CheckLine sets mEffectPos as a flag just before: for sevens, 1 marks the
						// Special or SuperSB path and plays the rainbow sound. The BAR branch
						// below reads the flag the other way round.
						if (mEffectPos == 1)
						{
							mAud_RainBow7.Play();
						}
						else
						{
							mAud_Normal7.Play();
						}
						break;
					case 6:
						mDiamondEffectObj.SetActive(true);
						break;
					default:
						// Stage 3 shows one BAR, stage 4 two and stage 5 three, that is
						// mEffectStage minus 2.
						for (int i = 0; i < mEffectStage - 2; i++)
						{
							mBarEffectObj[i].SetActive(true);
						}
						if (mEffectPos == 0)
						{
							mAud_RainBow7.Play();
						}
						else
						{
							mAud_Normal7.Play();
						}
						break;
				}
				// Seven and BAR effects run 9 seconds, the diamond 5 seconds.
				if (mEffectStage != 6)
				{
					mEffectAct = 9;
				}
				else
				{
					mEffectAct = 5;
				}
				// Stage 7 keeps any later call from starting the effect again.
				mEffectStage = 7;
			}
			else if (mEffectStage == 7)
			{
				//繼續顯示遊戲特效
				if (mDiamondEffectObj.activeSelf)
				{
					// The diamond turns on its own counter at 10 per second, wrapping at 100 for
					// one turn every 10 seconds; the other effects advance 2 per second, wrapping
					// at 2 for one turn per second.
					mDiamondEffectPos += 10 * Time.deltaTime;
				}
				else
				{
					mEffectPos += 2 * Time.deltaTime;
				}
				mEffectAct -= Time.deltaTime;
				if (mEffectAct <= 0)
				{
					mEffectAct = 0;
					mEffectStage = 8;
				}
			}
			else if (mEffectStage == 8)
			{
				//遊戲特效結束
				if (mDiamondEffectObj.activeSelf)
				{
					mDiamondEffectPos += 10 * Time.deltaTime;
				}
				else
				{
					// Truncation leaves 0 or 1, that is 0° or 180° under the 360-per-2 mapping, so
					// the effect stops on a whole half turn.
					mEffectPos = (int)mEffectPos;
				}
				mEffectStage = 9;
				mEffectAct = 3;
				// Only when the current kind is Special or SuperSB and the previous one was
				// normal: the cycle counter restarts and ShowGibowEffect redraws the reels 2
				// seconds later.
				if ((CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 1) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 1)) && CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
				{
					Cycle = 0;
					mSpecialSetWheelTime = 2f;
				}
			}
			else if (mEffectStage == 9)
			{
				//清除遊戲特效
				mEffectAct -= Time.deltaTime;
				if (mEffectAct <= 0)
				{
					mEffectAct = 0;
					mEffectStage = 0;
					mEffectPos = 0;
					mDiamondEffectPos = 0;

					for (int i = 0; i < 2; i++)
						mSevenEffectObj[i].SetActive(false);
					for (int i = 0; i < 3; i++)
						mBarEffectObj[i].SetActive(false);
					mDiamondEffectObj.SetActive(false);
					// If Gibow mode is active once the effect clears, banner step 5 announces it.
					if (mIsGibowStage)
						mArtWordEffectStage = 5;
				}
			}
			if (mEffectPos > 2)
			{
				mEffectPos -= 2;
			}
			if (mDiamondEffectPos > 100)
			{
				mDiamondEffectPos -= 100;
			}
			//777 特效旋轉
			for (int i = 0; i < 2; i++)
			{
				if (mSevenEffectObj[i].activeSelf)
				{
					// Sevens rotate about the vertical axis: mEffectPos 0.5 gives 90°.
					mQuate.eulerAngles = new Vector3(-90f, mEffectPos * 360 / 2, 0f);
					mSevenTransform[i].rotation = mQuate;
				}
			}
			//BAR 特效旋轉
			for (int i = 0; i < 3; i++)
			{
				if (mBarEffectObj[i].activeSelf)
				{
					// The BAR angle is computed once from the first active BAR, and the loop at
					// the end applies it to every active BAR.
					mQuate.eulerAngles = new Vector3(90f + mEffectPos * 360 / 2, -180f, 0f);
					break;
				}
			}
			//鑽石恭喜特效旋轉
			if (mDiamondEffectObj.activeSelf)
			{
				// For example, a diamond counter of 25 gives 25 × 3.6 = 90°.
				mQuate.eulerAngles = new Vector3(-90f, mDiamondEffectPos * (360f / 100f), 0f);
				mDiamondTransform.rotation = mQuate;
			}
			//特效狀態設定
			for (int i = 0; i < 3; i++)
			{
				if (mBarEffectObj[i].activeSelf)
				{
					mBarTransform[i].rotation = mQuate;
				}
			}
		}
	}
	/// <summary> 顯示與隱藏獨立PRIZE特效 </summary>
	private void ShowArtWordEffect()
	{
		// Odd steps start a banner and even steps wait mArtWordAct seconds and tuck it away: 1/2
		// Rush count, 3/4 Gibow round count, 5/6 Gibow title, 7/8 won amount.
		switch (mArtWordEffectStage)
		{
			//開始顯示額外次數
			case 1:
				mNum_RushBonus.Value = mBonusNum;
				// Appears large at (200, 5), then after 3 seconds shrinks to half and moves to
				// (-178, 332) as a corner counter.
				mRushBonus.transform.localPosition = new Vector3(200, 5, 977);
				mRushBonus.transform.localScale = Vector3.zero;
				TweenScale.Begin(mRushBonus, 0.5f, Vector3.one);
				mArtWordEffectStage = 2;
				mArtWordAct = 3f;
				mAud_EnterBonus.Play();
				break;

			//顯示額外次數中
			case 2:
				mArtWordAct -= Time.deltaTime;
				if (mArtWordAct <= 0)
				{
					TweenScale.Begin(mRushBonus, 0.5f, new Vector3(0.5f, 0.5f, 0.5f));
					TweenPosition.Begin(mRushBonus, 0.5f, new Vector3(-178, 332, 977));
					mNum_RushBonus.Value = mBonusNum;
					mArtWordEffectStage = 0;
					mArtWordAct = 0;
				}
				break;

			//開始顯示額外回合
			case 3:
				// Each pass through step 3 counts one more Gibow round before showing it.
				mGibowNum++;
				mNum_Bonus.Value = mGibowNum;
				mBonus.transform.localPosition = new Vector3(200, 0, 977);
				mBonus.transform.localScale = Vector3.zero;
				TweenScale.Begin(mBonus, 0.5f, Vector3.one);
				mArtWordEffectStage = 4;
				mArtWordAct = 3f;
				break;

			//顯示額外回合中
			case 4:
				mArtWordAct -= Time.deltaTime;
				if (mArtWordAct <= 0)
				{
					// The first round snaps the counter into its corner; later rounds tween it
					// there.
					if (mGibowNum > 1)
					{
						TweenScale.Begin(mBonus, 0.5f, new Vector3(0.5f, 0.5f, 0.5f));
						TweenPosition.Begin(mBonus, 0.5f, new Vector3(280, 300, 977));
					}
					else
					{
						mBonus.transform.localPosition = new Vector3(280, 300, 977);
						mBonus.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
					}
					mNum_Bonus.Value = mGibowNum;
					mArtWordEffectStage = 0;
					mArtWordAct = 0;
				}
				break;

			//開始吉寶PRIZE顯示
			case 5:
				DoEffect("Effect_Burst", 3f);
				// mGibowArtWord is used for Special, and mSPGibowArtWord for every other kind.
				if (mGameKind == Const_Gibow.SlotGameKind.FGMKind_Special)
				{
					mGibowArtWord.transform.localRotation = new Quaternion(0, 0, 0, 0);
					TweenPosition.Begin(mGibowArtWord, 0, Vector3.zero);
					TweenScale.Begin(mGibowArtWord, 0.3f, new Vector3(2f, 2f, 2f));
				}
				else
				{
					mSPGibowArtWord.transform.localRotation = new Quaternion(0, 0, 0, 0);
					TweenPosition.Begin(mSPGibowArtWord, 0, Vector3.zero);
					TweenScale.Begin(mSPGibowArtWord, 0.3f, new Vector3(1.5f, 1.5f, 1.5f));
				}

				mArtWordEffectStage = 6;
				mArtWordAct = 3f;

				// Coins for the shower are the rate divided by 100 per bet multiple, using integer
				// division; for example rate 5000 at multiple 5 gives 10 coins.
				int vCoinVal = mFruitResult.Rate / (mBetMultiple * 100);
				GameInfo.GoldCoinMgr.Play();
				GameInfo.GoldCoinMgr.AddCoin(vCoinVal);

				mAud_EnterGibow.Play();

				break;

			//顯示吉寶PRIZE中
			case 6:
				mArtWordAct -= Time.deltaTime;
				if (mArtWordAct <= 0)
				{
					Quaternion vQua;
					vQua = new Quaternion();
					vQua.eulerAngles = new Vector3(0f, 0f, 15f);
					if (mGameKind == Const_Gibow.SlotGameKind.FGMKind_Special)
					{
						TweenPosition.Begin(mGibowArtWord, 0.3f, new Vector3(-240, 300, 977 - 0.0001f));
						TweenScale.Begin(mGibowArtWord, 0.3f, new Vector3(0.7f, 0.7f, 0.7f));
						TweenRotation.Begin(mGibowArtWord, 0.3f, vQua);
					}
					else
					{
						TweenPosition.Begin(mSPGibowArtWord, 0.3f, new Vector3(-230, 300, 977 - 0.0001f));
						TweenScale.Begin(mSPGibowArtWord, 0.3f, new Vector3(0.6f, 0.6f, 0.6f));
						TweenRotation.Begin(mSPGibowArtWord, 0.3f, vQua);
					}
					// Counts the round and jumps to step 4 with no wait, so the counter updates
					// without passing through step 3, which would count again.
					mGibowNum++;
					mArtWordEffectStage = 4;
					mArtWordAct = 0;
				}
				break;

			//得分PRIZE顯示
			case 7:
				// The money banner shows mTempGoalMoney; step 8 hides it after 3 seconds.
				TweenScale.Begin(mGetMoneyArt, 0.5f, new Vector3(1f, 1f, 1f));
				mNum_GetMoneyArt.Value = mTempGoalMoney;
				mArtWordEffectStage = 8;
				mArtWordAct = 3f;
				mAud_ArtWord.Play();
				DoEffect("Effect_Coin", 3f);
				break;

			//得分PRIZE中
			case 8:
				mArtWordAct -= Time.deltaTime;
				if (mArtWordAct <= 0)
				{
					mGetMoneyArt.transform.localScale = new Vector3(0, 0, 0);
					mArtWordEffectStage = 0;
					mArtWordAct = 0;
				}
				break;
		}
	}
	/// <summary> 轉珠功能 </summary>
	private void TickWheel(int ndx, float deltaTime)
	{
		// Each reel runs its own state: 0 idle, 1 set up strip, 2 spin up then turn until the
		// result arrives, 3 forced stop, 5 turn for a staggered time, 6 paint the result, 7 ease
		// into place, 8 and 9 overshoot and settle. Position counts faces, 11 per turn.
		if (mWheelStage[ndx] != 0)
		{
			if (mWheelStage[ndx] == 1)
			{
				MAct[ndx] = 0;
				mWheelStage[ndx] = 2;
				// Rebuilds the strip around the last result, so the visible face keeps its symbol
				// as the reel starts to turn.
				RandomSlotNdx(ndx, mOldResult[ndx]);
				for (int i = 0; i < mMaterialMaxCount; i++)
				{
					// In Rush the visible face keeps its symbol and the other faces alternate two
					// bonus materials, offset by one on odd reels, which gives a checkered look
					// across the reels.
					if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 1))
					{

						if (((int)mWheelPos[ndx] + 2) % mMaterialMaxCount == i)
						{
							mResultMat[i] = GetFruitMat(mWheelVal[ndx][i], 1);
						}
						else
						{
							if (ndx % 2 == 0)
							{
								if (i % 2 == 0)
								{
									mResultMat[i] = mBaseBonusMat[10];
								}
								else
								{
									mResultMat[i] = mBaseBonusMat_H[11];
								}
							}
							else
							{
								if (i % 2 == 1)
								{
									mResultMat[i] = mBaseBonusMat[10];
								}
								else
								{
									mResultMat[i] = mBaseBonusMat_H[11];
								}
							}
						}
					}
					else
					{
						mResultMat[i] = GetFruitMat(mWheelVal[ndx][i], 1);
					}
				}
				mWheelMesh[ndx].materials = mResultMat;
			}
			else if (mWheelStage[ndx] == 2)
			{
				MAct[ndx] += deltaTime;
				if (MAct[ndx] <= 0.5f)
				{
					// For the first 0.5 seconds, speed is 11·t² faces per second (reaching 2.75),
					// then a steady 11 faces per second, one turn per second.
					mWheelPos[ndx] += 11 * Mathf.Pow(MAct[ndx], 2) * deltaTime;
				}
				else
				{
					mWheelPos[ndx] += 11 * deltaTime;
				}
				// Leaves spin-up only after 0.5 seconds, once the result is in (mSendandRcv 3) and
				// the reel has just crossed a whole face. It snaps to that face and waits 1 +
				// ndx·5/11 seconds: reel 0 waits 1 second, reel 8 about 4.64 seconds.
				if (MAct[ndx] >= (float)0.5 && mSendandRcv == 3 && (int)mWheelPos[ndx] != (int)mOldWheelPos[ndx])
				{
					mWheelPos[ndx] = (int)mWheelPos[ndx];
					MAct[ndx] = 1 + (float)ndx * 5 / 11;
					mWheelStage[ndx] = 5;
				}
			}
			else if (mWheelStage[ndx] == 3)
			{
				// A forced stop clears the stagger, so stage 5 lands the reel at its next
				// whole-face crossing.
				MAct[ndx] = 0;
				mWheelStage[ndx] = 5;
			}
			else if (mWheelStage[ndx] == 5)
			{
				MAct[ndx] -= deltaTime;
				mWheelPos[ndx] += 11f * deltaTime;
				if (MAct[ndx] <= 0 && (int)mWheelPos[ndx] != (int)mOldWheelPos[ndx])
				{
					// The landing face is saved; stage 6 paints relative to it, and stage 7 eases
					// on from it.
					mMemPos[ndx] = (int)mWheelPos[ndx];
					mWheelStage[ndx] = 6;
				}
			}
			else if (mWheelStage[ndx] == 6)
			{
				MAct[ndx] = 0f;
				mWheelStage[ndx] = 7;

				// The result is painted at landing + 4 and a different random symbol at landing +
				// 3. Stage 7 moves the reel 2 faces on, so the visible face (position + 2) ends up
				// showing the result.
				int vPos = (mMemPos[ndx] + 4) % mMaterialMaxCount;
				byte vKind = (mFruitResult.Lottery[ndx]);
				// Starts from the reel's current materials, so only the two painted faces change.
				mResultMat = mWheelMesh[ndx].materials;
				mResultMat[vPos] = GetFruitMat(vKind, 2);
				byte vNum1 = mWheelVal[ndx][(mMemPos[ndx] + 2) % mMaterialMaxCount];
				byte vNum2 = 0;
				byte vPointer = (byte)UnityEngine.Random.Range(0, mMaterialMaxCount);
				for (int i = 0; i < mMaterialMaxCount; i++)
				{
					vNum2 = (byte)((vPointer + i) % mMaterialMaxCount + 1);
					if (vNum2 != vNum1 && vNum2 != vNum1)
					{
						int vAnswer = (mMemPos[ndx] + 3) % mMaterialMaxCount;
						mResultMat[vAnswer] = GetFruitMat(vNum2, 2);
						break;
					}
				}
				mWheelMesh[ndx].materials = mResultMat;
			}
			else if (mWheelStage[ndx] == 7)
			{
				MAct[ndx] += deltaTime * 2;
				if (MAct[ndx] >= 1)
				{
					MAct[ndx] = 1;
				}
				// Ease-out: position = landing + 2·√t, with t rising from 0 to 1 at 2 per second,
				// so the last two faces take 0.5 seconds and slow toward the end.
				mWheelPos[ndx] = mMemPos[ndx] + Mathf.Pow(MAct[ndx], 0.5f) * 2;
				if (MAct[ndx] >= 1)
				{
					MAct[ndx] = 0;
					mWheelStage[ndx] = 8;
					mMemPos[ndx] = (int)mWheelPos[ndx];
					mAud_WheelStop.Play();
				}
			}
			else if (mWheelStage[ndx] == 8)
			{
				float vTime = 0.1f;
				MAct[ndx] += deltaTime;
				// Small bounce: forward 0.2 faces per second for 0.1 seconds, then back 0.5 per
				// second for 0.1 seconds, then snap to the saved face.
				mWheelPos[ndx] += 0.2f * deltaTime;
				if (MAct[ndx] > vTime)
				{
					MAct[ndx] = 0;
					mWheelStage[ndx] = 9;
				}
			}
			else if (mWheelStage[ndx] == 9)
			{
				float vTime = 0.1f;
				MAct[ndx] += deltaTime;
				mWheelPos[ndx] -= 0.5f * deltaTime;
				if (MAct[ndx] > vTime)
				{
					MAct[ndx] = 0;
					mWheelStage[ndx] = 0;
					mWheelPos[ndx] = Mathf.Ceil(mWheelPos[ndx]);
					mWheelPos[ndx] = mMemPos[ndx];
					// The result becomes mOldResult, so the next spin's strip keeps it on the
					// visible face.
					mOldResult[ndx] = mFruitResult.Lottery[ndx];
				}
			}
		}
		// Keeps the position within one turn of 11 faces.
		if (mWheelPos[ndx] > 11)
			mWheelPos[ndx] -= 11;

		// Each face spans 360/11 ≈ 32.7°; for example position 3 gives -90 + 98.2 = 8.2° on the x
		// axis.
		mQuate.eulerAngles = new Vector3(-90f + mWheelPos[ndx] * 360f / 11f, 180f, 180f);
		mWheelTransform[ndx].rotation = mQuate;
		// This frame's position is kept so the next frame can detect a whole-face crossing by
		// comparing integer parts.
		mOldWheelPos[ndx] = mWheelPos[ndx];
	}
	/// <summary> 檢查是否可展示中獎線 </summary>
	private bool CheckLine(byte vDiamondCount, byte vAllPrize)
	{
		// The grid is read row by row (cells 0 to 8): three rows, three columns and two diagonals;
		// vFirstPos holds each line's first cell.
		byte[] vFirstPos = { 0, 3, 6, 0, 1, 2, 0, 6 };
		byte[][] vPos = new byte[][] { new byte[]{0, 1, 2},
										new byte[]{3, 4, 5},
										new byte[]{6, 7, 8},
										new byte[]{0, 3, 6},
										new byte[]{1, 4, 7},
										new byte[]{2, 5, 8},
										new byte[]{0, 4, 8},
										new byte[]{6, 4, 2} };
		// Symbols 1 to 4 form the ordinary group counted in vNorNum.
		byte[] vNorKind = new byte[] { 1, 2, 3, 4 };
		byte vNorNum = 0;
		byte vG7Num = 0;
		byte vBarNum = 0;
		byte vAnsCount = 0;
		byte vAnsBarCount = 0;

		// While a special reel is pending, its real symbol is put back into the result and
		// mIsSpetialStage is set; returning false makes SetGoalPrize skip all line display.
		if (mSpecialIdx != -1)
		{
			mFruitResult.Lottery[mSpecialIdx] = mSpecialResult;
			mIsSpetialStage = true;
			return false;
		}

		bool vAnsDate;
		for (int i = 0; i < 9; i++)
		{
			mFruitOnOff[i] = 0;
		}

		vAnsDate = false;
		for (int i = 0; i < 9; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				if (mFruitResult.Lottery[i] == vNorKind[j])
				{
					vNorNum++;
					break;
				}
			}
			if (mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
			{
				vG7Num++;
			}
			if (mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8)
			{
				vBarNum++;
			}
			// Counts equal adjacent pairs in reading order; 8 pairs means all nine cells hold the
			// same seven symbol (vAnsCount) or the same BAR symbol (vAnsBarCount).
			if (i < 8)
			{
				if (mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
				{
					if (mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
					{
						vAnsCount++;
					}
				}
				if (mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8 && mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
				{
					vAnsBarCount++;
				}
			}
		}

		// vAllPrize is the adjacent-pair count from SetGoalPrize, so 8 means all nine cells match;
		// such a board, or nine sevens or nine BARs of any mix, shows the full frame and shakes.
		if (vAllPrize == 8 || vG7Num == 9 || vBarNum == 9)
		{
			mAllPrizeFrameObj.SetActive(true);
			DoShake(1f);
		}
		for (int i = 0; i < 8; i++)
		{
			// Unless the previous round was Rush, each line is tested in order: full board (mark
			// 3), all sevens (4), all BARs or three equal non-diamonds (2), all-ordinary board (4
			// or 1), or a line starting with symbol 1 (5). Marks drive SetGoalPrize: 0 and 5
			// darken, 1 and 4 add a frame, the rest highlight.
			if (!CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 2)){
				//第2 3條線全對
				if (vAllPrize == 8 || vG7Num == 9 || vBarNum == 9)
				{
					mFruitOnOff[vPos[i][0]] = mFruitOnOff[vPos[i][1]] = mFruitOnOff[vPos[i][2]] = 3;
					vAnsDate = true;
				}
				//七圖號活動中獎線
				else if ((mFruitResult.Lottery[vPos[i][0]] == 9 || mFruitResult.Lottery[vPos[i][0]] == 10) &&
					(mFruitResult.Lottery[vPos[i][1]] == 9 || mFruitResult.Lottery[vPos[i][1]] == 10) &&
					(mFruitResult.Lottery[vPos[i][2]] == 9 || mFruitResult.Lottery[vPos[i][2]] == 10))
				{
					mLineEffectObj_Gold[i].SetActive(true);
					mFruitOnOff[vPos[i][0]] = mFruitOnOff[vPos[i][1]] = mFruitOnOff[vPos[i][2]] = 4;
					vAnsDate = true;
				}
				//BAR 3條線全對||（x間隔阻斷|| 3X）
				else if ((mFruitResult.Lottery[vPos[i][0]] >= 6 && mFruitResult.Lottery[vPos[i][0]] <= 8 &&
					mFruitResult.Lottery[vPos[i][1]] >= 6 && mFruitResult.Lottery[vPos[i][1]] <= 8 &&
					mFruitResult.Lottery[vPos[i][2]] >= 6 && mFruitResult.Lottery[vPos[i][2]] <= 8) ||
					(mFruitResult.Lottery[vPos[i][0]] == mFruitResult.Lottery[vPos[i][1]] &&
					mFruitResult.Lottery[vPos[i][1]] == mFruitResult.Lottery[vPos[i][2]] &&
					mFruitResult.Lottery[vPos[i][0]] != 11)
					)
				{
					mLineEffectObj_Gold[i].SetActive(true);
					mFruitOnOff[vPos[i][0]] = mFruitOnOff[vPos[i][1]] = mFruitOnOff[vPos[i][2]] = 2;
					vAnsDate = true;
				}
				//一般圖號3條線全對 || (3X || BAR 阻斷 || X）
				else if (vNorNum == 9)
				{
					if ((mFruitResult.Lottery[vPos[i][0]] == mFruitResult.Lottery[vPos[i][1]] && mFruitResult.Lottery[vPos[i][1]] == mFruitResult.Lottery[vPos[i][2]]) || mFruitResult.Lottery[vFirstPos[i]] == 1)
					{
						mLineEffectObj_Gold[i].SetActive(true);
						mFruitOnOff[vPos[i][0]] = mFruitOnOff[vPos[i][1]] = mFruitOnOff[vPos[i][2]] = 4;
					}
					else
					{
						mFruitOnOff[vPos[i][0]] = mFruitOnOff[vPos[i][1]] = mFruitOnOff[vPos[i][2]] = 1;
					}
					vAnsDate = true;
				}
				//BAR阻斷X
				else if (mFruitResult.Lottery[vFirstPos[i]] == 1)
				{
					// Only cells not already marked get 5, so a mark from an earlier line is not
					// lowered by this one.
					if (mFruitOnOff[vPos[i][0]] == 0)
					{
						mFruitOnOff[vPos[i][0]] = 5;
					}
					if (mFruitOnOff[vPos[i][1]] == 0)
					{
						mFruitOnOff[vPos[i][1]] = 5;
					}
					if (mFruitOnOff[vPos[i][2]] == 0)
					{
						mFruitOnOff[vPos[i][2]] = 5;
					}
					mLineEffectObj_Gold[i].SetActive(true);
					vAnsDate = true;
				}
				//七夕圖手牽手
				if (vG7Num >= 2 && vG7Num <= 8)
				{
					for (int j = 0; j < 9; j++)
					{
						if (mFruitResult.Lottery[j] == 9 || mFruitResult.Lottery[j] == 10)
						{
							mFruitOnOff[j] = 1;
						}
					}
					vAnsDate = true;
				}
				//鑽石圖托腮的約好了
				if (vDiamondCount >= 3 && vDiamondCount <= 8)
				{
					for (int j = 0; j < 9; j++)
					{
						if (mFruitResult.Lottery[j] == 11)
						{
							mFruitOnOff[j] = 1;
						}
					}
					vAnsDate = true;
				}
			}
			//額外玩法
			else
			{
				//第2 3條線全對
				if (vAllPrize == 8)
				{
					// After a Rush round only the full board and diamond cells are marked.
					mFruitOnOff[vPos[i][0]] = mFruitOnOff[vPos[i][1]] = mFruitOnOff[vPos[i][2]] = 1;
					vAnsDate = true;
				}
				//鑽石圖號
				if (vDiamondCount >= 1 && vDiamondCount <= 8)
				{
					for (int j = 0; j < mWheelMaxCount; j++)
					{
						if (mFruitResult.Lottery[j] == 11)
						{
							mFruitOnOff[j] = 1;
						}
					}
					vAnsDate = true;
				}

			}
		}
		if (vAnsDate)
		{
			// Sound choice: in normal mode the line sound plays, unless the board is full, where
			// only nine diamonds play a sound. Other kinds play the bonus sounds or a Gibow sound
			// graded by round count: under 5, 5 to 9, then 10 and up.
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1))
			{
				if (vAllPrize < 8)
				{
					mAud_ShowLine.Play();
				}
				else if (vDiamondCount == 9)
				{
					mAud_OtherPrize.Play();
				}
			}
			else
			{
				if (vAllPrize < 8 && vBarNum < 9)
				{
					if (!CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
					{
						mAud_Bonus1.Play();
					}
				}
				else
				{
					if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 1))
					{
						mAud_Bonus2.Play();
					}
					else
					{
						if (!CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
						{
							if (mGibowNum < 5)
							{
								mAud_Gibow1.Play();
							}
							else if (mGibowNum >= 5 && mGibowNum < 10)
							{
								mAud_Gibow2.Play();
							}
							else
							{
								mAud_Gibow3.Play();
							}
							// The same coin formula as the Gibow title banner: rate ÷ (multiple ×
							// 100).
							int vCoinVal = mFruitResult.Rate / (mBetMultiple * 100);
							GameInfo.GoldCoinMgr.AddCoin(vCoinVal);
						}
					}
				}
			}
			// 3D effects start only after a normal round: nine identical sevens (symbol 9 → stage
			// 2, 10 → stage 1), nine identical BARs (6, 7, 8 → stages 3, 4, 5 with one, two or
			// three tinted meshes) or nine diamonds (stage 6).
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
			{
				if (vAnsCount == 8)
				{
					if (mFruitResult.Lottery[0] == 9)
					{
						mEffectStage = 2;
					}
					if (mFruitResult.Lottery[0] == 10)
					{
						mEffectStage = 1;
					}
				}
				if (vAnsBarCount == 8)
				{
					if (mFruitResult.Lottery[0] == 6)
					{
						// Slot 1 of the BAR material array takes the colour material, and the same
						// array is then given to every mesh in use.
						mBarMat[1] = mBarColorMat[0];
						mBarObjMesh[0].materials = mBarMat;
						mEffectStage = 3;
					}
					if (mFruitResult.Lottery[0] == 7)
					{
						mBarMat[1] = mBarColorMat[1];
						mBarObjMesh[0].materials = mBarMat;
						mBarObjMesh[1].materials = mBarMat;
						mEffectStage = 4;
					}
					if (mFruitResult.Lottery[0] == 8)
					{
						mBarMat[1] = mBarColorMat[2];
						mBarObjMesh[0].materials = mBarMat;
						mBarObjMesh[1].materials = mBarMat;
						mBarObjMesh[2].materials = mBarMat;
						mEffectStage = 5;
					}
				}
				if (vDiamondCount == 9)
				{
					mEffectStage = 6;
				}
			}
			// Sets the flag Show3DEffect reads to pick the rainbow or normal seven sound.
			if ((CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 1) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 1)) && CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
			{
				if (vAnsCount == 8)
				{
					mEffectPos = 1;
				}
				else if (vAnsBarCount == 8)
				{
					mEffectPos = 0;
				}
			}
			else if (vAnsCount == 8)
			{
				mEffectPos = 0;
			}
			else if (vAnsBarCount == 8)
			{
				mEffectPos = 1;
			}
			// True when any line or cell was marked, which tells SetGoalPrize to repaint the
			// reels.
			return true;
		}
		return false;
	}
	/// <summary> 檢查是否可再開啟自動程序 </summary>
	public override bool CheckCanAutoRun()
	{
		// Auto play may continue exactly while the auto flag is on.
		if (!IsAuto)
		{
			return false;
		}
		return true;
	}
	/// <summary> 檢查是否可停止開啟自動程序 </summary>
	public bool CheckStopAutoRun()
	{
		// Auto play stops when any enabled limit is met: bonus entries, coins above the limit,
		// cycle count, or a diamond prize (LottoryGet is set by Rcv_GetPrizeMoney).
		if (!IsAuto)
			return false;

		if (mSlotAutoStop != null)
		{
			if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime)
				return true;

			if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < UI.Coin.Value)
				return true;

			if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
				return true;

			if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet)
				return true;
		}

		return false;

	}
	/// <summary> 檢查是否可再更動籌碼 </summary>
	public override bool CheckCanBet()
	{
		//檢查可否更動籌碼
		if (!CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1) || (mStage != Const_Gibow.SlotStage.ESLOT_II_IDLE))
		{
			return false;
		}
		return true;
	}
	/// <summary> 檢查是否可開始轉輪 </summary>
	public override bool CheckCanStartup()
	{
		// Every timer must be idle first: both special timers at -1, the payout timer at -10 or
		// below, both effect stages 0, and no quit pending.
		if (mStage != Const_Gibow.SlotStage.ESLOT_II_IDLE || mEffectStage > 0 || mScoreBuckleTime > -10f || mSpecialSetWheelTime != -1 || mSpecialDelayTime != -1 || mArtWordEffectStage > 0 || IsReadyQuit )
		{
			return false;
		}
		return true;
	}
	/// <summary> 檢查是否可停止轉輪 </summary>
	public override bool CheckCanStopdown()
	{
		return true;
	}
	/// <summary> 檢查是否可派彩 </summary>
	public override bool CheckCanBalance()
	{
		if (mStage != Const_Gibow.SlotStage.ESLOT_II_GOAL)
		{
			return false;
		}
		return true;
	}

	/// <summary> 檢查是否可兌換轉珠 </summary>
	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	/// <summary> 檢查是否特殊遊戲狀態 </summary>
	/// <param name="vValue1">Const_Gibow.SlotGameKind (FGMKind_XX)</param>
	/// <param name="vValue2">1:目前在某狀態 2:上次是某狀態 3:目前與上次都是某狀態 4:目前和上次都不是某狀態 5:目前是某狀態但上次不是 6:目前不是某狀態但上次是</param>
	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		// Both arguments must be supplied, since the casts unbox them. For example, with Special
		// now and normal before, (Special, 5) and (NormalGame, 6) are true and (Special, 3) is
		// false.
		Const_Gibow.SlotGameKind vSlotKind = (Const_Gibow.SlotGameKind)vValue1;
		switch ((int)vValue2)
		{
			case 1:
				if (mGameKind == vSlotKind)
				{
					return true;
				}
				break;
			case 2:
				if (mOldGameKind == vSlotKind)
				{
					return true;
				}
				break;
			case 3:
				if (mGameKind == vSlotKind && mOldGameKind == vSlotKind)
				{
					return true;
				}
				break;
			case 4:
				if (mGameKind != vSlotKind && mOldGameKind != vSlotKind)
				{
					return true;
				}
				break;
			case 5:
				if (mGameKind == vSlotKind && mOldGameKind != vSlotKind)
				{
					return true;
				}
				break;
			case 6:
				if (mGameKind != vSlotKind && mOldGameKind == vSlotKind)
				{
					return true;
				}
				break;
		}
		// A mode code outside 1 to 6 gives false.
		return false;
	}
	/// <summary> 檢查遊戲狀態是否結束 </summary>
	public override bool CheckIsBonusOver(object vValue = null)
	{
		return true;
	}
	/// <summary> 檢查是否為特殊遊戲狀態 </summary>
	private void CheckIsRunSpecial()
	{
		if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 2) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 2))
		{
			// Range(0, 1001) gives 0 to 1000, so the test ≤ 300 passes 301 times in 1001, about
			// 30%.
			int vRamdomX = UnityEngine.Random.Range(0, 1001);
			byte vDoCount = 0;
			byte vG7Count = 0;
			byte vBarCount = 0;
			byte vKind = 0;
			for (int i = 0; i < mWheelMaxCount; i++)
			{
				// vDoCount counts equal adjacent pairs in reading order; 8 means a full board.
				if (i + 1 < 9 && mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
				{
					vDoCount++;
				}
				if (mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
				{
					vG7Count++;
				}
				if (mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8)
				{
					vBarCount++;
				}
			}
			// Gibow continues (Special or SuperSB now): one random cell is chosen, its real symbol
			// kept in mSpecialResult, and the shown symbol redrawn from 1 to 11 until it differs.
			// If the board is not full and holds more than one seven or BAR, only a seven or BAR
			// is rerolled, BAR taking precedence.
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 1) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 1))
			{
				//允許小鳥特殊情況
				if (vDoCount < 8)
				{
					if (vG7Count > 1)
					{
						vKind = 1;
					}
					if (vBarCount > 1)
					{
						vKind = 2;
					}
				}
				//檢查是否開啟小鳥
				if (vRamdomX <= 300)
				{
					//獲得要出現小鳥的圖位置（怕跟7重複並連線，重新洗圖號）
					mSpecialIdx = UnityEngine.Random.Range(0, mWheelMaxCount);
					mSpecialResult = mFruitResult.Lottery[mSpecialIdx];
					switch (vKind)
					{
						case 0:
							while (mFruitResult.Lottery[mSpecialIdx] == mSpecialResult)
							{
								mFruitResult.Lottery[mSpecialIdx] = (byte)UnityEngine.Random.Range(1, mMaterialMaxCount + 1);
							}
							break;
						case 1:
							while (mFruitResult.Lottery[mSpecialIdx] == 9 || mFruitResult.Lottery[mSpecialIdx] == 10)
							{
								mFruitResult.Lottery[mSpecialIdx] = (byte)UnityEngine.Random.Range(1, mMaterialMaxCount + 1);
							}
							break;
						case 2:
							while (mFruitResult.Lottery[mSpecialIdx] >= 6 && mFruitResult.Lottery[mSpecialIdx] <= 8)
							{
								mFruitResult.Lottery[mSpecialIdx] = (byte)UnityEngine.Random.Range(1, mMaterialMaxCount + 1);
							}
							break;
					}
				}
			}
			//不允許小鳥特殊出現
			else
			{
				// Gibow ends: with the same 30% chance, a reel is chosen to respin without
				// changing its symbol. With fewer than eight sevens and BARs it is the first cell
				// differing from both neighbours in wrap-around order; with exactly eight of a
				// group, the one cell outside it. Otherwise mIsGibowFailure is set for DoBalance.
				if (vRamdomX <= 300)
				{
					for (int i = 0; i < mWheelMaxCount; i++)
					{
						if (vBarCount < 8 && vG7Count < 8)
						{
							if (i == 0)
							{
								if (mFruitResult.Lottery[i] != mFruitResult.Lottery[i + 1] && mFruitResult.Lottery[i] != mFruitResult.Lottery[mWheelMaxCount - 1])
								{
									mSpecialResult = mFruitResult.Lottery[i];
									mSpecialIdx = i;
									break;
								}
							}
							else if (i == 8)
							{
								if (mFruitResult.Lottery[i] != mFruitResult.Lottery[0] && mFruitResult.Lottery[i] != mFruitResult.Lottery[i - 1])
								{
									mSpecialResult = mFruitResult.Lottery[i];
									mSpecialIdx = i;
									break;
								}
							}
							else if (mFruitResult.Lottery[i] != mFruitResult.Lottery[i + 1] && mFruitResult.Lottery[i] != mFruitResult.Lottery[i - 1])
							{
								mSpecialResult = mFruitResult.Lottery[i];
								mSpecialIdx = i;
								break;
							}
						}
						else if (vBarCount == 8)
						{
							if (mFruitResult.Lottery[i] < 6 || mFruitResult.Lottery[i] > 8)
							{
								mSpecialResult = mFruitResult.Lottery[i];
								mSpecialIdx = i;
								break;
							}
						}
						else if (vG7Count == 8)
						{
							if (mFruitResult.Lottery[i] != 9 && mFruitResult.Lottery[i] != 10)
							{
								mSpecialResult = mFruitResult.Lottery[i];
								mSpecialIdx = i;
								break;
							}
						}
					}
				}
				else
				{
					mIsGibowFailure = true;
				}
			}
			// After Special, SuperSB or Rush rounds the win accumulates across rounds; after a
			// normal round it is replaced.
			mTempGoalMoney += mFruitResult.Rate;
			return;
		}
		if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 2))
		{
			mTempGoalMoney += mFruitResult.Rate;
			return;
		}
		mTempGoalMoney = mFruitResult.Rate;
	}
	/// <summary> 檢查特殊狀態 </summary>
	protected override bool GetIsBonus()
	{
		return true;
	}

	/// <summary> 取得UI </summary>
	private TUI_GibowSlot GetUI()
	{
		return (TUI_GibowSlot)mUI;
	}
	/// <summary> 取出老虎機資訊 </summary>
	private TGibowSlotInfo[] GetSlotInfo()
	{
		return (TGibowSlotInfo[])mSlotInfo;
	}
	/// <summary> 取出自動停止設置 </summary>
	private TGibowSlotAutoStop GetSlotAutoStop()
	{
		return (TGibowSlotAutoStop)mSlotAutoStop;
	}
	/// <summary> 取得圖號材質 </summary>
	/// <param name="vValue">1~11:圖號</param>
	/// <param name="vKind">1:一般模式 2:吉寶模式 3:最終發亮 4:最終發亮模糊 5:最終暗化 6:重置</param>
	private Material GetFruitMat(byte vValue, byte vKind, byte vDiamondCount = 0)
	{
		// Kinds 1 and 6 go by the current kind: normal uses base faces (bonus faces while still in
		// Gibow for kind 1); Special and SuperSB use bonus faces; in other kinds only the diamond
		// keeps a bonus face and the rest get the fallback face at index 11.
		switch (vKind)
		{
			case 1:
			case 6:
				{
					if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1))
					{
						if (vKind == 1)
						{
							if (mIsExitGibow)
							{
								return mBaseMat[vValue - 1];
							}
							else
							{
								return mBaseBonusMat[vValue - 1];
							}
						}
						else if (vValue == 12 && vKind == 6)
						{
							// Value 12 maps to the first base face, matching RandomSlotNdx, which
							// also stores 12 as 1.
							return mBaseMat[0];
						}
						else
						{
							return mBaseMat[vValue - 1];
						}
					}
					else if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 1) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 1))
					{
						return mBaseBonusMat[vValue - 1];
					}
					else if (vValue == mMaterialMaxCount)
					{
						return mBaseBonusMat[vValue - 1];
					}
					return mBaseBonusMat_H[11];
				}
			case 2:
				{
					// Kinds 2 to 5 go by mOldGameKind, the kind in force before the latest
					// Rcv_Stopdown.
					if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
					{
						return mBaseMat[vValue - 1];
					}
					else if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 2) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 2))
					{
						return mBaseBonusMat[vValue - 1];
					}
					else if (vValue == mMaterialMaxCount)
					{
						return mBaseBonusMat[vValue - 1];
					}
					return mBaseBonusMat_H[11];
				}
			case 3:
				{
					if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
					{
						return mBaseMat_H[vValue - 1];
					}
					else if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 2) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 2))
					{
						return mBaseBonusMat_H[vValue - 1];
					}
					else if (vDiamondCount > 0)
					{
						if (vValue == mMaterialMaxCount)
						{
							return mBaseBonusMat_H[vValue - 1];
						}
						else
						{
							return mBaseBonusMat_H[11];
						}
					}
					else
					{
						return mBaseBonusMat_H[12];
					}
				}
			case 4:
			case 5:
				{
					if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
					{
						if (vKind == 4)
						{
							return mBaseMat[vValue - 1];
						}
						else
						{
							return mBaseMat_D[vValue - 1];
						}
					}
					else if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 2) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 2))
					{
						if (vKind == 4)
						{
							return mBaseBonusMat[vValue - 1];
						}
						else
						{
							return mBaseBonusMat_D[vValue - 1];
						}
					}
					else if (vValue == mMaterialMaxCount)
					{
						if (vKind == 4)
						{
							return mBaseBonusMat[vValue - 1];
						}
						else
						{
							return mBaseBonusMat_D[vValue - 1];
						}
					}
					return mBaseBonusMat_H[11];
				}

		}
		// Any other kind returns null.
		return null;
	}
	/// <summary> 指定機台編號 </summary>
	protected override void SetRegID(ushort vRegID)
	{
		base.SetRegID(vRegID);
		// The label is optional in the UI, so it is updated only when present.
		if (UI.RegID != null)
		{
			UI.RegID.Value = vRegID;
		}
	}
	/// <summary> 指定桌號 </summary>
	protected override void SetTableID(ushort vTableID)
	{
		base.SetTableID(vTableID);
		if (UI.TableID != null)
		{
			UI.TableID.Value = vTableID;
		}
	}
	protected override void SetLuckHp(ushort vLuckHp)
	{
		base.SetLuckHp(vLuckHp);
		// Unlike the ID setters, this writes to the UI without a null check.
		UI.LuckHp = vLuckHp;
	}
	/// <summary> 指定老虎機資訊 </summary>
	private void SetSlotInfo(TGibowSlotInfo[] vSlotInfo)
	{
		mSlotInfo = vSlotInfo;
	}
	/// <summary> 設定老虎機顯示 </summary>
	private void SetSlotMode()
	{
		// Redresses every reel for the kind read in DoInto, using the same Rush checker layout as
		// TickWheel.
		int i, j;
		for (i = 0; i < mWheelMaxCount; i++)
		{
			for (j = 0; j < mMaterialMaxCount; j++)
			{
				if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 1))
				{
					if (((int)mWheelPos[i] + 2) % mMaterialMaxCount == j)
					{
						mResultMat[j] = GetFruitMat(mWheelVal[i][j], 1);
					}
					else
					{
						if (i % 2 == 0)
						{
							if (j % 2 == 0)
							{
								mResultMat[j] = mBaseBonusMat[10];
							}
							else
							{
								mResultMat[j] = mBaseBonusMat_H[11];
							}
						}
						else
						{
							if (j % 2 == 1)
							{
								mResultMat[j] = mBaseBonusMat[10];
							}
							else
							{
								mResultMat[j] = mBaseBonusMat_H[11];
							}
						}
					}
				}
				else
				{
					mResultMat[j] = GetFruitMat(mWheelVal[i][j], 1);
				}
			}
			mWheelMesh[i].materials = mResultMat;
		}

		switch (mGameKind)
		{
			case Const_Gibow.SlotGameKind.FGMKind_Special:
			case Const_Gibow.SlotGameKind.FGMKind_SuperSB:
				// Step 4 with a zero timer makes the Gibow counter show mGibowNum at once without
				// counting a round; Rush uses step 2 to put the Rush counter in its corner.
				mArtWordEffectStage = 4;
				mIsGibowStage = true;
				break;
			case Const_Gibow.SlotGameKind.FGMKind_Rush:
				mArtWordEffectStage = 2;
				break;
		}

	}
	/// <summary> 指定彩虹JP顯示 </summary>
	public void SetPrize(byte iKind, ulong iValue)
	{
		// The diamond counter only moves while idle, with a positive exchange rate and a RegID
		// other than 1, and only for kind 1.
		if (mStage != Const_Gibow.SlotStage.ESLOT_II_IDLE)
		{
			return;
		}
		if (ExchengRate <= 0)
		{
			return;
		}
		if (RegID == 1)
		{
			return;
		}
		if (iKind == 1)
		{
			mNum_DiamondPrize.NumJumper(mNum_DiamondPrize.Value, (int)iValue, 1f);
		}
	}
	/// <summary> 得分項位置可顯示亮燈 </summary>
	private void SetTopLight()
	{
		//是否為彩虹模式
		if (!CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
		{
			mSlotMesh.materials[0].SetFloat("_SecSpeedY", -15f);
		}
		else
		{
			mSlotMat[4] = mUprightLightMat[1];
			mSlotMesh.materials = mSlotMat;
		}

		//設置得獎發亮框
		int vColName = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
		Color vColor = mPrizeLightColor[vColName];
		mSlotMesh.materials[2].SetFloat("_Speed1", 500);
		mSlotMesh.materials[2].SetFloat("_R", vColor.r);
		mSlotMesh.materials[2].SetFloat("_G", vColor.g);
		mSlotMesh.materials[2].SetFloat("_B", vColor.b);

		int vColName2 = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
		while (vColName2 == vColName)
		{
			vColName2 = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
		}
		vColor = mPrizeLightColor[vColName2];
		mSlotMesh.materials[3].SetFloat("_Speed1", 500);
		mSlotMesh.materials[3].SetFloat("_R", vColor.r);
		mSlotMesh.materials[3].SetFloat("_G", vColor.g);
		mSlotMesh.materials[3].SetFloat("_B", vColor.b);
		if (mTopLightObj != null)
			mTopLightObj.SetActive(true);

		int vColName3 = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
		while (vColName3 == vColName || vColName3 == vColName2)
		{
			vColName3 = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
		}

		vColor = mPrizeLightColor[vColName3];
		mSlotMesh.materials[4].SetFloat("_Speed1", 500);
		mSlotMesh.materials[4].SetFloat("_R", vColor.r);
		mSlotMesh.materials[4].SetFloat("_G", vColor.g);
		mSlotMesh.materials[4].SetFloat("_B", vColor.b);
	}
	/// <summary> 指定目前自動與否顯示畫面 </summary>
	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
		// Turning auto off restores the idle sprites and hides the auto effect.
		UIButton vButton = mUI.FindChild("Panel_GibowSlot/InfoContainer/Button_Auto").GetComponent<UIButton>();
		if (!vIsAuto)
		{
			vButton.normalSprite = "auto_b01";
			vButton.hoverSprite = "autoHover_b01";
			mAutoArt.SetActive(false);
		}
		else
		{
			vButton.normalSprite = "auto_b02";
			vButton.hoverSprite = vButton.normalSprite;
			// Turning auto on presses start once at once and sets a 1-second delay that DoAutoRun
			// counts down before later starts.
			mAutoStartDelay = 1;
			Button_Click(( byte )1);
			mAutoArt.SetActive(true);
		}
	}
	/// <summary> 指定玩家獲勝金額並跳動数字 </summary>
	private void SetGetPrizeMoney()
	{
		// For the diamond prize the counter drops by the amount won, and for the rainbow prizes
		// the counters run down from the prize to 0; Get then counts up by the prize.
		switch (mPrizeKind)
		{
			case 1:
				SetPrize(1, (ulong)mNum_DiamondPrize.Value - mPrizeMoney);
				break;
			case JP_Seven:
				UI.SevenPrize.NumJumper((int)mPrizeMoney, 0, 1f);
				break;
			case JP_Bar:
				UI.BarPrize.NumJumper((int)mPrizeMoney, 0, 1f);
				break;
		}
		UI.Get.NumJumper(mTempGoalMoney, mTempGoalMoney + (int)mPrizeMoney, 1f);
	}
	/// <summary> 指定玩家獲勝得分 </summary>
	private void SetGoalPrize()
	{
		// vXCount counts equal adjacent pairs (8 = full board) and vYCount counts diamonds, symbol
		// 11.
		int vPic, vMatPos;
		byte vXCount = 0;
		byte vYCount = 0;
		//檢查得獎項
		for (int i = 0; i < 9; i++)
		{
			if (i + 1 < 9 && mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
			{
				vXCount++;
			}
			if (mFruitResult.Lottery[i] == 11)
			{
				vYCount++;
			}

		}
		if (CheckLine(vYCount, vXCount))
		{
			for (int j = 0; j < 9; j++)
			{
				vPic = mFruitResult.Lottery[j];
				vMatPos = ((int)mWheelPos[j] + 2) % mMaterialMaxCount;
				//全對 暗化且模糊
				if (mFruitOnOff[j] == 5)
				{
					mResultMat[vMatPos] = GetFruitMat((byte)vPic, 4);
				}
				//全對 暗化
				else if (mFruitOnOff[j] == 0)
				{
					mResultMat[vMatPos] = GetFruitMat((byte)vPic, 5);
				}
				//圈線框與發亮
				else
				{
					if (mFruitOnOff[j] == 4 || mFruitOnOff[j] == 1)
					{
						//得獎圖號圈線框
						mGoalFrame[j].SetActive(true);
					}
					// Mark 1 first fills every face of the reel with the base material of the same
					// index before the highlight goes on.
					if (mFruitOnOff[j] == 1)
					{
						//全對 未閃爍
						for (int x = 0; x < mMaterialMaxCount; x++)
						{
							mResultMat[x] = mBaseMat[x];
						}
					}
					//中獎圖號發亮
					mResultMat[vMatPos] = GetFruitMat((byte)vPic, 3, vYCount);
				}
				mWheelMesh[j].materials = mResultMat;
				ShowPrizeLight(1);
			}
			// Five seconds later DoAutoRun resets the reel faces when auto is off.
			mClearDelayTime = 5;
			//檢查是否不為特殊模式
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1))
			{
				mIsExitGibow = true;
				if (mPrizeKind != 1)
				{
					mGoalPrizeStage = 1;
					mScoreBuckleTime = 1f;
					DoRecord(mTempGoalMoney);
				}
				else
				{
					mGoalPrizeStage = 3;
					mScoreBuckleTime = 2;
					mEffectStage = 6;
				}

				mIsGibowStage = false;
				mIntoGibowKind = 0;
				mGibowNum = 0;
			}
			//顯示中獎數字
			if (mFruitResult.Rate > 0 || mPrizeKind > 0 )
			{
				UI.Get.Value = mTempGoalMoney;
			}
			//顯示Bonus數字
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 1))
			{
				mNum_RushBonus.Value = mBonusNum;
			}
			// Gibow rounds show the round counter; the first Rush round after a normal one shows
			// the Rush banner instead.
			if (mIsGibowStage)
			{
				mArtWordEffectStage = 3;
			}
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 1) && CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 2))
			{
				mArtWordEffectStage = 1;
			}
		}
		//利用派彩金額清除走獎金額
		if (mPrizeKind < 98)
		{
			UI.SevenPrize.Value = (int)mJPInfo.Rainbow7JP;
			UI.BarPrize.Value = (int)mJPInfo.RainbowBarJP;
		}
		else
		{
			mGoalPrizeStage = 3;
			mScoreBuckleTime = 2F;
			mPrizeMoney = (ulong)mJPInfo.GetJPMoney;
		}
        UI.ItemBar.DoUseItem(false);
	}
	/// <summary> 強制停止 </summary>
	public void SetForcedStop()
	{
		// Runs only once per spin and only after the result arrived. Reels still in stages 1 to 5
		// jump to stage 3, and value 4 blocks a second call and the auto quick-stop check in
		// DoRunning.
		if (!mWheelForcedStop && mSendandRcv == 3)
		{
			mWheelForcedStop = true;
			for (int i = 0; i < mWheelMaxCount; i++)
			{
				if (mWheelStage[i] > 0 && mWheelStage[i] < 6)
				{
					mWheelStage[i] = 3;
				}
			}
			mSendandRcv = 4;
		}
	}
	/// <summary> 指定老虎機自動停止設置 </summary>
	private void SetSlotAutoStop(TGibowSlotAutoStop vSlotAutoStop)
	{
		// Setting new limits restarts the counters they are compared against.
		mSlotAutoStop = vSlotAutoStop;
		BonusTime = 0;
		CycleTime = 0;
		CoinTime = 0;
		// 確認是否可停止轉動
		if (vSlotAutoStop.QuickStop)
		{
			mAutoStop = true;
		}
		else
		{
			mAutoStop = false;
		}
	}
	/// <summary> 顯示特效 </summary>
	/// <param name="vName">顯示名稱</param>
	/// <param name="vTime">特效顯示時間</param>
	public void DoEffect(string vName, float vTime)
	{
		StartCoroutine(Load_Effect(vName, vTime));
	}
	/// <summary> 設定自動停止狀態 </summary>
	public void DoAutoStopInfo(byte vKind = 0)
	{
		// Kind 1 counts a bonus entry and any other value one cycle, each only when that limit is
		// enabled.
		if (mSlotAutoStop == null)
		{
			return;
		}
		if (vKind == 1)
		{
			if (mSlotAutoStop.Bonuslimit)
			{
				BonusTime++;
			}
		}
		else
		{
			if (mSlotAutoStop.Cyclelimit)
			{
				CycleTime++;
			}
		}
	}

	#endregion

	#region public function

	/// <summary> 將 server 指定的數據代入表現層 </summary>
	public override void DoInto(System.Object vValue = null)
	{
		// Reads in a fixed order that must match the server: rainbow 7 and BAR jackpots, game
		// kind, a round count, bet multiple, then total and current cycles.
		ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
		mJPInfo.Rainbow7JP = vMsg.ReadDouble();
		mJPInfo.RainbowBarJP = vMsg.ReadDouble();
		mGameKind = (Const_Gibow.SlotGameKind)vMsg.ReadByte();
		ushort vTemp = vMsg.ReadUShort();
		// The count becomes the Gibow round count for Special and SuperSB or the Rush count for
		// Rush; in normal mode it is discarded.
		switch (mGameKind)
		{
			case Const_Gibow.SlotGameKind.FGMKind_Special:
			case Const_Gibow.SlotGameKind.FGMKind_SuperSB:
				mGibowNum = ( byte )vTemp;
				break;
			case Const_Gibow.SlotGameKind.FGMKind_Rush:
				mBonusNum = ( byte )vTemp;
				break;
		}
		mBetMultiple = vMsg.ReadByte();
		// A zero multiple is raised to 1, so later coin and bet sums never use 0.
		if (mBetMultiple == 0)
		{
			mBetMultiple = 1;
		}
		mBeforeBetMultiple = mBetMultiple;
		for (int i = 0; i < 8; i++)
		{
			mGoalLight_Lb[i].text = mBetMultiple.ToString();
		}

		UI.SevenPrize.Value = (int)mJPInfo.Rainbow7JP;
		UI.BarPrize.Value = (int)mJPInfo.RainbowBarJP;
		SetPrize(1, GameInfo.JPMgr.DiamondPrize);
		UI.Coin.Value = mPlayerHaveChip;
		LuckHp = GameInfo.RoleMgr.LuckHP;
		TotalCycle = vMsg.ReadInt();
		Cycle = vMsg.ReadInt();
		// Runs last, after the kind and counts are known, so reels and banners match the resumed
		// state.
		SetSlotMode();
	}
	/// <summary> 開啟自動轉動按鈕 </summary>
	public override void DoAutoRun()
	{
		// Two roles, both only while a start is allowed: with auto on, count down mAutoStartDelay
		// and start the next spin; with auto off, count down mClearDelayTime and reset the reel
		// faces.
		if (CheckCanStartup())
		{
			if (CheckCanAutoRun())
			{
				if (mAutoStartDelay >= 0)
				{
					mAutoStartDelay -= Time.deltaTime;
					if (mAutoStartDelay < 0)
					{
						mAutoStartDelay = -1f;
						if (!mIsOffLineStage)
						{
							DoStartup();
						}
						else
						{
							DebugStartSlot();
						}
					}
				}
			}
			else
			{
				if (mClearDelayTime >= 0)
				{
					mClearDelayTime -= Time.deltaTime;
					if (mClearDelayTime < 0)
					{
						DoReset();
					}
				}
			}
		}
	}
	/// <summary> 啟動轉輪 </summary>
	private void DoStartRun()
	{
		//判斷現在狀態 並做相對的動作
		if (mStage != Const_Gibow.SlotStage.ESLOT_II_START)
		{
			return;
		}

		// A normal spin starts every reel and clears the last win display; a special respin starts
		// only the chosen reel and plays its sound.
		if (!mIsSpetialStage)
		{
			for (int i = 0; i < mWheelMaxCount; i++)
			{
				mWheelStage[i] = 1;
			}
			ResetActorHidden();
			ShowPrizeLight(0);
		}
		else
		{
			mWheelStage[mSpecialIdx] = 1;
			mAud_Special.Play();
		}
		mClearDelayTime = -1;
		mWheelForcedStop = false;

		mStage = Const_Gibow.SlotStage.ESLOT_II_RUNNING;

	}
	/// <summary> 轉輪中 </summary>
	private void DoRunning()
	{
		if (mStage != Const_Gibow.SlotStage.ESLOT_II_RUNNING)
		{
			return;
		}
		// Ticks every reel and moves to GOAL once all of them are at stage 0.
		bool vRunFinish = true;
		//轉輪更新
		for (int i = 0; i < mWheelMaxCount; i++)
		{
			TickWheel(i, Time.deltaTime);
			if (mWheelStage[i] != 0)
			{
				vRunFinish = false;
			}
		}
		//轉輪全部停止
		if (vRunFinish)
		{
			mStage = Const_Gibow.SlotStage.ESLOT_II_GOAL;
			return;
		}
		// With quick stop on, the reels are forced to stop as soon as the result arrives, except
		// during a special respin.
		if(mAutoStop && mSendandRcv == 3 && !mIsSpetialStage){
			SetForcedStop();
		}
	}
	/// <summary> 結束轉輪 </summary>
	private void DoEnd()
	{
		if (mStage != Const_Gibow.SlotStage.ESLOT_II_END)
		{
			return;
		}
		// Back to idle, ready for input; after a special respin ShowGibowEffect continues 1.5
		// seconds later.
		mSendandRcv = 0;
		mStage = Const_Gibow.SlotStage.ESLOT_II_IDLE;
		if (mIsSpetialStage)
		{
			mSpecialDelayTime = 1.5f;
		}
	}
	/// <summary> 遊戲重置 </summary>
	public override void DoReset()
	{
		ShowPrizeLight(0);
		ResetActorHidden();
		for (int i = 0; i < mWheelMaxCount; i++)
		{
			// The visible face is (position + 2) % 11; for example position 9 gives face 0.
			byte vTmpPos = (byte)((mWheelPos[i] + 2) % 11);

			if (mOldResult[i] > 0)
			{
				for (int j = 0; j < mMaterialMaxCount; j++)
				{
					if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1))
					{
						mResultMat[j] = mBaseMat[mWheelVal[i][j] - 1];
					}
					else
					{
						mResultMat[j] = mBaseBonusMat[mWheelVal[i][j] - 1];
					}
				}
				// The visible face is set back to the last result through kind 6.
				mResultMat[vTmpPos] = GetFruitMat(mOldResult[i], 6);
				mWheelMesh[i].materials = mResultMat;
			}
		}
		mClearDelayTime = -1;
	}
	/// <summary> 查詢結果 </summary>
	public override void DoOpenLottery(System.Object vValue = null)
	{
	}
	/// <summary> 紀錄得獎時間、得獎紀錄、得獎金額 </summary>
	public override void DoRecord(System.Object vValue = null)
	{
		// A win is recorded only for a full board between two normal rounds, the end of a Rush
		// run, or the end of Gibow mode; the matching banners are hidden or queued here.
		int vGetMoney = (int)vValue;
		//連線次數
		byte vDoineCount = 0;
		//7圖號數
		byte vG7Count = 0;
		//得獎鑽石數
		byte vDiaCount = 0;
		//BAR圖號數
		byte vBarCount = 0;
		//7圖號連線次數
		byte vDoPicCount = 0;
		//BAR 圖號連線次數
		byte vBarInsertCount = 0;

		string vDate = "";
		string vNumber = "";
		string vKind = "";
		string vMoney = "";

		//是否要紀錄
		bool vIsRecord = false;

		//檢查得獎項
		for (int i = 0; i < 9; i++)
		{
			if (i + 1 < 9 && mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
			{
				vDoineCount++;
			}
			if (mFruitResult.Lottery[i] == 11)
			{
				vDiaCount++;
			}
			if (mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
			{
				vG7Count++;
			}
			if (mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8)
			{
				vBarCount++;
			}

			if (i < 8)
			{
				if (mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
				{
					if (mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
					{
						vDoPicCount++;
					}
				}
				if (mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8 && mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
				{
					vBarInsertCount++;
				}
			}
		}
		//紀錄一般遊戲玩法
		if ((vDoineCount == 8 || vG7Count == 9 || vBarCount == 9))
		{

			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 3))
			{
				// The date string is built from server time as MM/dd HH:mm.
				vDate = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
				vNumber = RegID.ToString("00") + "-" + TableID.ToString("000");
				vMoney = vGetMoney.ToString();
				if (vG7Count == 9 && vDoPicCount < 8)
				{
					vKind = Const_Common.GetDataString(Const_Gibow.mPrizeItemName[0][12]);
					mArtWordEffectStage = 7;
				}
				else if (vBarCount == 9 && vBarInsertCount < 8)
				{
					vKind = Const_Common.GetDataString(Const_Gibow.mPrizeItemName[0][13]);
					mArtWordEffectStage = 7;
				}
				else
				{
					// The name comes from reel 0's symbol, and only symbols below 6 queue the
					// money banner.
					vKind = Const_Common.GetDataString(Const_Gibow.mPrizeItemName[0][mFruitResult.Lottery[0]]);
					if (mFruitResult.Lottery[0] < 6)
						mArtWordEffectStage = 7;
				}
				vIsRecord = true;
			}
		}
		//紀錄額外玩法
		if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 6))
		{
			vDate = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
			vNumber = RegID.ToString("00") + "-" + TableID.ToString("000");
			vKind = string.Format(Const_Common.GetDataString(50057),mBonusCount);
			vMoney = vGetMoney.ToString();
			vIsRecord = true;
			mRushBonus.transform.localScale = new Vector3(0, 0, 0);
			mArtWordEffectStage = 7;
		}
		//紀錄吉寶特殊玩法
		if (mIsGibowStage && mIsExitGibow)
		{
			vDate = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
			vNumber = RegID.ToString("00") + "-" + TableID.ToString("000");
			if (mIntoGibowKind == 0)
			{
				vKind = Const_Common.GetDataString(50040);
			}
			else
			{
				// The name index is the Gibow kind minus 5.
				vKind = Const_Common.GetDataString(Const_Gibow.mPrizeItemName[1][mIntoGibowKind - 5]);
			}
			vMoney = vGetMoney.ToString();
			vIsRecord = true;
			mBonus.transform.localScale = new Vector3(0, 0, 0);
			mGibowArtWord.transform.localScale = new Vector3(0, 0, 0);
			mSPGibowArtWord.transform.localScale = new Vector3(0, 0, 0);
			mArtWordEffectStage = 7;
		}
		if (vIsRecord)
		{
			// The list holds at most 1000 entries: when full, every entry moves down one place,
			// the oldest is dropped and the new one goes last.
			if (mPrizeList.Count >= 1000)
			{
				for (int i = 0; i < mPrizeList.Count; i++)
				{
					if (i != mPrizeList.Count - 1)
					{
						mPrizeList[i] = mPrizeList[i + 1];
					}
					else
					{
						mPrizeList[i] = new rSlotPrizeRecord(vDate, vNumber, vKind, vMoney);
					}
				}
			}
			else
			{
				mPrizeList.Add(new rSlotPrizeRecord(vDate, vNumber, vKind, vMoney));
			}
			SavePrizeRecord();
		}


	}
	/// <summary> 玩家下注 </summary>
	public override void DoBet(System.Object vValue = null)
	{
		// Kinds: 0 resets to 1, 1 jumps to 10, 2 adds one (10 wraps to 1), and 3, from DoStartup,
		// keeps the multiple and only refreshes labels and coin preview.
		byte vKind = (byte)vValue;

		if (!CheckCanBet())
		{
			return;
		}
		// Max bet needs ten single bets in chips; a single step needs the next multiple. For
		// example single 100, multiple 3 and 350 chips: step to 4 needs 400, so DoRate runs.
		if (vKind == 1 && mPlayerHaveChip < mSingleMoney * 10)
		{
			//造成錢不夠下錯誤訊息
			DoRate();
			return;
		}
		if (vKind == 2 && mBetMultiple + 1 <= 10 && mPlayerHaveChip < mSingleMoney * (mBetMultiple + 1))
		{
			//造成錢不夠下錯誤訊息
			DoRate();
			return;

		}

		//0:直接設置 1:倍數最大 2:單倍數
		if (vKind == 0)
		{
			mBetMultiple = 1;
		}
		else if (vKind == 1)
		{
			if (mBetMultiple < 10 && mBetMultiple >= 0)
			{
				mBetMultiple = 10;
				mBeforeBetMultiple = mBetMultiple;
			}
		}
		else if (vKind == 2)
		{
			if (mBetMultiple < 10 && mBetMultiple >= 0)
			{
				mBetMultiple++;
				mBeforeBetMultiple = mBetMultiple;
			}
			else if (mBetMultiple == 10)
			{
				mBetMultiple = 1;
				mBeforeBetMultiple = mBetMultiple;
			}
		}
		UI.Bet.Value = mBetMultiple * mSingleMoney;
		for (int i = 0; i < 8; i++)
		{
			mGoalLight_Lb[i].text = mBetMultiple.ToString();
		}

		//倍數改變時. 將籌碼先扣掉
		if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1))
		{
			int vMoney = mPlayerHaveChip;
			vMoney -= (mBetMultiple * mSingleMoney);
			UI.Coin.Value = vMoney;
		}
	}
	/// <summary> 開始轉輪 </summary>
	public override void DoStartup()
	{
		//檢查轉輪狀況是否允許
		if (mStage == Const_Gibow.SlotStage.ESLOT_II_IDLE)
		{
			// The diamond counter and any finished jackpot display are refreshed before each spin.
			SetPrize(1, GameInfo.JPMgr.DiamondPrize);
			if (mPrizeKind > 0)
			{
				UI.SevenPrize.Value = (int)mJPInfo.Rainbow7JP;
				UI.BarPrize.Value = (int)mJPInfo.RainbowBarJP;
				mPrizeKind = 0;
				mJPInfo.GetJPMoney = 0;
			}
			// When an auto limit is met, the auto-stop window opens instead of spinning.
			if (CheckStopAutoRun())
			{
				GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(111));
				return;
			}
			if (IsAutoItem)
			{
                UI.ItemBar.DoAutoUseItem();
			}
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1))
			{
				//檢查倍數是否為零
				if (mBeforeBetMultiple == 0)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString( 60060 ), null));
					return;
				}

				//檢查籌碼是否足夠
				if (mPlayerHaveChip >= mBeforeBetMultiple * mSingleMoney)
				{
					// The remembered multiple is restored before the bet, so a multiple dropped to
					// 1 by a failed start is not kept.
					mBetMultiple = mBeforeBetMultiple;
					DoBet(( byte )3);
				}
				else
				{
					mBetMultiple = 1;
					DoReset();
					DoRate();
					return;
				}
				mSendandRcv = 1;
			}
			else
			{
				if (mBeforeBetMultiple > 0 && mBeforeBetMultiple <= 10)
				{
					mBetMultiple = mBeforeBetMultiple;
					DoBet(( byte )3);
				}
				mSendandRcv = 1;
			}

			//送出轉輪訊息
			Send_Startup();
		}
	}
	/// <summary> 停止轉輪 目前判斷在輪轉動流程 若狀態是在開始時停止計算花費 </summary>
	public override void DoStopdown(System.Object vValue = null)
	{
	}
	/// <summary> 轉輪派彩 </summary>
	public override void DoBalance()
	{
		if (!CheckCanBalance())
		{
			return;
		}
		// Ends a special respin: hides its frame, clears the index and result, and stops its
		// sound.
		if (mIsSpetialStage)
		{
			mIsSpetialStage = false;
			mSpecialFrame[mSpecialIdx].SetActive(false);
			mSpecialIdx = -1;
			mSpecialResult = 0;
			mAud_Special.Stop();
		}
		//特殊吉寶次數執行
		if (mIsGibowFailure && CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_NormalGame, 1))
		{
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 2) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 2))
			{
				if (mSpecialDelayTime == -1)
				{
					mSpecialDelayTime = 1.5f;
				}
				return;
			}
		}
		SetGoalPrize();
		mStage = Const_Gibow.SlotStage.ESLOT_II_END;

		// Unused assets are released every 10 total cycles.
		if (TotalCycle % 10 == 0)
		{
			Resources.UnloadUnusedAssets();
		}

		// Auto play restarts 1 second after each payout.
		if (IsAuto)
			mAutoStartDelay = 1;
	}
	#endregion

	#region delegate function
	private void Button_Click(System.Object iObject)
	{
		// Stop works at any time; every other button needs a start to be allowed, and the bet
		// buttons are ignored in auto play.
		byte vButtonKind = (byte)iObject;
		//是否為非StartUp 要判斷狀態
		if (vButtonKind != 2)
		{
			if (!CheckCanStartup())
			{
				return;
			}
		}
		if (vButtonKind > 2)
		{
			if (IsAuto)
			{
				return;
			}
		}
		switch (vButtonKind)
		{
			case 1:	// 啟動
                mAud_Button_Start.Play();
				if (!mIsOffLineStage)
				{
					DoStartup();
				}
				else
				{
					DebugStartSlot();
				}
				break;

			case 2:	// 停止
				mAud_Button_Stop.Play();
				SetForcedStop();
				break;

			case 3:	// 最大下注
				mAud_Button_Max.Play();
				DoBet(( byte )1);
				break;

			case 4:	// 單一下注
				mAud_Button_Single.Play();
				DoBet(( byte )2);
				break;
		}
	}
	#endregion

	#region send function
	/// <summary> 送出老虎機資訊 </summary>
	protected override void Send_Info()
	{
		// Opens the data window with the close handler instead of sending a message.
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(111, Button_SlotDataInfo_Close, ""));
	}
	/// <summary> 送出退出老虎機 </summary>
	protected override void Send_Quit()
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		// All machine messages use main code 15; the second byte picks the request.
		GameInfo.NetMgr.SendMessage((byte)15, (byte)4, vMsg);
	}
	/// <summary> 送出維持老虎機連線 </summary>
	protected override void Send_Keep()
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage((byte)15, (byte)9, vMsg);
	}
	/// <summary> 送出啟動轉輪 </summary>
	protected override void Send_Startup()
	{
		// Without a RegID and TableID the machine has not been entered, so no start is sent.
		if (RegID == 0 || TableID == 0)
		{
			Debug.Log("Not Enter Slot");
			return;
		}
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		// Sends the current bet multiple as a single byte.
		vMsg.WriteByte(mBetMultiple);
		GameInfo.NetMgr.SendMessage((byte)15, (byte)5, vMsg);
		mSendandRcv = 1;
	}
	/// <summary> 送出停止轉輪 </summary>
	protected override void Send_Stopdown(System.Object vValue = null)
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		// START makes the reels spin while waiting for the result; value 2 tells TickWheel not to
		// land yet.
		mStage = Const_Gibow.SlotStage.ESLOT_II_START;
		GameInfo.NetMgr.SendMessage((byte)15, (byte)6, vMsg);
		mSendandRcv = 2;
	}
	/// <summary> 自動送出停止轉輪 </summary>
	public override void Send_SupplyStopdown()
	{
		Send_Stopdown(null);
	}
	/// <summary> 送出兌換轉珠數量 </summary>
	protected override void Send_ChangeCoin(int vLimitMoney)
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteInt(vLimitMoney);
		GameInfo.NetMgr.SendMessage((byte)15, (byte)7, vMsg);
	}
	#endregion

	#region rcv function
	/// <summary> 處理開始轉輪訊息 </summary>
	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		// The coin display updates only when playing plain normal rounds; Cycle counts normal
		// rounds only, TotalCycle every round.
		mPlayerHaveChip = vMsg.ReadInt();
		if (mIsExitGibow && mGameKind == Const_Gibow.SlotGameKind.FGMKind_NormalGame && mOldGameKind == Const_Gibow.SlotGameKind.FGMKind_NormalGame)
		{
			UI.Coin.Value = mPlayerHaveChip;
		}
		if (mGameKind == Const_Gibow.SlotGameKind.FGMKind_NormalGame)
		{
			Cycle++;
		}
		TotalCycle++;
		// Asks for the result right away, so the reels begin turning as the reply is awaited.
		Send_Stopdown();
	}
	/// <summary> 處理停止轉輪訊息 </summary>
	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		// Read order must match the server: chips, new game kind, rate, nine symbols, then a Rush
		// count byte only when the kind is Rush.
		mPlayerHaveChip = vMsg.ReadInt();
		mOldGameKind = mGameKind;
		mGameKind = (Const_Gibow.SlotGameKind)vMsg.ReadByte();
		mFruitResult.Rate = vMsg.ReadInt();
		Debug.Log("Get Money:" + mFruitResult.Rate);
		string vDebug = "Wheel  ";
		for (int i = 0; i < mWheelMaxCount; i++)
		{
			mFruitResult.Lottery[i] = vMsg.ReadByte();
			vDebug += mFruitResult.Lottery[i] + ",";
		}
		Debug.Log(vDebug);

		// Entering Rush, Special or SuperSB from another kind counts one bonus entry toward the
		// auto limit.
		if (mOldGameKind != mGameKind)
		{
			if (CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Rush, 1) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_Special, 1) || CheckIsBonus(Const_Gibow.SlotGameKind.FGMKind_SuperSB, 1))
			{
				DoAutoStopInfo(1);
			}
		}
		if (mGameKind == Const_Gibow.SlotGameKind.FGMKind_Rush)
		{
			mBonusNum = vMsg.ReadByte();
			// mBonusCount keeps the first Rush count of a run for the record text.
			if (mBonusCount == 0)
			{
				mBonusCount = mBonusNum;
			}
		}
		CheckIsRunSpecial();
		// Pending win and jackpot are taken back off the held chips, so the payout count can add
		// them on screen.
		mPlayerHaveChip = mPlayerHaveChip - mTempGoalMoney - mJPInfo.GetJPMoney;
		Debug.Log( mPlayerHaveChip );
		// Value 3 lets the reels land; DoAutoStopInfo then counts this cycle.
		mSendandRcv = 3;

		DoAutoStopInfo();

		if (!IsPlayedGame)
		{
			IsPlayedGame = true;
		}
	}
	/// <summary> 處理兌換轉珠訊息 </summary>
	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		// Code 0 means success and may restart auto play; code 1 offers the shop, 99 shows a
		// message, and any non-zero code turns auto off.
		byte vReturnCode = vMsg.ReadByte();
		if (vReturnCode == 0)
		{
			mPlayerHaveChip = vMsg.ReadInt();
			UI.Coin.Value = mPlayerHaveChip;
			IsOpenAuto = true;
			if (IsAuto)
			{
				DoStartup();
			}
		}
		else
		{
			if (vReturnCode == 1)
			{
				string vMessage = ShopIntroduction + Const_Common.GetDataString( 60061 );
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", vMessage, Const_Common.GetDataString( 65111 ), Button_OpenShop));
			}
			else if (vReturnCode == 99)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString( 60292 ), null));
			}
			IsAuto = false;
		}
	}
	/// <summary> 處理JP訊息 </summary>
	public void Rcv_UpdateJP(ByteArrayBuffer vMsg)
	{
		// The prize kind and paid amount are present only when the first byte is 1; both rainbow
		// jackpots always follow.
		byte vIsUpdate = vMsg.ReadByte();
		if (vIsUpdate == 1)
		{
			vIsUpdate = vMsg.ReadByte();
			switch (vIsUpdate)
			{
				case 1:
					mPrizeKind = JP_Seven;
					break;
				case 2:
					mPrizeKind = JP_Bar;
					break;
			}
			mJPInfo.GetJPMoney = vMsg.ReadInt();
		}
		mJPInfo.Rainbow7JP = vMsg.ReadDouble();
		mJPInfo.RainbowBarJP = vMsg.ReadDouble();
	}
	/// <summary> 處理JP派彩數 </summary>
	public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
	{
		// Prize kind 1 marks the diamond prize for the auto-stop check.
		mPrizeKind = vMsg.ReadByte();
		if (mPrizeKind == 1)
		{
			mSlotAutoStop.LottoryGet = true;
		}
		mPrizeMoney = vMsg.ReadULong();
	}
	/// <summary> 處理道具訊息 </summary>
	public override void Rcv_UseItem()
	{
        UI.ItemBar.DoUseItem( true );
	}
    #endregion

    #region Gold
    public void SetGoldJumpData()
    {
        // Sets where chip showers start and land and how they move; skipped when no coin manager
        // exists.
        if (GameInfo.GoldCoinMgr != null)
        {
            GameInfo.GoldCoinMgr.SetBeginPos(new Vector3(70f, -200f, 0f));
            GameInfo.GoldCoinMgr.SetTargetPos(new Vector3(-400f, 210f, 0f));
            GameInfo.GoldCoinMgr.SetXRange(-230f, 230f);
            GameInfo.GoldCoinMgr.SetYRange(160f, 200f);
            GameInfo.GoldCoinMgr.GoldCoins.IntervalTime = 0.09f;
            GameInfo.GoldCoinMgr.GoldCoins.MoveBackFIX = 0.04f;
            GameInfo.GoldCoinMgr.GoldCoins.BackTime = 0.5f;
            GameInfo.GoldCoinMgr.GoldCoins.ShowKind = 0;
        }
    }
    #endregion

    public void Free()
	{
		// Destroys the reels and loaded effects and drops references. mIsInitFinish stays true, so
		// Update would still read these arrays; call this only when the object is being removed.
		if (mSlotWheel != null)
		{
			for (int i = 0; i < mWheelMaxCount; i++)
			{
				Destroy(mSlotWheel[i]);
				mSlotWheel[i] = null;
			}
		}
		mSlotWheel = null;
		mWheelTransform = null;
		mWheelMesh = null;
		mGoalFrame = null;
		mLightningObj = null;
		Destroy(mTopLightObj);
		mTopLightObj = null;
		mLineEffectObj_Gold = null;
		Destroy(mLightningObj);
		mLightningObj = null;
		Destroy(mTopLightObj);
		mTopLightObj = null;
		mLineEffectObj_Gold = null;
		Destroy(mAllPrizeFrameObj);
		mAllPrizeFrameObj = null;
		mSpecialFrame = null;
		mGoalLight_Lb = null;
		mWheelVal = null;
		mBaseMat = null;
		mBaseMat_D = null;
		mBaseMat_H = null;
		mBaseBonusMat = null;
		mBaseBonusMat_D = null;
		mBaseBonusMat_H = null;
		mBarMat = null;
		mBarColorMat = null;
		mSlotMat = null;
		mUprightLightMat = null;
		mSevenEffectObj = null;
		mSevenTransform = null;
		mBarEffectObj = null;
		mBarTransform = null;
		mBarObjMesh = null;
		mAutoArt = null;
		mPrizeList.Clear();
		mPrizeList = null;
	}

	/// <summary> 指定遊玩次數 </summary>
	protected override void SetCycle(int vCycle)
	{
		// The UI label is optional, so the value is shown only when it exists.
		base.SetCycle(vCycle);
		if (UI.Cycle != null)
		{
			UI.Cycle.Value = vCycle;
		}
	}

	/// <summary> 指定總遊玩次數 </summary>
	protected override void SetTotalCycle(int vTotalCycle)
	{
		base.SetTotalCycle(vTotalCycle);
		if (UI.TotalCycle != null)
		{
			UI.TotalCycle.Value = vTotalCycle;
		}
	}
}
