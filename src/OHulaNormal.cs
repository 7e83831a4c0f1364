using UnityEngine;
using System.Collections.Generic;//使用一般容器

//Player的RootUI->UIMgr.FindUI(eUI.HulaSlot)-> "TUI_HulaSlot" 底下
public class OHulaNormal : MonoBehaviour{

	/// <summary>
	/// UI基底類別 -- 這個類別所掛物件是臥室Player端
	/// </summary>
	protected TUI_Base mUI;
	/// <summary>
	/// UI基底類別 -- 這個類別所掛物件是臥室Player端
	/// </summary>
	public TUI_HulaSlot BaseUI{
		get{return ((TUI_HulaSlot)mUI);}
	}


	/// <summary>
	/// 小線獎號碼表
	/// </summary>
	public static byte [][] SlotLine = new byte [][] {
		new byte [] {5, 6, 7, 8, 9}, new byte [] {0, 1, 2, 3, 4}, new byte [] {10, 11, 12, 13, 14},
		new byte [] {0, 6, 12, 8, 4}, new byte [] {10, 6, 2, 8, 14}, new byte [] {0, 1, 7, 3, 4},
		new byte [] { 10, 11, 7, 13, 14 },	new byte [] {5, 11, 12, 13, 9}, new byte [] {5, 1, 2, 3, 9}
	};

	/// <summary>
	/// 中獎號碼表
	/// </summary>
	public static int[][] SlotRate = new int[][] {
		new int[] {5000, 0, 0, 0, 0, 2000}, new int[] {2500, 0, 0, 50, 200, 1000}, new int[] {1000, 0, 0, 20, 80, 400},
		new int[] {500, 0, 0, 15, 40, 200}, new int[] {400, 0, 0, 10, 30, 160}, new int[] {250, 0, 0, 7, 20, 100},
		new int[] {150, 0, 0, 5, 15, 60}, new int[] {100, 0, 0, 3, 10, 40}, new int[] {50, 0, 0, 2, 5, 20},
		new int[6]
	};

	/// <summary>
	/// 全部一樣中獎號碼表
	/// </summary>
	public static int [] SlotRate2  = new int[] {30, 15};

	/// <summary>
	/// 小線獎字串容器
	/// </summary>
	List<byte>[]mLineList = new List<byte>[9];
	/// <summary>
	/// 小線獎腸數容器
	/// </summary>
	List<byte>[]mLineNum = new List<byte>[9];
	/// <summary>
	/// 當前轉輪是否參與小線獎
	/// </summary>
	byte[] mNowWheelGrid = new byte[15];
	/// <summary>
	/// 小線獎左算起開始數量 -- 格子數量
	/// </summary>
	byte[]mL_LineNum = new byte[9];
	/// <summary>
	/// 小線獎右算起開始數量 -- 格子數量
	/// </summary>
	byte[]mR_LineNum = new byte[9];
	/// <summary>
	/// 左右數列判數表
	/// </summary>
	public static byte[][] LRConLine = new byte[][] {
		new byte[] {0, 1, 2, 3, 4}, //左 -- 0123
		new byte[] {4, 3, 2, 1, 0}  //右 -- 4321
	};

	/// <summary>
	/// 初始圖形
	/// </summary>
	public byte [] mInitPrzPic  = new byte[] {2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9};//15


	/// <summary>
	/// 轉輪中央九宮
	/// </summary>
	public static byte[] CenterNine = new byte[] {1, 2, 3, 6, 7, 8, 11, 12, 13};

	/// <summary>
	/// 拉桿演出步驟
	/// </summary>
	private Animation mHunter      = null;
	/// <summary>
	/// 轉輪基底
	/// </summary>
	private GameObject  mWheelBase = null;
	/// <summary>
	/// 轉輪基底陣列
	/// </summary>
	private OHulaWheel[]mSlotWheel = null;
	/// <summary>
	/// 全暗遮罩陣列
	/// </summary>
	private UISprite[]mDarkMask    = null;
	/// <summary>
	/// 小線獎線條
	/// </summary>
	private GameObject[] mPrizeLine  = null;
	/// <summary>
	/// 中獎圖像基底
	/// </summary>
	private GameObject  mPrizeBase = null;
	/// <summary>
	/// 中獎圖號三維矩陣
	/// [轉輪號][10種圖型][一種圖形三種可能大小]
	/// </summary>
	private UISpriteAnimation[][] mPrizePic = null;
	/// <summary>
	/// 爆炸煙霧陣列
	/// </summary>
	private GameObject[] mSmokeMat = null;
	/// <summary>
	/// 穗馬賽克墊子
	/// </summary>
	private GameObject[] mTasselMat   = null;
	/// <summary>
	/// 大獎畫面
	/// </summary>
	private Animation mBigWin   = null;
	/// <summary>
	/// 超級大獎畫面
	/// </summary>
	private Animation mMegaWin  = null;
	/// <summary>
	/// 得分數字物件
	/// </summary>
	private OUINum2 mGetCoins = null;
	/// <summary>
	/// 特獎線步驟: 0 - 無, 1 - 亮線線號, 2 - 亮線獎圖, 3 - 算結果轉輪, 4 - 收回中獎圖及小線號, 5 - 結束判斷, 6 - 全中獎
	/// </summary>
	private byte mRunPrz   = 0;
	/// <summary>
	/// 演出步驟
	/// </summary>
	private byte mShowStep = 0;
	/// <summary>
	/// 一般後續時間
	/// </summary>
	private float mKegTime = 0F;
	/// <summary>
	/// 單回合總和
	/// </summary>
	private int mRoundTotal = 0;
	/// <summary>
	/// 小獎總和
	/// </summary>
	private int mOneceTotal = 0;
	/// <summary>
	/// 初始獵人上去的位置
	/// </summary>
	private float mHunterUpLocY = 0F;

	#region Property
	/// <summary>
	/// 演出步驟
	/// </summary>
	public byte ShowStep{get{return mShowStep;}}
	/// <summary>
	/// 單回合總和
	/// </summary>
	public int RoundTotal{get{return mRoundTotal;} set{mRoundTotal = value;}}
	/// <summary>
	/// 全部一樣是什麼，0-無，1-HULA，2-HAWAIIAN，3-KAHUNA，4-TRADITIONAL，5-KAPENA，6-NASTY，7-GODDESS，8-SHAMED，9-JACKPOT，10-一般全部一樣，11-一般全一樣
	/// </summary>
	private byte mAllOnePrize = 0;
	/// <summary>
	/// 全部一樣是什麼，0-無，1-HULA，2-HAWAIIAN，3-KAHUNA，4-TRADITIONAL，5-KAPENA，6-NASTY，7-GODDESS，8-SHAMED，9-JACKPOT，10-一般全部一樣，11-一般全一樣
	/// </summary>
	public byte AllOnePrize{get{return mAllOnePrize;}}

	#endregion Property


	/// <summary>
	/// 取得我的UI
	/// Unity呼叫
	/// </summary>
	protected void Awake(){
		mUI = GameInfo.UIMgr.GetUI(eUI.HulaSlot);
	}//end func -- Awake


	/// <summary>
	/// 初始資料或設定
	/// Unity呼叫
	/// </summary>
	protected void Start () {
		InitSlot();

		for(int i = 0; i < 9; i++){
			mLineList[i] = new List<byte>();mLineList[i].Clear();
			mLineNum[i]  = new List<byte>();mLineNum[i].Clear();
		}//for(i)
	}//end func -- Start

	/// <summary>
	/// 初始設定
	/// </summary>
	private void InitSlot(){
		mHunter = mUI.FindChild("Item_HulaSlot/Item_NPC/Hunter").GetComponent<Animation>();
		mHunter.wrapMode = WrapMode.Once;
		mHunter.Stop();
		mHunter.gameObject.SetActive(false);

		InitWheel();

		mDarkMask = new UISprite[15];
		for(int i = 0; i < 15; i++){
			mDarkMask[i] = transform.Find("DarkMask/" + (i + 1).ToString("D2")).GetComponent<UISprite>();
			mDarkMask[i].gameObject.SetActive(false);
		}//for(i)

		mPrizeLine = new GameObject[9];
		for(int i = 0; i < 9; i++){
			mPrizeLine[i] = transform.Find("LinePic/" + (i + 1).ToString("D2")).gameObject;
			mPrizeLine[i].SetActive(false);
		}//for(i)
		
		mPrizeBase = transform.Find("PrizePic").gameObject;
		mPrizeBase.transform.localScale = Vector3.zero;
		if(mPrizePic == null){
			mPrizePic = new UISpriteAnimation[15][];
			for(int i = 0; i < 15; i++){
				mPrizePic[i] = new UISpriteAnimation[10];
				for(int j = 0; j < 10; j++){
					string vWords = "PrizePic/" + (i + 1).ToString("D2");
					vWords += "/" + (j + 1).ToString();
					mPrizePic[i][j] = transform.Find(vWords).GetComponent<UISpriteAnimation>();
					mPrizePic[i][j].gameObject.SetActive(false);
				}//for(j)
			}//for(i)
		}//end if

		mSmokeMat = new GameObject[15];
		for(int i = 0; i < 15; i++){
			mSmokeMat[i] = transform.Find("Smoke/" + (i + 1).ToString("D2")).gameObject;
			mSmokeMat[i].SetActive(false);
		}//for(i)

		mTasselMat = new GameObject[15];
		for(int i = 0; i < 15; i++){
			mTasselMat[i] = transform.Find("Tassel/" + (i + 1).ToString("D2")).gameObject;
			mTasselMat[i].SetActive(false);
		}//for(i)

		mBigWin = transform.Find("BigWin").GetComponent<Animation>();
		mBigWin.gameObject.SetActive(false);
		mMegaWin = transform.Find("MegaWin").GetComponent<Animation>();
		mMegaWin.gameObject.SetActive(false);

		mGetCoins = transform.Find("GetCoin").gameObject.AddComponent<OUINum2>();
		mGetCoins.Init("M_2", eNumKind.HIDE, -2, 0, eNumAligh.Center);
		mGetCoins.transform.localPosition = new Vector3(98F, -50F, 0F);
		mGetCoins.gameObject.SetActive(false);
	}//end func -- InitSlot

	/// <summary>
	/// 初始轉輪 - 內含隨機按鈕順序
	/// </summary>
	private void InitWheel(){
		//給初始圖號一個隨機排序
		for(int i = 0; i < 15; i++){
			// The swap index comes from 0..13 (Random.Range(1,15) with int is max-exclusive, minus
			// 1).
			byte vR = (byte)(Random.Range(1, 15) - 1);
			byte vV = mInitPrzPic[i];
			mInitPrzPic[i] = mInitPrzPic[vR];
			mInitPrzPic[vR] = vV;
		}//for(i)

		mWheelBase = mUI.FindChild("Item_HulaSlot/Wheel");
		mSlotWheel = new OHulaWheel[15];
		for(int i = 0; i < 15; i++){
			string vF = "Item_HulaSlot/Wheel/" + (i + 1).ToString("00");
			mSlotWheel[i] = mUI.FindChild(vF).gameObject.AddComponent<OHulaWheel>();
			mSlotWheel[i].InitSet(i);
		}//for(i)
	}//end func -- InitWheel

	/// <summary>
	/// Unity Function
	/// 每幀被呼叫
	/// </summary>
	protected void Update(){
		if(BaseUI == null || BaseUI.Slot == null || !BaseUI.Slot.IsInitFinish) return;

		//Slot遊戲進行中
		if(BaseUI.Slot.GameStage == Const_Hula.SlotStage.ESLOT_RUNNING){
			//特殊狀態演出
			if(BaseUI.Slot.SendandRcv == Const_Hula.SectionState.ESS_StopRecv){
				AllOneSPRun();
			}//end if
		}//end if

		if(BaseUI.Slot.GameStage == Const_Hula.SlotStage.ESLOT_TOTAL){
			if(BaseUI.Slot.PrizeResult.PrizeKind == (byte)Const_Hula.SlotSchemaType.ESST_AllZero){
				AllOnePrizeRun();
			}else{
				ShowPrizeRun();
			}//end if
		}//end if
	}//end func -- Update

	#region 轉輪處理

	/// <summary>
	/// 設定轉輪狀態
	/// </summary>
	/// <param name="vValue">輸入值</param>
	public void SetWheelStage(byte vValue){
		//0 - 空無狀態 1 - 初始狀態 2 - 運轉階段 3 - 停止階段 4 - 休息階段 5 - 儲備階段 6 - 異常結果 7 - 正常結果 
		//轉輪初始狀態
		if(vValue == 1){
			for(int i = 0; i < 15; i++){
				mSlotWheel[i].WheelStage = vValue;
			}//for(i)
		}//end if

		//停止轉輪的下一輪轉輪順序
		if(vValue == 3){
			for(int i = 0; i < 15; i++){
				// Stage 3 is applied only to reels in stages 1..5. Reels at 0 or at a result stage
				// (6 or 7) are left alone.
				if(mSlotWheel[i].WheelStage > 0 && mSlotWheel[i].WheelStage < 6){
					mSlotWheel[i].WheelStage = vValue;
				}//end if
			}//for(i)
		}//end if
	}//end func -- SetWheelStage

	/// <summary>
	/// 取得轉輪狀態
	/// </summary>
	public bool GetWheelStage(){
		// The reels count as idle only when no special mode is running and every reel is at stage
		// 0.
		if(BaseUI.Slot.bIsSpecialMode) return false;

		for(int i = 0; i < 15; i++){
			//非空無狀態
			if(mSlotWheel[i].WheelStage != 0) return false;
		}//for(i)
		
		return true;
	}//end func -- GetWheelStage

	/// <summary>
	/// 中獎提示
	/// </summary>
	public void SetGoalPrize(){
		//亮算結果圖號
		int vPNum = 0;
		//全部一樣中獎停止不要算小獎
		if(BaseUI.Slot.PrizeResult.PrizeKind != (byte)Const_Hula.SlotSchemaType.ESST_AllZero){
			CheckLineNum();
			// The tier countdown starts at the highest list index, 8.
			mRunPrz = 8;
			for(int i = 0; i < 9; i++){vPNum += mLineList[i].Count;}
		}//end if

		mShowStep = 1;		//演出步驟
		//沒中獎
		if(BaseUI.Slot.PrizeResult.PrizeKind == (byte)Const_Hula.SlotSchemaType.ESST_Normal && vPNum == 0) return;

		//結果演出
		mWheelBase.transform.localScale = Vector3.zero;
		mPrizeBase.transform.localScale = Vector3.one;
		for(int i = 0; i < 15; i++){
			byte vV = BaseUI.Slot.PrizeResult.Lottery[i];
			// Lottery values 1..10 select picture index 0..9. A value of 0 has no picture.
			if(vV > 0 && vV <= 10){
				mPrizePic[i][vV - 1].ResetToStop();
				mPrizePic[i][vV - 1].gameObject.SetActive(true);
			}//end if
		}//for(i)
	}//end func -- SetGoalPrize

	/// <summary>
	/// 特獎線演出
	/// </summary>
	private void AllOnePrizeRun(){
		//演出停止
		if(mShowStep <= 0) return;

		//重設遺漏時間
		mKegTime -= Time.deltaTime;

		//當前是AllOne演出
		if(mShowStep == 1){
			//換步驟
			mShowStep = 2;
			mKegTime  = 1F;

			//亮五隻同樣圖號
			for(int i = 0; i < 15; i++){
				byte vV = BaseUI.Slot.PrizeResult.Lottery[i];
				if(vV > 0 && vV <= 10){
					mPrizePic[i][vV - 1].ResetToBeginning();
					mTasselMat[i].SetActive(true);
				}//end if
			}//for(i)

			//亮連線七個數字
			if(mAllOnePrize >= 10 && mAllOnePrize <= 11){
				BaseUI.Slot.mLineNumber.Play("UI_L_A2");
			}else if(mAllOnePrize >= 5 && mAllOnePrize <= 9){
				BaseUI.Slot.mLineNumber.Play("UI_L_A3");
			}else if(mAllOnePrize >= 2 && mAllOnePrize <= 4){
				BaseUI.Slot.mLineNumber.Play("UI_L_A4");
			}//end if

			//總和分數取得
			mRoundTotal = BaseUI.Slot.PrizeRate * BaseUI.Slot.BetNum;
			BaseUI.Slot.GetNum.NumJumper(0, mRoundTotal, 0.8F);
		}else if(mShowStep == 2){
			//一般中獎線演出停止
			if(mKegTime < 0F){
				//結束方格號碼
				BaseUI.Slot.GetNum.StopNumJumper();
				BaseUI.Slot.GetNum.Value = mRoundTotal;

				//隱藏連線數字
				for(int i = 0; i < 15; i++){
					// This uses picture index mRunPrz for every tile, not each tile's own symbol.
					mPrizePic[i][mRunPrz].ResetToStop();
					if(mTasselMat[i].activeSelf){mTasselMat[i].SetActive(false);}
				}//for(i)
				
				//演出Bonus資訊
				if(mAllOnePrize > 0 && mAllOnePrize < 10){
					BaseUI.Slot.BonusWords1.gameObject.SetActive(true);
					BaseUI.Slot.BonusWords2.gameObject.SetActive(true);
					BaseUI.Slot.BonusWords1.spriteName = "Word_" + mAllOnePrize.ToString() + GameInfo.RoleMgr.LanguageString;
				}else if(mAllOnePrize >= 10 && mAllOnePrize <= 11){
					BaseUI.Slot.BonusWords1.gameObject.SetActive(true);
					BaseUI.Slot.BonusWords2.gameObject.SetActive(true);
					BaseUI.Slot.BonusWords1.spriteName = "Word_" + mAllOnePrize.ToString() + GameInfo.RoleMgr.LanguageString;
				}//end if

				//演出分數資訊
				BaseUI.Slot.BonusMoney.gameObject.SetActive(true);
				BaseUI.Slot.BonusMoney.Value = 0;
				BaseUI.Slot.BonusMoney.NumJumper(0, mRoundTotal, 2.3F);
				BaseUI.Slot.DoEffect("Effect_Coin", 2.5F);
				
				//換步驟
				mShowStep = 3;
				mKegTime = 2.5F;
			}//end if
		}else if(mShowStep == 3){
			//中獎演出停止
			if(mKegTime < 0F){
				//積分轉帳
				BaseUI.Slot.GetNum.NumJumper(mRoundTotal, 0, 0.8F);
				BaseUI.Slot.mAud_GetCoin.PlayOneShot();
				int vPS = BaseUI.Slot.PlayerCoin.Value;
				int vPR = BaseUI.Slot.PlayerHaveChip;
				BaseUI.Slot.PlayerCoin.NumJumper(vPS, vPR, 0.8F);
				BaseUI.Slot.BonusMoney.Value = mRoundTotal;
				BaseUI.Slot.BonusMoney.StopNumJumper();
				
				//換步驟
				mShowStep = 4;
				mKegTime = 0.95F;
			}//end if
		}else if(mShowStep == 4){
			//演出中獎結果結束
			if(mKegTime < 0F){
				mShowStep = 255;
			}//end if
		}else if(mShowStep == 255){
			//一切都初始化
			ReNewRound();
		}//end if
	}//end func -- AllOnePrizeRun

	/// <summary>
	/// 特獎線演出
	/// </summary>
	private void AllOneSPRun(){
		//不是特獎模式
		if(!BaseUI.Slot.bIsSpecialMode) return;
	
		//重設遺漏時間
		mKegTime -= Time.deltaTime;

		//一開始狀態 -- 紀錄九宮順序
		if(mShowStep == 0){
			//亂數順序初始
			for(int i = 0; i < 9; i++){
				// This swaps each slot with a random one of indices 0..7 (Range with int is
				// max-exclusive). The order decides which three centre reels each lever pull
				// stops.
				int vR = Random.Range(0, 8);
				byte vV = CenterNine[i];
				CenterNine[i] = CenterNine[vR];
				CenterNine[vR] = vV;
			}//for(i)
			
			//獵人隱藏與初始動畫狀態
			mHunterUpLocY = 317F;
			mHunter.transform.localPosition = new Vector3(-380F, -600F, -30F);
			mHunter.gameObject.SetActive(true);
			mHunter.Stop();
			//時間與狀態切換
			mKegTime = 0.8F;
		mShowStep = 1;
		}else if(mShowStep == 1){
			//獵人上去中
			float vA  = (mHunterUpLocY / 0.8F) * Time.deltaTime;
			if(mHunter.transform.localPosition.y + vA > -283F){
				mHunter.transform.localPosition = new Vector3(-380F, -283F, -30F);
			}else{
				mHunter.transform.localPosition = mHunter.transform.localPosition + new Vector3(0F, vA, 0F);
			}//end if

			//獵人抽取結束
			if(mKegTime < 0F){
				mHunter.transform.localPosition = new Vector3(-380F, -283F, -30F);
				// This waits 0.2 s before the first lever pull.
				mKegTime = 1.4F - 1.2F;
				mShowStep = 2;
			}//end if
		}else if(mShowStep == 2){
			//等待一下下
			if(mKegTime < 0F){
				//設定為扳動姿態
				mHunter.transform.localPosition = new Vector3(-380F, -283F, -30F);
				mHunter.Play();
				for(int i = 0; i < 3; i++){
					byte vV = (byte)CenterNine[i];
					mSlotWheel[vV].WheelStage = 3;
				}//for(i)
				mKegTime = 1F - 0.4F;
				mShowStep = 3;
			}//end if
		}else if(mShowStep == 3){
			//偵測前三個停轉輪
			bool vC = true;
			for(int i = 0; i < 3; i++){
				byte vV = (byte)CenterNine[i];
				// The next pull waits until all three reels from this group report stage 0 and the
				// timer has also run out.
				if(mSlotWheel[vV].WheelStage != 0){
					vC = false;
				}//end if
			}//for(i)

			//下一個獵人抽動
			if(mKegTime < 0F && vC){
				mHunter.Play();
				for(int i = 3; i < 6; i++){
					byte vV = (byte)CenterNine[i];
					mSlotWheel[vV].WheelStage = 3;
				}//for(i)
				mKegTime = 1F - 0.4F;
				mShowStep = 4;
			}//end if
		}else if(mShowStep == 4){
			//偵測前三個停轉輪
			bool vC = true;
			for(int i = 3; i < 6; i++){
				byte vV = (byte)CenterNine[i];
				if(mSlotWheel[vV].WheelStage != 0){
					vC = false;
				}//end if
			}//for(i)
			
			//下一個獵人抽動
			if(mKegTime < 0F && vC){
				mHunter.Play();
				for(int i = 6; i < 9; i++){
					byte vV = (byte)CenterNine[i];
					mSlotWheel[vV].WheelStage = 3;
				}//for(i)
				mKegTime = 1F - 0.4F;
				mShowStep = 5;
			}//end if
		}else if(mShowStep == 5){
			//偵測前三個停轉輪
			bool vC = true;
			for(int i = 6; i < 9; i++){
				byte vV = (byte)CenterNine[i];
				if(mSlotWheel[vV].WheelStage != 0){
					vC = false;
				}//end if
			}//for(i)

			//獵人回到原本位置
			if(mKegTime < 0F && vC){
				mKegTime = 0.8F;
				mShowStep = 6;
			}//end if
		}else if(mShowStep == 6){
			//獵人離開中
			float vA  = (mHunterUpLocY / 0.8F) * Time.deltaTime;
			mHunter.transform.localPosition = mHunter.transform.localPosition - new Vector3(0F, vA, 0F);

			//獵人離開結束
			if(mKegTime < 0F){
				mHunter.gameObject.SetActive(false);
				mKegTime = 1.2F;
				mShowStep = 7;
			}//end if
		}else if(mShowStep == 7){
			//獵人離開結束
			if(mKegTime < 0F){
				//剩餘除外煙霧的轉輪回校
				for(int i = 0; i < 15; i++){
					// Reels still at stage 2 are set to stage 3 so that every reel stops.
					if(mSlotWheel[i].WheelStage == 2){
						mSlotWheel[i].WheelStage = 3;
					}//end if
				}//for(i)

				mShowStep = 8;
			}//end if
		}else if(mShowStep == 8){
			mShowStep = 9;

			//偵測是否初始化完成
			for(int i = 0; i < 15; i++){
				// Step 8 repeats every frame until all 15 reels are back at stage 0.
				if(mSlotWheel[i].WheelStage != 0){
					mShowStep = 8;
				}//end if
			}//for(i)
		}else if(mShowStep == 9){
			//演出煙火
			for(int i = 0; i < 9; i++){
				mSmokeMat[CenterNine[i]].SetActive(true);
			}//for(i)
			//換步驟
			mKegTime = 0.25F;
			mShowStep = 255;
		}else if(mShowStep == 255){
			//正在演出
			if(mKegTime < 0F){

				//重設狀態
				BaseUI.Slot.bIsSpecialMode = false;

				//設定Wheel結果
				for(int i = 0; i < 15; i++){mSlotWheel[i].SetSPResult();}
				//消滅煙火
				for(int i = 0; i < 15; i++){
					if(mSmokeMat[i].activeSelf){
						mSmokeMat[i].SetActive(false);
					}//end if
				}//for(i)

				//重設換步驟與時間
				mShowStep = 0;
				mKegTime  = 0F;
			}//end if
		}//end if
	}//end func -- AllOneSPRun

	#endregion 轉輪處理

	/// <summary>
	/// 判定小線中獎數字
	/// </summary>
	private void CheckLineNum(){
		//九條線初始資訊
		for(int i = 0; i < 9; i++){
			mLineList[i].Clear();	mLineList[i].TrimExcess();
			mLineNum[i].Clear();  mLineNum[i].TrimExcess();
			mL_LineNum[i] = 0;mR_LineNum[i] = 0;
		}//for(i)

		byte vV = 0;
		//左算取號碼
		for(int i = 0; i < 9; i++){
			vV = 0;
			for(int j = 0; j < 5; j++){
				byte vF = SlotLine[i][j];
				byte vD = BaseUI.Slot.PrizeResult.Lottery[vF];
				// A Brrow tile counts as the line's symbol, so the first non-Brrow tile from the
				// left decides which symbol the line is scored for. If all five are Brrow, vV
				// stays 0 and the line falls to the second pass below.
				if(vD != (byte)Const_Hula.PrizeTag.EPTag_Brrow){vV = vD;break;}
			}//for(j)
			//號碼是空 -- 這代表小線斜線上都是見面數字
			if(vV == 0){vV = (byte)Const_Hula.PrizeTag.EPTag_Brrow;}
			else{
				//不是全數字
				if(vV != (byte)Const_Hula.PrizeTag.EPTag_Jack){
					mL_LineNum[i] = 0;
					for(int j = 0; j < 5; j++){
						byte vF = SlotLine[i][j];
						byte vD = BaseUI.Slot.PrizeResult.Lottery[vF];
						// A run counts matching or Brrow tiles from the left edge. The first other
						// tile ends it: runs of 3 or more are kept and shorter ones reset to 0.
						// For example, 3,3,Brrow,5,3 gives a left count of 3.
						if(vD == vV || vD == (byte)Const_Hula.PrizeTag.EPTag_Brrow){mL_LineNum[i]++;}
						else{if(mL_LineNum[i] >= 3){break;}else{mL_LineNum[i] = 0;break;}}
					}//for(j)
				}//end if

				// Symbol vV is stored in list vV-1. Left-side lines keep their plain index 0..8,
				// and symbol 10 (Jack) is never listed here.
				if(mL_LineNum[i] >= 3 && vV > 0 && vV <= 9){
					mLineList[vV-1].Add((byte)i);mLineNum[vV-1].Add(mL_LineNum[i]);
				}//end if

				//沒有全部亮 - 右算
				if(mL_LineNum[i] < 5){
					vV = 0;
					for(int j = 4; j >= 0; j--){
						byte vF = SlotLine[i][j];
						byte vD = BaseUI.Slot.PrizeResult.Lottery[vF];
						if(vD != (byte)Const_Hula.PrizeTag.EPTag_Brrow){vV = vD;break;}
					}//for(j)
					if(vV != (byte)Const_Hula.PrizeTag.EPTag_Jack){
						for(int j = 4; j >= 0; j--){
							byte vF = SlotLine[i][j];
							byte vD = BaseUI.Slot.PrizeResult.Lottery[vF];
							if(vD == vV || vD == (byte)Const_Hula.PrizeTag.EPTag_Brrow){mR_LineNum[i]++;}
							else{if(mR_LineNum[i] >= 3){break;}else{mR_LineNum[i] = 0;break;}}
						}//for(j)
					}//end if

					if(mR_LineNum[i] >= 3 && vV > 0 && vV <= 9){
						// Right-side lines are stored as line index + 10, so 10..18 means line
						// 0..8 read from the right. ShowPrizeRun recovers the line with % 10 and
						// the direction with >= 10.
						byte vRC = (byte)(i + 10);
						mLineList[vV - 1].Add(vRC);
						mLineNum[vV - 1].Add (mR_LineNum[i]);
					}//end if
				}//end if
			}//end if
		}//for(i)

		//小線直線部分
		for(int i = 0; i < 9; i++){mL_LineNum[i] = 0;mR_LineNum[i] = 0;}
		for(int i = 0; i < 9; i++){
			vV = 0;
			byte vF = SlotLine[i][0];
			byte vD = BaseUI.Slot.PrizeResult.Lottery[vF];
			// This second pass scores lines whose edge tile is Brrow itself, counting runs made
			// only of Brrow tiles. The first pass skips these lines whenever the whole line is
			// Brrow.
			if(vD == (byte)Const_Hula.PrizeTag.EPTag_Brrow){
				vV = vD;
				for(int j = 0; j < 5; j++){
					byte vFF = SlotLine[i][j];
					if(BaseUI.Slot.PrizeResult.Lottery[vFF] == (byte)Const_Hula.PrizeTag.EPTag_Brrow){mL_LineNum[i]++;}
					else{if(mL_LineNum[i] >= 3){break;}else{mL_LineNum[i] = 0;break;}}
				}//for(j)
			}//end if
			if(mL_LineNum[i] >= 3 && vV > 0 && vV <= 9){
				mLineList[vV-1].Add((byte)i);mLineNum[vV-1].Add(mL_LineNum[i]);
			}//end if
			
			if(mL_LineNum[i] < 5){
				vV = 0;
				vF = SlotLine[i][4];
				vD = BaseUI.Slot.PrizeResult.Lottery[vF];
				
				if(vD == (byte)Const_Hula.PrizeTag.EPTag_Brrow){
					vV = vD;
					for(int j = 4; j >= 0; j--){
						byte vFF = SlotLine[i][j];
						byte vDD = BaseUI.Slot.PrizeResult.Lottery[vFF];
						if(vDD == vV || vDD == (byte)Const_Hula.PrizeTag.EPTag_Brrow){mR_LineNum[i]++;}
						else{if(mR_LineNum[i] >= 3){break;}else{mR_LineNum[i] = 0;break;}}
					}//for(j)
				}//end if
				if(mR_LineNum[i] >= 3 && vV > 0 && vV <= 9){
					byte vRC = (byte)(i + 10);
					mLineList[vV - 1].Add(vRC);
					mLineNum[vV - 1].Add (mR_LineNum[i]);
				}//end if
			}//end if
		}//for(i)
	}//end func -- CheckLineNum

	/// <summary>
	/// 中獎線演出
	/// </summary>
	private void ShowPrizeRun(){
		//演出停止
		if(mShowStep <= 0) return;

		// mRunPrz indexes the nine symbol lists. It starts at 8 in SetGoalPrize and counts down to
		// 0, so tiers are shown from list 8 to list 0, one tier per pass through steps 1..5.
		int vS = mLineList[mRunPrz].Count;	//取得連結號碼資料

		//重設遺漏時間
		mKegTime -= Time.deltaTime;

		//亮連線數字
		if(mShowStep == 1){
			//無連線結束此輪次
			if(vS == 0){
				mShowStep = 5;
			}else{
				bool vF = false;//遮罩狀態
				//重設轉輪結果與遮罩
				for(int i = 0; i < 15; i++){
					if(mSmokeMat[i].gameObject.activeSelf){mSmokeMat[i].gameObject.SetActive(false);}
					if(!mDarkMask[i].gameObject.activeSelf){mDarkMask[i].gameObject.SetActive(true);}
					if(mTasselMat[i].activeSelf){mTasselMat[i].SetActive(false);}
					mNowWheelGrid[i] = 0;
				}//for(i)
				//重設連線字串
				for(int i = 0; i < 9; i++){
					if(mPrizeLine[i].gameObject.activeSelf){mPrizeLine[i].SetActive(false);}
				}//for(i)
				mOneceTotal = 0;//重設小獎累計分數

				//曝光遮罩並且亮線
				for(int i = 0; i < vS; i++){
					byte vL = mLineList[mRunPrz][i];//線號
					// Right-side entries are stored as 10..18, so % 10 gives the line index 0..8
					// and >= 10 picks the right-to-left column order.
					int vI =  vL % 10;//決定遮罩線型
					mPrizeLine[vI].SetActive(true);
					//輸入亮輪值
					byte vC = mLineNum[mRunPrz][i];
					// vC is the run length (3..5). It lights that many tiles from the matching end
					// of the line and also picks the payout column in SlotRate.
					for(int j = 0; j < vC; j++){
						int vJ = LRConLine[0][j];
						if(vL >= 10){vJ = LRConLine[1][j];}
						byte vT = SlotLine[vI][vJ];//依照左右決定號碼
						mNowWheelGrid[vT] = 1;
						mDarkMask[vT].gameObject.SetActive(false);//曝光該遮罩
						//取得是不是爆炸了 -- 特別符號轉輪
						if(BaseUI.Slot.PrizeResult.Lottery[vT] == 1 && mRunPrz != 0){vF = true;mSmokeMat[vT].SetActive(true);}
					}//for(j)
					// This is the per-line payout: SlotRate[tier][run length] times the bet,
					// divided by 9 lines, in integer math. For example, tier 8 with a run of 5 and
					// a bet of 9 gives 20*9/9 = 20.
					mOneceTotal += ((SlotRate[mRunPrz][vC] * BaseUI.Slot.BetNum)/9);	//取得加總
				}//for(i)
				//打開遮罩開啟聲響
				BaseUI.Slot.mAud_Line.PlayOneShot();
				//判定是否有爆炸則等百分之五十時間演出小圖轉換
				if(vF && mRunPrz != 0){
					// With smoke present, the show waits 0.25 s before swapping pictures in step
					// 2. Otherwise it skips straight to lighting the tier in step 3.
					mShowStep = 2;
					mKegTime  = 0.25F;
				}else{
					mShowStep = 3;
				}//end if
			}//end if
		}else if(mShowStep == 2){
			//演出停止後，把爆炸藍字轉前一個演出圖號並且演出等等爆炸藍字的轉為小獎轉
			if(mKegTime < 0F){
				//轉圖和轉輪
				mShowStep = 3;
				mKegTime = 0.15F;
				for(int i = 0; i < 15; i++){
					byte vP = BaseUI.Slot.PrizeResult.Lottery[i];
					if(mNowWheelGrid[i] == 1 && vP == (byte)Const_Hula.PrizeTag.EPTag_Brrow){
						// The Brrow tile's own picture is hidden and the current tier's picture is
						// shown instead. Step 4 reverses this swap once the tier ends.
						mPrizePic[i][vP-1].gameObject.SetActive(false);
						mPrizePic[i][mRunPrz].gameObject.SetActive(true);
						mPrizePic[i][mRunPrz].ResetToStop();
						if(mTasselMat[i].activeSelf){mTasselMat[i].SetActive(false);}
					}//end if
				}//for(i)
			}//end if
		}else if(mShowStep == 3){
			//演出停止 -- 顯示小獎圖號和領獎數
			if(mKegTime < 0F){
				//換下一個步驟
				mShowStep = 4;
				mKegTime = 1F;
		
				//亮小獎圖號碼
				for(int i = 0; i < 15; i++){
					if(mNowWheelGrid[i] == 1){
						mPrizePic[i][mRunPrz].ResetToBeginning();
						mTasselMat[i].SetActive(true);
					}//end if
				}//for(i)
				
				//演出小獎積分跳動動畫 -- 積分跳動動畫
				if(!mGetCoins.gameObject.activeSelf){
					mGetCoins.gameObject.SetActive(true);
				}//end if
				
				int vPS = mRoundTotal;
				// The counter animates from the running round total to that total plus this tier's
				// sum. The two are merged into mRoundTotal only in step 4, after the animation has
				// played.
				int vPR = mRoundTotal + mOneceTotal;
				mGetCoins.NumJumper(vPS, vPR, 0.8F);
				BaseUI.Slot.GetNum.NumJumper(vPS, vPR, 0.8F);
			}//end if
		}else if(mShowStep == 4){
			//演出停止
			if(mKegTime < 0F){
				//確認並且把號碼停止在目前數值
				mRoundTotal += mOneceTotal;
				mGetCoins.StopNumJumper();
				mGetCoins.Value = mRoundTotal;

				//積分停止在該數 
				BaseUI.Slot.GetNum.StopNumJumper();
				BaseUI.Slot.GetNum.Value = mRoundTotal;

				//輪次尾巴停止
				for(int i = 0; i < 15; i++){
					mPrizePic[i][mRunPrz].ResetToStop();
					if(mTasselMat[i].activeSelf){mTasselMat[i].SetActive(false);}
					byte vP = BaseUI.Slot.PrizeResult.Lottery[i];
					//正在演出爆炸藍字要回去原來照片
					if(mNowWheelGrid[i] == 1 && vP == (byte)Const_Hula.PrizeTag.EPTag_Brrow && mRunPrz != 0){
						mPrizePic[i][mRunPrz].gameObject.SetActive(false);
						mPrizePic[i][vP-1].gameObject.SetActive(true);
					}//end if
				}//for(i)

				//關閉遮罩線號
				for(int i = 0; i < 9; i++){
					if(mPrizeLine[i].gameObject.activeSelf){mPrizeLine[i].SetActive(false);}
				}//for(i)

				mShowStep = 5;
				mKegTime = 0.1F;
			}//end if
		}else if(mShowStep == 5){
			//這輪次演出停止
			if(mKegTime < 0F){
				//結束這輪
				if(mRunPrz > 0){
				    // Lower tiers are still pending, so the next list is shown starting again from
				    // step 1.
				    mShowStep = 1;mRunPrz--;
				}else{
					//特別盤面轉換處理
					if(BaseUI.Slot.PrizeResult.PrizeKind == (byte)Const_Hula.SlotSchemaType.ESST_SCMask || BaseUI.Slot.PrizeResult.PrizeKind == (byte)Const_Hula.SlotSchemaType.ESST_SCJJ){
						for(int i = 0; i < 15; i++){
							byte vP = BaseUI.Slot.PrizeResult.Lottery[i];
							if(vP == (byte)Const_Hula.PrizeTag.EPTag_Jack){
								mPrizePic[i][vP-1].ResetToBeginning();
								mTasselMat[i].SetActive(true);
								mDarkMask[i].gameObject.SetActive(false);
							}else{
								mDarkMask[i].gameObject.SetActive(true);
							}//end if
						}//for(i)
						BaseUI.Slot.mLineNumber.Play("UI_L_A5");
						mShowStep = 6;mKegTime = 1F;
					}else{
						//有獎的大墊子控管
						bool vAS = false;
						// The BigWin and MegaWin banners appear only when GoInBouns() is false.
						// MegaWin takes precedence at 50x the bet and replaces an active BigWin.
						// BigWin needs 15x the bet.
						if(!BaseUI.Slot.GoInBouns()){
							int vB = BaseUI.Slot.BetNum * 15;
							int vM = BaseUI.Slot.BetNum * 50;
							//超級大獎出現
							if(mRoundTotal >= vM && !mMegaWin.gameObject.activeSelf){
								if(mBigWin.gameObject.activeSelf){mBigWin.gameObject.SetActive(false);}
								mMegaWin.gameObject.SetActive(true);
								BaseUI.Slot.DoEffect("Effect_Coin", 1F);
								vAS = true;
							//大獎出現
							}else if(mRoundTotal >= vB && !mBigWin.gameObject.activeSelf && !mMegaWin.gameObject.activeSelf){
								mBigWin.gameObject.SetActive(true);
								BaseUI.Slot.DoEffect("Effect_Coin", 1F);
								vAS = true;
							}//end if
						}//end if

						if(vAS){
							// Showing a banner holds step 254 for 3 s. Otherwise it waits 0.1 s.
							mKegTime = 3.0F;
						}else{
							mKegTime = 0.1F;
						}//end if
						mShowStep = 254;
					}//end if
				}//end if
			}//end if
		}else if(mShowStep == 6){
			//轉盤結束化
			if(mKegTime < 0F){
				//轉輪結果轉換
				for(int i = 0; i < 15; i++){
					byte vP = BaseUI.Slot.PrizeResult.Lottery[i];
					if(vP == (byte)Const_Hula.PrizeTag.EPTag_Jack){
						mPrizePic[i][vP-1].ResetToStop();
						if(mTasselMat[i].activeSelf){mTasselMat[i].SetActive(false);}
						if(mDarkMask[i].gameObject.activeSelf){mDarkMask[i].gameObject.SetActive(false);}
					}//end if
				}//for(i)

				mGetCoins.Value = 0;
				mGetCoins.gameObject.SetActive(false);//小累積停止

				// The jackpot amount is added after the line wins, so BonusMoney counts up to
				// their combined total.
				mRoundTotal += (int)BaseUI.Slot.GetJPMoney;	//將JP累加進去

				//出現得分單列
				BaseUI.Slot.BonusMoneyTitle.gameObject.SetActive(true);
				BaseUI.Slot.BonusMoney.gameObject.SetActive(true);
				//出現得分統計
				BaseUI.Slot.BonusMoney.Value = 0;
				BaseUI.Slot.BonusMoney.NumJumper(0, mRoundTotal, 2.3F);
				BaseUI.Slot.DoEffect("Effect_Coin", 2.5F);
				int vStart = BaseUI.Slot.GetNum.Value;//取得從哪裡起跳
				BaseUI.Slot.GetNum.NumJumper(vStart, mRoundTotal, 2.3F);

				mShowStep = 7;
				mKegTime = 2.5F;
			}//end if
		}else if(mShowStep == 7){
			//再這要演出為止
			if(mKegTime < 0F){
				BaseUI.Slot.BonusMoney.StopNumJumper();
				BaseUI.Slot.BonusMoney.Value = mRoundTotal;
				BaseUI.Slot.GetNum.StopNumJumper();
				BaseUI.Slot.GetNum.Value = mRoundTotal;

				mShowStep = 254;mKegTime = 0.1F;
			}//end if
		}else if(mShowStep == 254){
			//換演出
			if(mKegTime > 0F) return;
			//確實結束轉帳
			if(mRoundTotal > 0){
				//演出小遮罩
				if(mGetCoins.gameObject.activeSelf){
					mGetCoins.NumJumper(mRoundTotal, 0, 0.8F);
				}//end if
				BaseUI.Slot.GetNum.NumJumper(mRoundTotal, 0, 0.8F);
				BaseUI.Slot.mAud_GetCoin.PlayOneShot();
				int vPS = BaseUI.Slot.PlayerCoin.Value;
				int vPR = BaseUI.Slot.PlayerHaveChip;
				BaseUI.Slot.PlayerCoin.NumJumper(vPS, vPR, 0.8F);
				mKegTime = 0.95F;
			}else{
				mKegTime = 1F - 0.95F;
			}//end if

			mShowStep = 255;
		}else if(mShowStep == 255){
			if(mKegTime < 0F){
				//適當結算結束
				ReNewRound();
			}//end if
		}//end if
	}//end func -- ShowPrizeRun

	/// <summary>
	/// 重新初始化回合
	/// </summary>
	public void ReNewRound(){
		mShowStep = 0;

		if(mGetCoins.gameObject.activeSelf){
			mGetCoins.StopNumJumper();
			mGetCoins.Value = 0;
			mGetCoins.gameObject.SetActive(false);
		}//end if
		
		BaseUI.Slot.StopResetEffect(0);
		BaseUI.Slot.GetNum.StopNumJumper();
		BaseUI.Slot.GetNum.Value = 0;
		BaseUI.Slot.PlayerCoin.StopNumJumper();
		BaseUI.Slot.PlayerCoin.Value = BaseUI.Slot.PlayerHaveChip;

		if(BaseUI.Slot.BonusWords1.gameObject.activeSelf){
			BaseUI.Slot.BonusWords1.gameObject.SetActive(false);
		}//end if
		if(BaseUI.Slot.BonusWords2.gameObject.activeSelf){
			BaseUI.Slot.BonusWords2.gameObject.SetActive(false);
		}//end if
		if(BaseUI.Slot.BonusMoneyTitle.gameObject.activeSelf){
			BaseUI.Slot.BonusMoneyTitle.gameObject.SetActive(false);
		}//end if
		if(BaseUI.Slot.BonusMoney.gameObject.activeSelf){
			BaseUI.Slot.BonusMoney.Value = 0;
			BaseUI.Slot.BonusMoney.gameObject.SetActive(false);
		}//end if
		if(mBigWin.gameObject.activeSelf){
			mBigWin.gameObject.SetActive(false);
		}//end if
		if(mMegaWin.gameObject.activeSelf){
			mMegaWin.gameObject.SetActive(false);
		}//end if
		mWheelBase.transform.localScale = Vector3.one;
		for(int i = 0; i < 15; i++){
			if(mSmokeMat[i].gameObject.activeSelf){mSmokeMat[i].gameObject.SetActive(false);}
			if(mDarkMask[i].gameObject.activeSelf){mDarkMask[i].gameObject.SetActive(false);}
			if(mTasselMat[i].activeSelf){mTasselMat[i].SetActive(false);}
			mNowWheelGrid[i] = 0;
			byte vV = BaseUI.Slot.PrizeResult.Lottery[i];
			// Only the picture for each tile's current Lottery value is hidden. The Lottery must
			// not change before this reset runs.
			if(vV > 0 && vV <= 10 && mPrizePic[i][vV - 1].gameObject.activeSelf){
				mPrizePic[i][vV - 1].gameObject.SetActive(false);
			}//end if
		}//for(i)
		mPrizeBase.transform.localScale = Vector3.zero;
		for(int i = 0; i < 9; i++){
			if(mPrizeLine[i].gameObject.activeSelf){
				mPrizeLine[i].SetActive(false);
			}//end if
		}//for(i)
		mOneceTotal = 0;
		// The round total is kept while GoInBouns() is true, so wins carry across the bonus round.
		// It is cleared otherwise.
		if(!BaseUI.Slot.GoInBouns()){mRoundTotal = 0;}
		mAllOnePrize = 0;
	}//end func -- ReNewRound

	/// <summary>
	/// 設定物件隱藏
	/// </summary>
	/// <param name="vHide">是不是要隱藏</param>
	public void SetObjHide(bool vHide){
		if(vHide){
			transform.localScale  = Vector3.zero;
			mWheelBase.transform.localScale = Vector3.zero;
		}else{
			transform.localScale  = Vector3.one;
			mWheelBase.transform.localScale = Vector3.one;
		}//end if
	}//end func -- SetObjHide

	//== 特獎檢查 ==
	/// <summary>
	/// 檢查特獎
	/// </summary>
	public void CheckPrize(){
		mAllOnePrize = 0;

		if(BaseUI.Slot.PrizeResult.PrizeKind == (byte)Const_Hula.SlotSchemaType.ESST_AllZero){
			int vPZ = BaseUI.Slot.PrizeRate;
			for(int i = 0; i < 10; i++){
				// The prize rate is matched against column 0 of SlotRate, and the matching row + 1
				// becomes mAllOnePrize (1..9). The all-zero last row is reached only when the rate
				// is 0.
				if(vPZ == SlotRate[i][0]){
					mAllOnePrize = (byte)(i+1);//設定為倍率所在號碼

					// Codes 2..4 start the special mode that AllOneSPRun plays while the reels are
					// running.
					if(mAllOnePrize >= 2 && mAllOnePrize <= 4){
						//全部一樣會進入特殊狀態
						BaseUI.Slot.bIsSpecialMode = true;
					}//end if

					break;
				}//end if
			}//for(i)

			// A rate that matches no row is checked against SlotRate2: 30 gives code 11 and 15
			// gives code 10. Any other rate leaves the code at 0.
			if(mAllOnePrize == 0){
				//一般全部一樣
				if(vPZ == SlotRate2[0]){
					//一般全一樣
					mAllOnePrize = 11;
				}else if(vPZ == SlotRate2[1]){
					//一般全部一樣
					mAllOnePrize = 10;
				}//end if
			}//end if
		}//end if
	}//end func -- CheckPrize
}//end class
