/*
 * Runs one slot-machine table: it builds the reel bars and three bonus stages under its transform,
 * wires the buttons and audio, and drives each spin through a server round trip and a staged win
 * display. A spin goes DoStartup → Send_Startup, then Rcv_Startup → Send_Stopdown, then
 * Rcv_Stopdown stores the result in mPrizeData and sets mSendandRcv so that Update can force the
 * reels to stop. When the status reaches BALANCE, DoBalance either enters a bonus through
 * CheckIntoBonusGame or walks the pay lines one winner per pass, with TurnBack, StartLink, Replace
 * and UpdateLink showing each win. SetDelayBonusEffect then sets BALANCE again for the next pass,
 * switches game kinds, or ends the spin through DoEnd, which commits the server balance.
 * mSanGoStatus, mSanGoGameKind, mLinkSts and mLineSts are shared by all these steps, and the bonus
 * components reach back into the slot through their Slot reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

public class OSanGoSlot : OBaseSlot
{
	/// <summary>
	/// Casts the shared base UI reference to this game's UI type on each read.
	/// </summary>
	public TUI_SanGoSlot UI
	{
		get
		{
			return this.GetUI();
		}
	}

	public float AutoStartDelay
	{
		get
		{
			return this.mAutoStartDelay;
		}
	}

	public float AutoStopDelay
	{
		get
		{
			return this.mAutoStopDelay;
		}
	}

	/// <summary>
	/// Reading casts the base auto-stop settings. Assigning also resets the bonus, cycle and coin
	/// counters and copies QuickStop into AutoStop, which reaches every reel bar.
	/// </summary>
	public TSanGoSlotAutoStop SlotAutoStopInfo
	{
		get
		{
			return this.GetSlotAutoStop();
		}
		set
		{
			this.SetSlotAutoStop(value);
		}
	}

	/// <summary>
	/// 1-based number of the next pay-line reading that DoBalance evaluates. Odd numbers read a
	/// line from its first cell and even numbers read it from its last.
	/// </summary>
	public byte NowLine
	{
		get
		{
			return this.mNowLine;
		}
		set
		{
			this.mNowLine = value;
		}
	}

	/// <summary>
	/// Spin handshake step: 1 after a start is issued, 3 once the result is in and the reels may be
	/// stopped, and 4 after a forced stop. Update and SetForceStop act only on 3.
	/// </summary>
	public byte SendandRcv
	{
		get
		{
			return this.mSendandRcv;
		}
		set
		{
			this.mSendandRcv = value;
		}
	}

	public eSanGoGameKind SanGoGameKind
	{
		get
		{
			return this.mSanGoGameKind;
		}
	}

	public eSanGoStatus SanGoStatus
	{
		get
		{
			return this.mSanGoStatus;
		}
		set
		{
			this.mSanGoStatus = value;
		}
	}

	public GameObject Pet
	{
		get
		{
			return this.mPet;
		}
	}

	public OUISanGoSlotBonus1 Bonus1
	{
		get
		{
			return this.mBonus1;
		}
	}

	public OUISanGoSlotBonus2 Bonus2
	{
		get
		{
			return this.mBonus2;
		}
	}

	public OUISanGoSlotBonus3 Bonus3
	{
		get
		{
			return this.mBonus3;
		}
	}

	public rSanGoLottery PrizeData
	{
		get
		{
			return this.mPrizeData;
		}
	}

	public GameObject NormalStage
	{
		get
		{
			return this.mNormalStage;
		}
	}

	public Animation PetAni
	{
		get
		{
			return this.mPetAni;
		}
	}

	public Animation TasoAni
	{
		get
		{
			return this.mTasoAni;
		}
	}

	public Animation CityAni
	{
		get
		{
			return this.mCityAni;
		}
	}

	/// <summary>
	/// Balance the server reported in the last stop result. DoEnd animates the coin display to it
	/// and commits it as the player's money.
	/// </summary>
	public int ServerSendMoney
	{
		get
		{
			return this.mServerSendMoney;
		}
	}

	public byte BetMultiple
	{
		get
		{
			return this.mBetMultiple;
		}
		set
		{
			this.mBetMultiple = value;
		}
	}

	public byte NextMode
	{
		get
		{
			return this.mNextMode;
		}
	}

	/// <summary>
	/// Setting this pushes the same ForceStop flag onto every reel bar, so SanGoBar must already be
	/// built.
	/// </summary>
	public bool AutoStop
	{
		get
		{
			return this.mAutoStop;
		}
		set
		{
			this.SetAutoStop(value);
		}
	}

	/// <summary>
	/// Lets DoAutoRun start the next spin once the auto delay runs out. DoStartup clears it, so
	/// each armed delay yields one start.
	/// </summary>
	public bool KeepAutoStart
	{
		get
		{
			return this.mKeepAutoStart;
		}
		set
		{
			this.mKeepAutoStart = value;
		}
	}

	public ulong LottoryMoney
	{
		get
		{
			return this.mLottoryMoney;
		}
	}

	public bool IsInitFinish
	{
		get
		{
			return this.mIsInitFinish;
		}
		set
		{
			this.mIsInitFinish = value;
		}
	}

	private TUI_SanGoSlot GetUI()
	{
		return (TUI_SanGoSlot)this.mUI;
	}

	/// <summary>
	/// Resolves the UI first, because every audio source is looked up under it, then places the
	/// slot at a fixed local offset turned 180 degrees about Y. Status and kind start at NONE and
	/// None until Init sets IDLE and General.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		this.mUI = GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
		base.transform.localPosition = new Vector3(5000f, -255f, 110f);
		base.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		// Each TAudio wraps a source found by its path. Clips are attached later by LoadAllAudio,
		// so these sources stay without their clips until Load_Audio has run.
		this.mAud_SGSound01 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound01"), eAudio.Sound);
		this.mAud_SGSound02 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound02"), eAudio.Sound);
		this.mAud_SGSound03 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound03"), eAudio.Sound);
		this.mAud_SGSound04 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound04"), eAudio.Sound);
		this.mAud_SGSound05 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound05"), eAudio.Sound);
		this.mAud_SGSound06 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound06"), eAudio.Sound);
		this.mAud_SGSound07 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound07"), eAudio.Sound);
		this.mAud_SGSound08 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound08"), eAudio.Sound);
		this.mAud_SGSound09 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound09"), eAudio.Sound);
		this.mAud_SGSound10 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound10"), eAudio.Sound);
		this.mAud_SGSound11 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound11"), eAudio.Sound);
		this.mAud_SGSound12 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound12"), eAudio.Sound);
		this.mAud_SGSound13 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound13"), eAudio.Sound);
		this.mAud_SGSound14 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound14"), eAudio.Sound);
		this.mAud_SGSound15 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound15"), eAudio.Sound);
		this.mAud_SGSound16 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound16"), eAudio.Sound);
		this.mAud_SGSound17 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound17"), eAudio.Sound);
		this.mAud_SGMusic1 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGMusic1"), eAudio.Music);
		this.mAud_SGMusic2 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGMusic2"), eAudio.Music);
		this.mAud_SGMusic3 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGMusic3"), eAudio.Music);
		this.mAud_SGMusic4 = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGMusic4"), eAudio.Music);
		this.mAud_ArtWord = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
		this.mSanGoStatus = eSanGoStatus.NONE;
		this.mSanGoGameKind = eSanGoGameKind.FGMKind_None;
		// Init runs last, so the audio handles exist before Load_Audio fills them.
		this.LoadPrizeRecord();
		this.Init();
	}

	/// <summary>
	/// Counts the auto-stop delay down each frame, with a floor of zero. Once it reaches zero,
	/// quick stop is on, and the result has arrived (mSendandRcv 3) in General or Bonus2 play, it
	/// forces the reels to stop. SetForceStop moves mSendandRcv to 4, so this fires once per spin.
	/// Example: Rcv_Stopdown sets the delay to 0.5, so with quick stop the reels are told to stop
	/// about half a second after the result arrives.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		this.mAutoStopDelay -= Time.deltaTime;
		if (this.mAutoStopDelay <= 0f)
		{
			this.mAutoStopDelay = 0f;
		}
		if ((this.mSanGoGameKind == eSanGoGameKind.FGMKind_General || this.mSanGoGameKind == eSanGoGameKind.FGMKind_Bonus2Mode) && this.AutoStop && this.SendandRcv == 3 && this.mAutoStopDelay <= 0f)
		{
			this.SetForceStop();
		}
	}

	/// <summary>
	/// Finds every scene object the slot drives by fixed child paths; Transform.Find returns null
	/// for a renamed child, and the following .gameObject access then throws. Reel bars are created
	/// by the SetSlotBar coroutine only after its bundle load, so SanGoBar may still be null right
	/// after Init returns.
	/// </summary>
	protected override void Init()
	{
		GameInfo.CoroutineMgr.StartCoroutine(this.SetSlotBar(), null);
		// One flag per symbol kind, set once that kind has paid on this spin. CheckLink pays every
		// line of a kind in one call, and later passes skip that kind.
		this.mLinkKind = new bool[(int)Const_SanGo._MAX_Kind];
		this.mPet = base.transform.Find("Bonus1Stage/Model2/Mat_Pet").gameObject;
		this.mPetAni = base.transform.Find("Bonus1Stage/Model2/Mat_Pet").GetComponent<Animation>();
		this.mTasoAni = base.transform.Find("city/tsao").GetComponent<Animation>();
		this.mTasoObj = base.transform.Find("city/tsao").gameObject;
		this.mCityAni = base.transform.Find("city").GetComponent<Animation>();
		this.mCityObj = base.transform.Find("city").gameObject;
		this.mSlotBackGround = base.transform.Find("slot_san").gameObject;
		this.mSlotBackGround2 = base.transform.Find("san_slot_bg").gameObject;
		this.mLight_BarList = base.transform.Find("NormalStage/Light_barList").gameObject;
		this.mLineObj = base.transform.Find("NormalStage/Line").gameObject;
		this.mLine = new GameObject[(int)Const_SanGo._MAX_LINE];
		// Line objects are named line_01, line_02 and so on. Index i holds line i+1 and starts
		// hidden.
		for (int i = 0; i < (int)Const_SanGo._MAX_LINE; i++)
		{
			this.mLine[i] = this.mLineObj.transform.Find("line_" + (i + 1).ToString("D2")).gameObject;
			this.mLine[i].SetActive(false);
		}
		this.mLink = new GameObject[(int)Const_SanGo._MAX_WHEEL];
		for (int j = 0; j < (int)Const_SanGo._MAX_WHEEL; j++)
		{
			this.mLink[j] = this.mLight_BarList.transform.Find("light_bar_" + (j + 1).ToString("D2")).gameObject;
			this.mLink[j].SetActive(false);
		}
		this.mReplace = new GameObject[(int)Const_SanGo._MAX_WHEEL];
		for (int k = 0; k < (int)Const_SanGo._MAX_WHEEL; k++)
		{
			string text = (k + 1).ToString();
			// Builds Replace_01 to Replace_09 with a leading zero and Replace_10 upward without
			// one, the same names that a two-digit format gives.
			if (k < 9)
			{
				text = "Replace_0" + text;
			}
			else
			{
				text = "Replace_" + text;
			}
			this.mReplace[k] = base.transform.Find("NormalStage/Replace/" + text).gameObject;
			// Looping is turned off so the effect plays once each time Replace or TurnBack
			// activates it.
			this.mReplace[k].GetComponent<ParticleSystem>().loop = false;
			this.mReplace[k].SetActive(false);
		}
		// Holds the wheel indices of bonus-triggering cells that CheckIntoBonusGame finds, in
		// ascending order.
		this.mBonusPic = new byte[5];
		this.SetButton();
		this.mNormalStage = base.transform.Find("NormalStage").gameObject;
		this.mBonus1Stage = base.transform.Find("Bonus1Stage").gameObject;
		// The Bonus1 stage starts 2000 units left of its place; SetLiuBoActive slides it in and
		// back out.
		this.mBonus1 = this.mBonus1Stage.AddComponent<OUISanGoSlotBonus1>();
		this.mBonus1Stage.transform.localPosition = new Vector3(-2000f, 0f, 0f);
		// Each bonus component gets this slot back so it can call into it.
		this.mBonus1.Slot = this;
		this.mBonus2Stage = base.transform.Find("Bonus2Stage").gameObject;
		this.mBonus2 = this.mBonus2Stage.AddComponent<OUISanGoSlotBonus2>();
		this.mBonus2.Slot = this;
		this.mBonus3Stage = base.transform.Find("Bonus3Stage").gameObject;
		this.mBonus3 = this.mBonus3Stage.AddComponent<OUISanGoSlotBonus3>();
		this.mBonus3.Slot = this;
		// Starts with an empty result object that Rcv_Stopdown reads the server data into.
		this.mPrizeData = new rSanGoLottery(true);
		this.mSanGoGameKind = eSanGoGameKind.FGMKind_General;
		this.mSanGoStatus = eSanGoStatus.IDLE;
		this.mMachinfFlick = base.transform.Find("slot_san").gameObject;
		this.mSlotMesh = base.transform.Find("slot_san").GetComponent<MeshRenderer>();
		base.StartCoroutine(this.Load_Machine2());
		base.StartCoroutine(this.Load_Audio());
	}

	/// <summary>
	/// Waits for the shared reel material bundle, then adds a reel bar component to each whell_NN
	/// child, numbering BarID from 1 and handing each bar the same material object. The auto-stop
	/// info is assigned only after the bars exist, because that setter walks SanGoBar through
	/// SetAutoStop.
	/// </summary>
	private IEnumerator SetSlotBar()
	{
		yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadMatBar(), null);
		this.SanGoBar = new OUISanGoSlotBar[(int)Const_SanGo._MAX_WHEEL];
		for (int i = 0; i < this.SanGoBar.Length; i++)
		{
			this.SanGoBar[i] = base.transform.Find("NormalStage/whell_" + (i + 1).ToString("D2")).gameObject.AddComponent<OUISanGoSlotBar>();
			this.SanGoBar[i].BarID = i + 1;
			this.SanGoBar[i].Slot = this;
			this.SanGoBar[i].TotalMat_Bar = this.mMat_Bar;
		}
		this.SlotAutoStopInfo = new TSanGoSlotAutoStop();
		yield break;
	}

	/// <summary>
	/// Loads the Mat_SanGoBar bundle from the language folder under persistent data. If the object
	/// is missing, mMat_Bar stays null and every bar gets null as TotalMat_Bar.
	/// </summary>
	private IEnumerator LoadMatBar()
	{
		TResObject vObject = new TResObject();
		string vPath = string.Empty;
		vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_SanGoBar", vObject, false, true), null);
		this.mMat_Bar = (vObject.Obj as GameObject);
		if (this.mMat_Bar != null)
		{
			this.mUI.AddToBone(this.mMat_Bar, "", eBone.Common);
		}
		vObject.Dispose();
		yield break;
	}

	/// <summary>
	/// Releases the audio handles registered in Awake and drops the prize list.
	/// </summary>
	private void OnDestroy()
	{
		this.mAud_SGSound01.Free();
		this.mAud_SGSound02.Free();
		this.mAud_SGSound03.Free();
		this.mAud_SGSound04.Free();
		this.mAud_SGSound05.Free();
		this.mAud_SGSound06.Free();
		this.mAud_SGSound07.Free();
		this.mAud_SGSound08.Free();
		this.mAud_SGSound09.Free();
		this.mAud_SGSound10.Free();
		this.mAud_SGSound11.Free();
		this.mAud_SGSound12.Free();
		this.mAud_SGSound13.Free();
		this.mAud_SGSound14.Free();
		this.mAud_SGSound15.Free();
		this.mAud_SGSound16.Free();
		this.mAud_SGSound17.Free();
		this.mAud_SGMusic1.Free();
		this.mAud_SGMusic2.Free();
		this.mAud_SGMusic3.Free();
		this.mAud_SGMusic4.Free();
		this.mPrizeList.Clear();
		this.mPrizeList.TrimExcess();
		this.mPrizeList = null;
	}

	/// <summary>
	/// Switches materials 2 and 3 of the machine renderer to the Custom/Flicking shader and applies
	/// the idle flicker values. Renderer.materials hands back a fresh array, so the edited array
	/// must be assigned back for the change to take effect.
	/// </summary>
	private IEnumerator Load_Machine2()
	{
		Shader FlickingShader = Shader.Find("Custom/Flicking");
		this.mResultMat = new Material[this.mMachinfFlick.GetComponent<Renderer>().materials.Length];
		this.mResultMat = this.mMachinfFlick.GetComponent<Renderer>().materials;
		for (int j = 2; j < 4; j++)
		{
			this.mResultMat[j].shader = FlickingShader;
		}
		this.mMachinfFlick.GetComponent<Renderer>().materials = this.mResultMat;
		this.ResetSlotMesh();
		yield break;
	}

	/// <summary>
	/// Puts the two flicker materials back to their idle settings. SlotFlick and FlickMachine write
	/// the same shader properties, so these values are the baseline they return to. Nothing happens
	/// when the mesh renderer is missing.
	/// </summary>
	private void ResetSlotMesh()
	{
		bool flag = this.mSlotMesh != null;
		if (flag)
		{
			this.mSlotMesh.materials[2].SetFloat("_Speed1", 20f);
			this.mSlotMesh.materials[2].SetFloat("_R", 80f);
			this.mSlotMesh.materials[2].SetFloat("_G", 0.85f);
			this.mSlotMesh.materials[2].SetFloat("_B", 0.3f);
			this.mSlotMesh.materials[3].SetFloat("_Speed1", 20f);
			this.mSlotMesh.materials[3].SetFloat("_R", 80f);
			this.mSlotMesh.materials[3].SetFloat("_G", 0.85f);
			this.mSlotMesh.materials[3].SetFloat("_B", 0.3f);
			this.mSlotMesh.materials[3].SetFloat("_Y", 1f);
		}
	}

	private IEnumerator Load_Machine()
	{
		TResObject vObject = new TResObject();
		string vPath = string.Empty;
		vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllMat(vPath, "Mat_SanGoMachine", vObject), null);
		int max = vObject.Objs.Length;
		Shader matShader_D = Shader.Find("Unlit/Texture");
		Shader matShader_H = Shader.Find("Diffuse");
		this.mBaseMat_D = new Material[2];
		this.mBaseMat_H = new Material[2];
		this.mResultMat = new Material[this.mMachinfFlick.GetComponent<Renderer>().materials.Length];
		for (int x = 0; x < max; x++)
		{
			for (int i = 0; i < 2; i++)
			{
				if (vObject.Objs[x].name == OSanGoSlot.MachineLight[i])
				{
					this.mBaseMat_D[i] = (vObject.Objs[x] as Material);
				}
				if (vObject.Objs[x].name == OSanGoSlot.MachineDark[i])
				{
					this.mBaseMat_H[i] = (vObject.Objs[x] as Material);
				}
			}
		}
		this.mResultMat = this.mMachinfFlick.GetComponent<Renderer>().materials;
		this.mResultMat[3] = this.mBaseMat_H[0];
		this.mResultMat[2] = this.mBaseMat_H[1];
		this.mMachinfFlick.GetComponent<Renderer>().materials = this.mResultMat;
		vObject.Dispose();
		yield break;
	}

	/// <summary>
	/// Applies a flicker look to materials 2 and 3 according to mFlicking, not the argument. Mode
	/// 2, set by ShowBonusEffect, uses one fixed setting. Mode 1 picks one of five colour sets at
	/// random, because Range with int bounds returns 0 to 4. Mode 0 falls to set 0. ResetSlotMesh
	/// undoes any of them.
	/// </summary>
	public void SlotFlick(byte vKind)
	{
		byte index = 0;
		bool flag = this.mFlicking == 1;
		if (flag)
		{
			index = (byte)UnityEngine.Random.Range(0, 5);
		}
		Debug.Log("隨機中獎數字為 = " + index);
		bool flag2 = this.mFlicking == 2;
		if (flag2)
		{
			this.mSlotMesh.materials[2].SetFloat("_Speed1", 180f);
			this.mSlotMesh.materials[2].SetFloat("_R", 0f);
			this.mSlotMesh.materials[2].SetFloat("_G", 2f);
			this.mSlotMesh.materials[2].SetFloat("_B", 100f);
			this.mSlotMesh.materials[3].SetFloat("_Speed1", 180f);
			this.mSlotMesh.materials[3].SetFloat("_R", 255f);
			this.mSlotMesh.materials[3].SetFloat("_G", 1f);
			this.mSlotMesh.materials[3].SetFloat("_B", 0f);
			this.mSlotMesh.materials[3].SetFloat("_Y", 0f);
		}
		else
		{
			switch (index)
			{
			case 0:
			{
				for (int i = 2; i < 4; i++)
				{
					this.mSlotMesh.materials[i].SetFloat("_Speed1", 100f);
					this.mSlotMesh.materials[i].SetFloat("_R", 0.5f);
					this.mSlotMesh.materials[i].SetFloat("_G", 0f);
					this.mSlotMesh.materials[i].SetFloat("_B", 0f);
				}
				break;
			}
			case 1:
			{
				for (int j = 2; j < 4; j++)
				{
					this.mSlotMesh.materials[j].SetFloat("_Speed1", 100f);
					this.mSlotMesh.materials[j].SetFloat("_R", 0f);
					this.mSlotMesh.materials[j].SetFloat("_G", 0.5f);
					this.mSlotMesh.materials[j].SetFloat("_B", 0f);
				}
				break;
			}
			case 2:
			{
				for (int k = 2; k < 4; k++)
				{
					this.mSlotMesh.materials[k].SetFloat("_Speed1", 100f);
					this.mSlotMesh.materials[k].SetFloat("_R", 0f);
					this.mSlotMesh.materials[k].SetFloat("_G", 0f);
					this.mSlotMesh.materials[k].SetFloat("_B", 0.5f);
				}
				break;
			}
			case 3:
			{
				for (int l = 2; l < 4; l++)
				{
					this.mSlotMesh.materials[l].SetFloat("_Speed1", 100f);
					this.mSlotMesh.materials[l].SetFloat("_R", 0.7f);
					this.mSlotMesh.materials[l].SetFloat("_G", 0f);
					this.mSlotMesh.materials[l].SetFloat("_B", 0.7f);
				}
				break;
			}
			case 4:
			{
				for (int m = 2; m < 4; m++)
				{
					this.mSlotMesh.materials[m].SetFloat("_Speed1", 100f);
					this.mSlotMesh.materials[m].SetFloat("_R", 0.2f);
					this.mSlotMesh.materials[m].SetFloat("_G", 0.3f);
					this.mSlotMesh.materials[m].SetFloat("_B", 0.6f);
				}
				break;
			}
			}
		}
	}

	private void SetFlickData(byte vKind)
	{
	}

	/// <summary>
	/// In flicker mode 1, sets both flicker materials to speed 20 with R 1, G 0 and B 0. In any
	/// other mode it does nothing.
	/// </summary>
	public IEnumerator FlickMachine()
	{
		bool flag = this.mFlicking == 1;
		if (flag)
		{
			for (int i = 2; i < 4; i++)
			{
				this.mSlotMesh.materials[i].SetFloat("_Speed1", 20f);
				this.mSlotMesh.materials[i].SetFloat("_R", 1f);
				this.mSlotMesh.materials[i].SetFloat("_G", 0f);
				this.mSlotMesh.materials[i].SetFloat("_B", 0f);
			}
		}
		yield break;
	}

	/// <summary>
	/// Loads the four audio groups one after another, then marks init as finished and starts the
	/// city character loop. IsInitFinish being true therefore means every clip lookup has run.
	/// </summary>
	private IEnumerator Load_Audio()
	{
		yield return base.StartCoroutine(this.LoadAllAudio("Aud_Backround"));
		yield return base.StartCoroutine(this.LoadAllAudio("Aud_Button"));
		yield return base.StartCoroutine(this.LoadAllAudio("Aud_Game"));
		yield return base.StartCoroutine(this.LoadAllAudio("Aud_GameLine"));
		this.IsInitFinish = true;
		this.SetTasoMove();
		yield break;
	}

	private void SetPic()
	{
		bool flag = GameInfo.LangKind != eLangKind.en_US;
		if (flag)
		{
			this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>().spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
			this.mUI.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo").GetComponent<UISprite>().spriteName = "M_30" + GameInfo.RoleMgr.LanguageString;
			this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_0/Background").GetComponent<UISprite>().spriteName = "button_04a" + GameInfo.RoleMgr.LanguageString;
			this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_1/Background").GetComponent<UISprite>().spriteName = "button_03a" + GameInfo.RoleMgr.LanguageString;
			this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_2/Background").GetComponent<UISprite>().spriteName = "button_02a" + GameInfo.RoleMgr.LanguageString;
			this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_3/Background").GetComponent<UISprite>().spriteName = "button_01a" + GameInfo.RoleMgr.LanguageString;
			UIButton component = this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_0").GetComponent<UIButton>();
			component.normalSprite = "button_04a" + GameInfo.RoleMgr.LanguageString;
			component.hoverSprite = "button_04a" + GameInfo.RoleMgr.LanguageString;
			component.pressedSprite = "button_04b" + GameInfo.RoleMgr.LanguageString;
			component.disabledSprite = "button_04b" + GameInfo.RoleMgr.LanguageString;
			UIButton component2 = this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_1").GetComponent<UIButton>();
			component2.normalSprite = "button_03a" + GameInfo.RoleMgr.LanguageString;
			component2.hoverSprite = "button_03a" + GameInfo.RoleMgr.LanguageString;
			component2.pressedSprite = "button_03b" + GameInfo.RoleMgr.LanguageString;
			component2.disabledSprite = "button_03b" + GameInfo.RoleMgr.LanguageString;
			UIButton component3 = this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_2").GetComponent<UIButton>();
			component3.normalSprite = "button_02a" + GameInfo.RoleMgr.LanguageString;
			component3.hoverSprite = "button_02a" + GameInfo.RoleMgr.LanguageString;
			component3.pressedSprite = "button_02b" + GameInfo.RoleMgr.LanguageString;
			component3.disabledSprite = "button_02b" + GameInfo.RoleMgr.LanguageString;
			UIButton component4 = this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_3").GetComponent<UIButton>();
			component4.normalSprite = "button_01a" + GameInfo.RoleMgr.LanguageString;
			component4.hoverSprite = "button_01a" + GameInfo.RoleMgr.LanguageString;
			component4.pressedSprite = "button_01b" + GameInfo.RoleMgr.LanguageString;
			component4.disabledSprite = "button_01b" + GameInfo.RoleMgr.LanguageString;
		}
	}

	/// <summary>
	/// Loads one named group from this game's audio bundle and attaches clips by their asset names.
	/// Aud_Backround holds the four looping music tracks, Aud_Button holds sounds 15 to 17,
	/// Aud_Game holds sounds 9 to 14 plus the PrizeGet clip for mAud_ArtWord, and Aud_GameLine
	/// holds sounds 1 to 8. A clip missing from its group leaves that source without a clip, and a
	/// null object list skips the group entirely.
	/// </summary>
	private IEnumerator LoadAllAudio(string vName)
	{
		TResObject vObject = new TResObject();
		string bundlename = Const_Common.GetGameBundle(this.GetUI().GameType, eBundleKind.Audio);
		yield return base.StartCoroutine(GameInfo.DataMgr.LoadAllAudio(bundlename, vName, vObject));
		bool flag = vName == "Aud_Backround" && vObject.Objs != null;
		if (flag)
		{
			for (int i = 0; i < vObject.Objs.Length; i++)
			{
				bool flag2 = vObject.Objs[i].name == "SGMusic1";
				if (flag2)
				{
					this.mAud_SGMusic1.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGMusic1.playOnAwake = false;
					this.mAud_SGMusic1.loop = true;
				}
				bool flag3 = vObject.Objs[i].name == "SGMusic2";
				if (flag3)
				{
					this.mAud_SGMusic2.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGMusic2.playOnAwake = false;
					this.mAud_SGMusic2.loop = true;
				}
				bool flag4 = vObject.Objs[i].name == "SGMusic3";
				if (flag4)
				{
					this.mAud_SGMusic3.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGMusic3.playOnAwake = false;
					this.mAud_SGMusic3.loop = true;
				}
				bool flag5 = vObject.Objs[i].name == "SGMusic4";
				if (flag5)
				{
					this.mAud_SGMusic4.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGMusic4.playOnAwake = false;
					this.mAud_SGMusic4.loop = true;
				}
			}
		}
		bool flag6 = vName == "Aud_Button" && vObject.Objs != null;
		if (flag6)
		{
			for (int i = 0; i < vObject.Objs.Length; i++)
			{
				bool flag7 = vObject.Objs[i].name == "SGSound15";
				if (flag7)
				{
					this.mAud_SGSound15.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound15.playOnAwake = false;
					this.mAud_SGSound15.loop = false;
				}
				bool flag8 = vObject.Objs[i].name == "SGSound16";
				if (flag8)
				{
					this.mAud_SGSound16.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound16.playOnAwake = false;
					this.mAud_SGSound16.loop = false;
				}
				bool flag9 = vObject.Objs[i].name == "SGSound17";
				if (flag9)
				{
					this.mAud_SGSound17.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound17.playOnAwake = false;
					this.mAud_SGSound17.loop = false;
				}
			}
		}
		bool flag10 = vName == "Aud_Game" && vObject.Objs != null;
		if (flag10)
		{
			for (int i = 0; i < vObject.Objs.Length; i++)
			{
				bool flag11 = vObject.Objs[i].name == "SGSound09";
				if (flag11)
				{
					this.mAud_SGSound09.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound09.playOnAwake = false;
					this.mAud_SGSound09.loop = false;
				}
				bool flag12 = vObject.Objs[i].name == "SGSound10";
				if (flag12)
				{
					this.mAud_SGSound10.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound10.playOnAwake = false;
					this.mAud_SGSound10.loop = false;
				}
				bool flag13 = vObject.Objs[i].name == "SGSound11";
				if (flag13)
				{
					this.mAud_SGSound11.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound11.playOnAwake = false;
					this.mAud_SGSound11.loop = false;
				}
				bool flag14 = vObject.Objs[i].name == "SGSound12";
				if (flag14)
				{
					this.mAud_SGSound12.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound12.playOnAwake = false;
					this.mAud_SGSound12.loop = false;
				}
				bool flag15 = vObject.Objs[i].name == "SGSound13";
				if (flag15)
				{
					this.mAud_SGSound13.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound13.playOnAwake = false;
					this.mAud_SGSound13.loop = false;
				}
				bool flag16 = vObject.Objs[i].name == "SGSound14";
				if (flag16)
				{
					this.mAud_SGSound14.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound14.playOnAwake = false;
					this.mAud_SGSound14.loop = false;
				}
				bool flag17 = vObject.Objs[i].name == "PrizeGet";
				if (flag17)
				{
					this.mAud_ArtWord.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_ArtWord.playOnAwake = false;
					this.mAud_ArtWord.loop = false;
				}
			}
		}
		bool flag18 = vName == "Aud_GameLine" && vObject.Objs != null;
		if (flag18)
		{
			for (int i = 0; i < vObject.Objs.Length; i++)
			{
				bool flag19 = vObject.Objs[i].name == "SGSound01";
				if (flag19)
				{
					this.mAud_SGSound01.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound01.playOnAwake = false;
					this.mAud_SGSound01.loop = false;
				}
				bool flag20 = vObject.Objs[i].name == "SGSound02";
				if (flag20)
				{
					this.mAud_SGSound02.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound02.playOnAwake = false;
					this.mAud_SGSound02.loop = false;
				}
				bool flag21 = vObject.Objs[i].name == "SGSound03";
				if (flag21)
				{
					this.mAud_SGSound03.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound03.playOnAwake = false;
					this.mAud_SGSound03.loop = false;
				}
				bool flag22 = vObject.Objs[i].name == "SGSound04";
				if (flag22)
				{
					this.mAud_SGSound04.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound04.playOnAwake = false;
					this.mAud_SGSound04.loop = false;
				}
				bool flag23 = vObject.Objs[i].name == "SGSound05";
				if (flag23)
				{
					this.mAud_SGSound05.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound05.playOnAwake = false;
					this.mAud_SGSound05.loop = false;
				}
				bool flag24 = vObject.Objs[i].name == "SGSound06";
				if (flag24)
				{
					this.mAud_SGSound06.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound06.playOnAwake = false;
					this.mAud_SGSound06.loop = false;
				}
				bool flag25 = vObject.Objs[i].name == "SGSound07";
				if (flag25)
				{
					this.mAud_SGSound07.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound07.playOnAwake = false;
					this.mAud_SGSound07.loop = false;
				}
				bool flag26 = vObject.Objs[i].name == "SGSound08";
				if (flag26)
				{
					this.mAud_SGSound08.clip = (vObject.Objs[i] as AudioClip);
					this.mAud_SGSound08.playOnAwake = false;
					this.mAud_SGSound08.loop = false;
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Builds one prize history entry and stores it in a window of 1000 entries. Time is MM/dd
	/// HH:mm from server time, and the game id is RegID to two digits and TableID to three, so
	/// RegID 3 and TableID 12 give 03-012. Bonus kinds 1 to 3 get fixed labels, kind 4 gets a data
	/// string, and anything else gets a red-tagged data string.
	/// </summary>
	public void DoSanGoRecord(int vValue, byte vBonusKind)
	{
		int num = vValue;
		string time = "";
		string gameId = "";
		string text = "";
		string reward = "";
		time = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
		reward = num.ToString();
		gameId = this.RegID.ToString("00") + "-" + this.TableID.ToString("000");
		if (vBonusKind == 1)
		{
			text = "Bonus3";
		}
		else if (vBonusKind == 2)
		{
			text = "Bonus4";
		}
		else if (vBonusKind == 3)
		{
			text = "Bonus5(" + this.Bonus3.Bonus3Conut + ")";
		}
		else if (vBonusKind == 4)
		{
			text = Const_Common.GetDataString(50351);
		}
		else
		{
			text = "[FF0000]" + Const_Common.GetDataString(60062);
		}
		// The re-entry marker set by DoInto is appended once and then cleared. Kind 4 neither
		// shows it nor clears it.
		bool flag = this.mIsReBonus && vBonusKind != 4;
		if (flag)
		{
			text = text + "(" + Const_Common.GetDataString(60062) + ")";
			this.mIsReBonus = false;
		}
		// At 1000 entries, every entry moves down one place and the new entry overwrites the last,
		// so the oldest is dropped and the count stays at 1000.
		bool flag2 = this.mPrizeList.Count >= 1000;
		if (flag2)
		{
			for (int i = 0; i < this.mPrizeList.Count; i++)
			{
				bool flag3 = i != this.mPrizeList.Count - 1;
				if (flag3)
				{
					this.mPrizeList[i] = this.mPrizeList[i + 1];
				}
				else
				{
					this.mPrizeList[i] = new rSlotPrizeRecord(time, gameId, text, reward);
				}
			}
		}
		else
		{
			this.mPrizeList.Add(new rSlotPrizeRecord(time, gameId, text, reward));
		}
		this.SavePrizeRecord();
	}

	public override void DoRecord(object vValue = null)
	{
	}

	/// <summary>
	/// Auto spins are allowed whenever auto mode is on.
	/// </summary>
	public override bool CheckCanAutoRun()
	{
		bool isAuto = this.IsAuto;
		bool result;
		if (isAuto)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Betting is allowed only in General play while idle, because CheckIsBonus with 1 returns
	/// false only for General.
	/// </summary>
	public override bool CheckCanBet()
	{
		bool flag = this.CheckIsBonus(this.mSanGoGameKind, 1) || this.mSanGoStatus != eSanGoStatus.IDLE;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Bonus1 with its stage over and arrows left is allowed here, with the side effect of setting
	/// BonusStage to 2 and clearing StageOver. Bonus3 only waits for its stage to be over. Every
	/// other case, including Bonus1 with no arrows left, needs IDLE and no pending quit.
	/// </summary>
	public override bool CheckCanStartup()
	{
		bool flag = this.mSanGoGameKind == eSanGoGameKind.FGMKind_Bonus1Mode && this.Bonus1.StageOver && this.Bonus1.TotalArrow > 0;
		bool result;
		if (flag)
		{
			this.Bonus1.BonusStage = 2;
			this.Bonus1.StageOver = false;
			result = true;
		}
		else
		{
			bool flag2 = this.mSanGoGameKind == eSanGoGameKind.FGMKind_Bonus3Mode;
			if (flag2)
			{
				bool flag3 = !this.Bonus3.StageOver;
				if (flag3)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			else
			{
				bool flag4 = this.mSanGoStatus != eSanGoStatus.IDLE || base.IsReadyQuit;
				if (flag4)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
		}
		return result;
	}

	public override bool CheckCanStopdown()
	{
		return true;
	}

	/// <summary>
	/// Balance runs only while the network is on and the status is BALANCE, which
	/// SetDelayBonusEffect(1) and CheckBonus2Status set.
	/// </summary>
	public override bool CheckCanBalance()
	{
		bool flag = GameInfo.NetMgr.Status != eNetStatus.ON;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			bool flag2 = this.SanGoStatus != eSanGoStatus.BALANCE;
			if (flag2)
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	/// <summary>
	/// Both arguments are unboxed directly, so the null defaults cannot be used: unboxing null
	/// throws. With 1 as the second value, only General counts as not bonus; any other number
	/// returns true for every kind.
	/// </summary>
	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		eSanGoGameKind eSanGoGameKind = (eSanGoGameKind)vValue1;
		int num = (int)vValue2;
		bool flag = num == 1 && eSanGoGameKind == eSanGoGameKind.FGMKind_General;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	public override bool CheckIsBonusOver(object vValue = null)
	{
		return false;
	}

	/// <summary>
	/// When the server signalled a next mode, finds cells whose result is 9, marks them in
	/// mLinkSts, and records their wheel indices in mBonusPic. Three or more of them enter the
	/// bonus path: UpdateLink lights them and, since NextMode is nonzero, schedules
	/// SetDelayBonusEffect with the count, where 3, 4 and 5 select Bonus1, Bonus2 and Bonus3. Fewer
	/// than three returns false, and normal line checking follows.
	/// </summary>
	public bool CheckIntoBonusGame()
	{
		bool flag = this.mNextMode == 0;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			int num = 0;
			// Cleared first so indices from an earlier spin do not linger in slots this spin
			// leaves unused.
			for (int i = 0; i < this.mBonusPic.Length; i++)
			{
				this.mBonusPic[i] = 0;
			}
			for (int i = 0; i < this.mPrizeData.Lottery.Length; i++)
			{
				bool flag2 = this.mPrizeData.Lottery[i] == 9;
				if (flag2)
				{
					// Marking with 9 makes UpdateLink light these bars while skipping them when it
					// picks a win sound.
					this.mLinkSts[i] = 9;
					this.mBonusPic[num] = (byte)i;
					num++;
				}
			}
			bool flag3 = num < 3;
			if (flag3)
			{
				result = false;
			}
			else
			{
				this.mIsLink = true;
				this.mNextModeShow = (byte)num;
				this.UpdateLink();
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns true, ending the auto run, when any enabled limit is met: bonus entries reach
	/// BonusTime, the coin display exceeds CoinTime, spins reach CycleTime, or a lottery prize
	/// arrived while that option is on. Without auto mode or auto-stop settings it returns false.
	/// </summary>
	public bool CheckStopAutoRun()
	{
		bool flag = !this.IsAuto;
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			bool flag2 = this.mSlotAutoStop == null;
			if (flag2)
			{
				result = false;
			}
			else
			{
				bool flag3 = this.mSlotAutoStop.Bonuslimit && this.mSlotAutoStop.BonusTime <= this.BonusTime;
				if (flag3)
				{
					result = true;
				}
				else
				{
					// Coin uses a strict comparison: with CoinTime 5000, the run stops only once
					// the shown coin is 5001 or more.
					bool flag4 = this.mSlotAutoStop.Coinlimit && this.mSlotAutoStop.CoinTime < this.UI.Coin.Value;
					if (flag4)
					{
						result = true;
					}
					else
					{
						bool flag5 = this.mSlotAutoStop.Cyclelimit && this.mSlotAutoStop.CycleTime <= this.CycleTime;
						if (flag5)
						{
							result = true;
						}
						else
						{
							bool flag6 = this.mSlotAutoStop.Lottory && this.mSlotAutoStop.LottoryGet;
							result = flag6;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Runs the PlayAnimation stage sequence as a coroutine on this behaviour, so callers do not
	/// wait for it.
	/// </summary>
	public void PlayAnimations(byte vIndex, byte vValue1 = 0, byte vValue2 = 0)
	{
		base.StartCoroutine(this.PlayAnimation(vIndex, vValue1, vValue2));
	}

	public void PlayAnimationByString(string vString)
	{
		this.mPetAni.Play(vString);
	}

	public void PlayAnimation(Animation vAni, string vString)
	{
		vAni.Play(vString);
	}

	private void CloseBonusNum()
	{
		this.UI.BonusNum.gameObject.SetActive(false);
	}

	private void SetLiuBoActive1()
	{
		this.SetLiuBoActive(1);
	}

	private void SetLiuBoActive2()
	{
		this.SetLiuBoActive(3);
	}

	private void SetLiuBoActive3()
	{
		this.SetLiuBoActive(5);
	}

	private void SetLiuBoActive4()
	{
		TweenPosition.Begin(this.mCityObj, 0.5f, new Vector3(0f, 100f, 100f));
		TweenScale.Begin(this.mCityObj, 0.5f, new Vector3(20f, 20f, 20f));
	}

	/// <summary>
	/// Steps of the stage-swap transition, chained by SetDelayEffect. Step 0 brings LiuBoObj in and
	/// after 1 s runs step 1, which pushes the normal stage to x 2000 and slides Bonus1 to the
	/// origin. Step 2 returns the normal stage, sends Bonus1 back to x -2000, and after 2.5 s runs
	/// step 3 to move LiuBoObj away. Steps 4, 5 and 6 do the same for Bonus3, which parks at x -320
	/// and leaves to x -2320; step 5 also moves and scales the city after 1.5 s. Other values do
	/// nothing.
	/// </summary>
	private void SetLiuBoActive(byte vIndex)
	{
		switch (vIndex)
		{
		case 0:
			this.UI.LiuBoObj.transform.localRotation = Quaternion.identity;
			TweenPosition.Begin(this.UI.LiuBoObj, 1f, new Vector3(400f, 0f, 0f));
			base.StartCoroutine(this.SetDelayEffect(1f, new Action(this.SetLiuBoActive1)));
			break;
		case 1:
			TweenPosition.Begin(this.UI.LiuBoObj, 2.5f, new Vector3(-1600f, 0f, 0f));
			TweenPosition.Begin(this.mNormalStage, 2.5f, new Vector3(2000f, 0f, 0f));
			TweenPosition.Begin(this.mBonus1Stage, 1f, new Vector3(0f, 0f, 0f));
			break;
		case 2:
			this.UI.LiuBoObj.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
			this.UI.LiuBoObj.transform.localPosition = new Vector3(-1500f, 0f, 0f);
			TweenPosition.Begin(this.UI.LiuBoObj, 2.5f, new Vector3(300f, 0f, 0f));
			TweenPosition.Begin(this.mNormalStage, 2.5f, new Vector3(0f, 0f, 0f));
			TweenPosition.Begin(this.mBonus1Stage, 2f, new Vector3(-2000f, 0f, 0f));
			base.StartCoroutine(this.SetDelayEffect(2.5f, new Action(this.SetLiuBoActive2)));
			break;
		case 3:
			TweenPosition.Begin(this.UI.LiuBoObj, 1.5f, new Vector3(1000f, 0f, 0f));
			break;
		case 4:
			this.UI.LiuBoObj.transform.localRotation = Quaternion.identity;
			TweenPosition.Begin(this.UI.LiuBoObj, 1f, new Vector3(400f, 0f, 0f));
			base.StartCoroutine(this.SetDelayEffect(1f, new Action(this.SetLiuBoActive3)));
			break;
		case 5:
			TweenPosition.Begin(this.UI.LiuBoObj, 2.5f, new Vector3(-1600f, 0f, 0f));
			TweenPosition.Begin(this.mNormalStage, 2.5f, new Vector3(2000f, 0f, 0f));
			TweenPosition.Begin(this.mBonus3Stage, 1f, new Vector3(-320f, 100f, 0f));
			base.StartCoroutine(this.SetDelayEffect(1.5f, new Action(this.SetLiuBoActive4)));
			break;
		case 6:
			this.UI.LiuBoObj.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
			this.UI.LiuBoObj.transform.localPosition = new Vector3(-1500f, 0f, 0f);
			TweenPosition.Begin(this.UI.LiuBoObj, 2.5f, new Vector3(300f, 0f, 0f));
			TweenPosition.Begin(this.mNormalStage, 2.5f, new Vector3(0f, 0f, 0f));
			TweenPosition.Begin(this.mBonus3Stage, 2f, new Vector3(-2320f, 100f, 0f));
			base.StartCoroutine(this.SetDelayEffect(2.5f, new Action(this.SetLiuBoActive2)));
			break;
		}
	}

	/// <summary>
	/// Plays sound 9, picks the title sprite for bonus 0, 1 or 2, shows the bonus banner and hides
	/// it after 5 s, and starts flicker mode 2. The closing 5 s wait makes a caller that yields on
	/// this coroutine pause until the banner closes.
	/// </summary>
	private IEnumerator ShowBonusEffect(byte vIndex)
	{
		this.DoPlaySound(9);
		byte b = vIndex;
		byte b2 = b;
		int num = b2;
		if (num != 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					this.UI.BonusNumTitle.spriteName = "M_18";
				}
			}
			else
			{
				this.UI.BonusNumTitle.spriteName = "M_17";
			}
		}
		else
		{
			this.UI.BonusNumTitle.spriteName = "M_16";
		}
		this.UI.BonusNum.gameObject.SetActive(true);
		base.StartCoroutine(this.SetDelayEffect(5f, new Action(this.CloseBonusNum)));
		this.mFlicking = 2;
		this.SlotFlick(this.mFlicking);
		yield return new WaitForSeconds(5f);
		yield break;
	}

	/// <summary>
	/// Plays one of two clips with even odds, because Range(0,100) returns 0 to 99 and half of
	/// those are 50 or more, then calls itself again after 3 s. When Bonus3's LottoryEffect is set,
	/// it plays the third clip and stops rescheduling, so the loop resumes only if something calls
	/// it again.
	/// </summary>
	public void SetTasoMove()
	{
		bool lottoryEffect = this.Bonus3.LottoryEffect;
		if (lottoryEffect)
		{
			this.mTasoAni.Play("Take 003");
		}
		else
		{
			bool flag = UnityEngine.Random.Range(0, 100) >= 50;
			if (flag)
			{
				this.mTasoAni.Play("Take 001");
			}
			else
			{
				this.mTasoAni.Play("Take 002");
			}
			base.StartCoroutine(this.SetDelayEffect(3f, new Action(this.SetTasoMove)));
		}
	}

	/// <summary>
	/// Runs stage sequences by index: 1 and 2 enter and leave Bonus1, 3 and 4 enter and leave
	/// Bonus2, and 5 and 6 enter and leave Bonus3. Entry sequences run the banner, bring the stage
	/// in, and call InitBonus with the given values; for 1 and 5 they then return to IDLE and rearm
	/// auto start. Exit sequences show the bonus winnings for 6 s, slide the normal stage back,
	/// restore the base music with sound 15, and run SetDelayBonusEffect 2 and 0, which finish the
	/// spin through DoEnd and return the kind to General.
	/// </summary>
	public IEnumerator PlayAnimation(byte vIndex, byte vValue1 = 0, byte vValue2 = 0)
	{
		bool flag = vIndex == 1;
		if (flag)
		{
			this.mBonus1Stage.SetActive(true);
			this.mBonus1.HideArrow.SetActive(true);
			this.mPetAni.Play("Admission");
			this.mPetAni.Stop();
			yield return base.StartCoroutine(this.ShowBonusEffect(0));
			this.InitMachine();
			this.SetLiuBoActive(0);
			yield return new WaitForSeconds(5f);
			this.DoPlaySound(16);
			this.PlayAnimationByString("Admission");
			yield return new WaitForSeconds(4.5f);
			this.PlayAnimationByString("i dle");
			this.Bonus1.InitBonus(vValue1);
			yield return new WaitForSeconds(0.5f);
			this.Bonus1.StageOver = true;
			this.mSanGoStatus = eSanGoStatus.IDLE;
			this.SetAutoDelayTime();
		}
		else
		{
			bool flag2 = vIndex == 2;
			if (flag2)
			{
				this.BonusGetMoneyWord(0, this.mBonus1.NowGetmoney);
				// Cleared after it is shown so the next Bonus1 starts counting from zero.
				this.mBonus1.NowGetmoney = 0;
				yield return new WaitForSeconds(6f);
				this.mNormalStage.SetActive(true);
				this.SetLiuBoActive(2);
				this.Bonus1.FinishBonus();
				yield return new WaitForSeconds(2f);
				this.DoPlaySound(15);
				this.BonusGetMoneyWord(1, 0);
				this.mBonus1Stage.SetActive(false);
				// Both coroutines start at once: step 2 runs DoEnd and then sets IDLE, while step
				// 0 falls to the default branch and sets the kind back to General.
				base.StartCoroutine(this.SetDelayBonusEffect(2, 0f));
				base.StartCoroutine(this.SetDelayBonusEffect(0, 0f));
			}
			else
			{
				bool flag3 = vIndex == 3;
				if (flag3)
				{
					yield return base.StartCoroutine(this.ShowBonusEffect(1));
					yield return new WaitForSeconds(1f);
					this.DoPlaySound(17);
					this.mBonus2Stage.SetActive(true);
					TweenPosition.Begin(this.mBonus2Stage, 1f, new Vector3(0f, 193f, -350f));
					yield return new WaitForSeconds(2f);
					this.Bonus2.InitBonus(vValue1);
					yield return new WaitForSeconds(0.5f);
				}
				else
				{
					bool flag4 = vIndex == 4;
					if (flag4)
					{
						TweenPosition.Begin(this.mBonus2Stage, 1f, new Vector3(-2000f, 193f, -350f));
						yield return new WaitForSeconds(1f);
						this.DoPlaySound(15);
						this.mBonus2Stage.SetActive(false);
						base.StartCoroutine(this.SetDelayBonusEffect(2, 0f));
						base.StartCoroutine(this.SetDelayBonusEffect(0, 0f));
					}
					else
					{
						bool flag5 = vIndex == 5;
						if (flag5)
						{
							yield return base.StartCoroutine(this.ShowBonusEffect(2));
							this.mBonus3Stage.SetActive(true);
							this.SetLiuBoActive(4);
							this.DoPlaySound(18);
							yield return new WaitForSeconds(3.5f);
							this.Bonus3.InitBonus(vValue1, vValue2);
							// A second value of 15 or more waits 2 s instead of 0.5 s before play
							// resumes.
							bool flag6 = vValue2 >= 15;
							if (flag6)
							{
								yield return new WaitForSeconds(2f);
							}
							else
							{
								yield return new WaitForSeconds(0.5f);
							}
							this.mSanGoStatus = eSanGoStatus.IDLE;
							this.SetAutoDelayTime();
						}
						else
						{
							bool flag7 = vIndex == 6;
							if (flag7)
							{
								this.BonusGetMoneyWord(0, this.mBonus3.NowGetmoney);
								this.mBonus3.NowGetmoney = 0;
								yield return new WaitForSeconds(6f);
								GameInfo.CoroutineMgr.StartCoroutine(this.CityRecover(), null);
								this.mNormalStage.SetActive(true);
								this.SetLiuBoActive(6);
								yield return new WaitForSeconds(1f);
								this.DoPlaySound(15);
								this.BonusGetMoneyWord(1, 0);
								this.Bonus3.FinishBonus();
								this.mBonus3Stage.SetActive(false);
								yield return new WaitForSeconds(2f);
								base.StartCoroutine(this.SetDelayBonusEffect(0, 0f));
								base.StartCoroutine(this.SetDelayBonusEffect(2, 0f));
								yield return new WaitForSeconds(1f);
								this.SetAutoDelayTime();
							}
						}
					}
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Kind 0 shows the bonus money banner and counts it from 0 to the amount over 2 s, with a coin
	/// effect and sound 19. Kind 1 hides the banner, turns flicker off, and restores the idle
	/// machine look. Other kinds do nothing.
	/// </summary>
	public void BonusGetMoneyWord(byte vKind, int vGetMoney = 0)
	{
		byte b = vKind;
		byte b2 = b;
		if (b2 != 0)
		{
			if (b2 == 1)
			{
				this.UI.BonusMoneyTitle.gameObject.SetActive(false);
				this.UI.BonusMoney.gameObject.SetActive(false);
				this.mFlicking = 0;
				this.ResetSlotMesh();
			}
		}
		else
		{
			this.UI.BonusMoney.Value = 0;
			this.UI.BonusMoneyTitle.gameObject.SetActive(true);
			this.UI.BonusMoney.gameObject.SetActive(true);
			this.UI.BonusMoney.NumJumper(0, vGetMoney, 2f);
			this.DoEffect("Effect_Coin", 3f);
			this.DoPlaySound(19);
		}
	}

	/// <summary>
	/// Moves to BALANCE once no reel is still running. UpdateBonus2Status returns false at the
	/// first running bar.
	/// </summary>
	public void CheckBonus2Status()
	{
		bool flag = this.UpdateBonus2Status();
		if (flag)
		{
			Debug.Log("All Stop");
			this.mSanGoStatus = eSanGoStatus.BALANCE;
		}
	}

	private bool UpdateBonus2Status()
	{
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			bool isRunning = this.SanGoBar[i].IsRunning;
			if (isRunning)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Lets every reel roll again and turns off every bar light, which undoes the lights that
	/// Bonus2 adds up across rolls.
	/// </summary>
	public void SetBarStatus()
	{
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			this.SanGoBar[i].StopRolling = false;
			this.mLink[i].SetActive(false);
		}
	}

	public OUISanGoSlotBar GetSanGoBar()
	{
		return this.SanGoBar[0];
	}

	/// <summary>
	/// Gives each bar that is not held a stop order of 1, 2, 3 and so on, in wheel order, then
	/// waits for the end of the frame and starts the next Bonus2 roll. Bars whose StopRolling is
	/// set keep their old index and are skipped.
	/// </summary>
	public IEnumerator Bonus2KeepStart()
	{
		byte StopCount = 0;
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			bool stopRolling = this.SanGoBar[i].StopRolling;
			if (!stopRolling)
			{
				StopCount += 1;
				this.SanGoBar[i].Bonus2StopIndex = StopCount;
			}
		}
		yield return new WaitForEndOfFrame();
		this.mSanGoStatus = eSanGoStatus.BONUS2AUTOSTART;
		this.Bonus2Start();
		yield break;
	}

	/// <summary>
	/// Starts a Bonus2 roll without a server round trip. It clears lines and replace effects but
	/// keeps the bar lights, puts every bar at wheel stage 1, spends one roll if any remain, and
	/// marks the result as ready (mSendandRcv 3) with a 0.5 s stop delay. With RollingTime at 0,
	/// the count stays at 0.
	/// </summary>
	private void Bonus2Start()
	{
		this.InitMachine2();
		this.ClearLinkKind();
		this.mWheelStage = 1;
		for (int k = 0; k < (int)Const_SanGo._MAX_WHEEL; k++)
		{
			this.SanGoBar[k].WheelStage = this.mWheelStage;
		}
		this.mWheelForcedStop = false;
		this.mSendandRcv = 1;
		bool flag = this.Bonus2.RollingTime >= 1;
		if (flag)
		{
			this.Bonus2.RollingTime -= 1;
		}
		this.mSendandRcv = 3;
		this.mAutoStopDelay = 0.5f;
	}

	/// <summary>
	/// Bonus2 succeeds only when every bar light is on.
	/// </summary>
	private bool CheckBonus2Link()
	{
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			bool flag = !this.mLink[i].activeSelf;
			if (flag)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Starts the first Bonus2 roll on the bars recorded in mBonusPic. Because mBonusPic lists
	/// wheel indices in ascending order, one pass over the wheels matches them in turn and numbers
	/// them 1, 2, 3 and so on. The cleared trailing entries are 0, which the rising wheel index has
	/// already passed.
	/// </summary>
	public void SetBonus2FirstRollint()
	{
		byte b = 0;
		this.mSendandRcv = 1;
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			bool flag = i == (int)this.mBonusPic[(int)b];
			if (flag)
			{
				this.SanGoBar[i].Stage = 1;
				this.SanGoBar[i].WheelStage = 1;
				b += 1;
				this.SanGoBar[i].Bonus2StopIndex = b;
			}
		}
		this.mSanGoStatus = eSanGoStatus.STARTUP;
		this.mSendandRcv = 3;
		this.mAutoStopDelay = 0.5f;
	}

	/// <summary>
	/// Plays and stops each city clip across single frames, then tweens the city to position
	/// (0,194,-380) and scale 20 over 0.5 s, moving it back from the spot that SetLiuBoActive4
	/// sends it to.
	/// </summary>
	public IEnumerator CityRecover()
	{
		this.mCityAni.Play("Take 002");
		yield return new WaitForEndOfFrame();
		this.mCityAni.Stop();
		yield return new WaitForEndOfFrame();
		this.mCityAni.Play("Take 001");
		yield return new WaitForEndOfFrame();
		this.mCityAni.Stop();
		yield return new WaitForEndOfFrame();
		TweenPosition.Begin(this.mCityObj, 0.5f, new Vector3(0f, 194f, -380f));
		TweenScale.Begin(this.mCityObj, 0.5f, new Vector3(20f, 20f, 20f));
		yield break;
	}

	/// <summary>
	/// Reads the table entry message in a fixed order (ushort, bet multiple, game kind, next mode,
	/// ushort prize cycle, total cycle, cycle), so the reads must keep the server's layout. A bet
	/// multiple of 0 becomes 2. A saved bonus kind resumes that bonus: Bonus1 with the arrows left
	/// (the maximum minus the first ushort), Bonus2 with 1, and Bonus3 with the first ushort and
	/// the prize cycle. Every resumed bonus except Bonus2 is marked as re-entered.
	/// </summary>
	public override void DoInto(object vValue = null)
	{
		ByteArrayBuffer byteArrayBuffer = (ByteArrayBuffer)vValue;
		ushort num = byteArrayBuffer.ReadUShort();
		this.mBetMultiple = byteArrayBuffer.ReadByte();
		byte b = byteArrayBuffer.ReadByte();
		this.mSanGoGameKind = (eSanGoGameKind)b;
		this.mNextMode = byteArrayBuffer.ReadByte();
		ushort vPrizeCycle = byteArrayBuffer.ReadUShort();
		this.TotalCycle = byteArrayBuffer.ReadInt();
		this.Cycle = byteArrayBuffer.ReadInt();
		bool flag = this.mBetMultiple == 0;
		if (flag)
		{
			this.mBetMultiple = 2;
		}
		// Total bet is the per-line bet for the multiple times the number of lines.
		this.UI.BetPoint.Value = (int)Const_SanGo.BetMoney[(int)this.mBetMultiple] * (int)Const_SanGo._MAX_LINE;
		this.SetPrize(7, GameInfo.JPMgr.TsGirlsPrize);
		switch (b)
		{
		case 0:
			this.DoPlaySound(15);
			this.SanGoStatus = eSanGoStatus.IDLE;
			break;
		case 1:
			this.mIsReBonus = true;
			this.SanGoStatus = eSanGoStatus.END;
			this.PlayAnimations(1, (byte)(Const_SanGo._MAX_BONUS1ARROW - num), 0);
			break;
		case 2:
			this.SanGoStatus = eSanGoStatus.END;
			this.PlayAnimations(3, 1, 0);
			break;
		case 3:
			this.mIsReBonus = true;
			this.SanGoStatus = eSanGoStatus.END;
			this.PlayAnimations(5, (byte)num, (byte)vPrizeCycle);
			break;
		default:
			this.DoPlaySound(15);
			this.SanGoStatus = eSanGoStatus.IDLE;
			break;
		}
	}

	public override void DoReset()
	{
	}

	public override void DoOpenLottery(object vValue = null)
	{
	}

	/// <summary>
	/// Sets the bet multiple when betting is allowed and the money covers a full bet; otherwise it
	/// calls DoRate. The coin display shows money minus the bet, but mNowHaveMoney is left alone,
	/// so each bet change starts from the same balance. Example: with money of 1000, a bet costing
	/// 200 shows 800, and switching to a 400 bet then shows 600.
	/// </summary>
	public override void DoBet(object vValue = null)
	{
		byte b = (byte)vValue;
		int num = this.mNowHaveMoney;
		bool flag = !this.CheckCanBet();
		if (!flag)
		{
			bool flag2 = num - (int)Const_SanGo.BetMoney[(int)b] * (int)Const_SanGo._MAX_LINE < 0;
			if (flag2)
			{
				this.DoRate();
			}
			else
			{
				this.mBetMultiple = b;
				num -= (int)Const_SanGo.BetMoney[(int)this.mBetMultiple] * (int)Const_SanGo._MAX_LINE;
				this.UI.Coin.Value = num;
				this.UI.BetPoint.Value = (int)Const_SanGo.BetMoney[(int)this.mBetMultiple] * (int)Const_SanGo._MAX_LINE;
				this.DoPlaySound(20);
			}
		}
	}

	/// <summary>
	/// Forgets which kinds have paid, so a new spin can pay every kind again.
	/// </summary>
	public void ClearLinkKind()
	{
		for (int i = 0; i < this.mLinkKind.Length; i++)
		{
			this.mLinkKind[i] = false;
		}
	}

	/// <summary>
	/// After the startup checks, it either opens the auto-stop dialog when a limit is met, or
	/// resets the display and link state and sends the start with the current multiple. Too little
	/// money calls DoRate instead of starting. Only General play sets the wheels to stage 1 and
	/// mSendandRcv to 1 here. Bonus3 clears its StageOver, so CheckCanStartup blocks it until its
	/// stage is over again.
	/// </summary>
	public override void DoStartup()
	{
		bool flag = !this.CheckCanStartup();
		if (!flag)
		{
			bool flag2 = this.CheckStopAutoRun();
			if (flag2)
			{
				GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(eMod.SanGoSlot, null, null, false));
			}
			else
			{
				this.mKeepAutoStart = false;
				this.InitMachine();
				this.ClearLinkSts();
				this.ClearLinkKind();
				this.mNowLine = 1;
				this.mGetPrize = 0;
				this.mWheelForcedStop = false;
				// Uses the same total-bet formula as DoBet, checked against the committed balance
				// rather than the coin display.
				bool flag3 = this.mNowHaveMoney - (int)Const_SanGo.BetMoney[(int)this.mBetMultiple] * (int)Const_SanGo._MAX_LINE < 0;
				if (flag3)
				{
					this.DoRate();
				}
				else
				{
					bool flag4 = this.SanGoGameKind == eSanGoGameKind.FGMKind_General;
					if (flag4)
					{
						this.mWheelStage = 1;
						this.mSendandRcv = 1;
						for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
						{
							this.SanGoBar[i].WheelStage = this.mWheelStage;
						}
					}
					else
					{
						bool flag5 = this.SanGoGameKind == eSanGoGameKind.FGMKind_Bonus3Mode;
						if (flag5)
						{
							this.Bonus3.StageOver = false;
						}
					}
					this.mSanGoStatus = eSanGoStatus.STARTUP;
					this.Send_Startup();
					this.DoPlaySound(21);
				}
			}
		}
	}

	public override void DoStopdown(object vValue = null)
	{
	}

	/// <summary>
	/// Each call handles one pass. In General play the first pass may divert into a bonus.
	/// Otherwise it scans line numbers from mNowLine and stops at the first that pays three or
	/// more, saves the link marks, shows them, and returns; the TurnBack it calls sets BALANCE
	/// again after 2 s, so the next pass continues from the saved mNowLine. When no line is left,
	/// it resets mNowLine to 1, marks the last pass, and TurnBack ends the spin. Bonus2 play lights
	/// winning bars and then chooses success, failure or another roll.
	/// </summary>
	public override void DoBalance()
	{
		bool flag = !this.CheckCanBalance();
		if (!flag)
		{
			this.SanGoStatus = eSanGoStatus.END;
			bool flag2 = this.mSanGoGameKind == eSanGoGameKind.FGMKind_General;
			if (flag2)
			{
				bool flag3 = this.mNowLine == 1 && this.CheckIntoBonusGame();
				if (flag3)
				{
					return;
				}
				this.ClearLinkSts();
				this.mIsLink = false;
				this.mIsLast = false;
				// Line numbers run to twice the line count because each line is read twice, once
				// from each end. mNowLine is bumped before the check, so it always points past the
				// line just tested.
				for (int i = (int)this.mNowLine; i <= (int)(Const_SanGo._MAX_LINE * 2); i++)
				{
					this.mNowLine += 1;
					int num = this.CheckLink(i);
					bool flag4 = num >= 3;
					if (flag4)
					{
						// Copies the link marks so the final TurnBack still knows which cells were
						// replaced after ClearLinkSts wipes mLinkSts.
						Array.Copy(this.mLinkSts, this.mLastSts, 15);
						this.TurnBack();
						// A full five-cell line matches the same way from both ends, so its
						// reverse reading is skipped. Example: a five on line number 3 sets
						// mNowLine to 5, not 4.
						bool flag5 = num == 5;
						if (flag5)
						{
							this.mNowLine += 1;
						}
						this.mIsLink = true;
						this.StartLink();
						return;
					}
				}
				this.mNowLine = 1;
				this.mIsLast = true;
				this.TurnBack();
			}
			else
			{
				bool flag6 = this.mSanGoGameKind == eSanGoGameKind.FGMKind_Bonus2Mode;
				if (flag6)
				{
					for (int j = 0; j < (int)Const_SanGo._MAX_WHEEL; j++)
					{
						bool flag7 = this.SanGoBar[j].CheckBonus2Pirze();
						if (flag7)
						{
							this.mLink[j].SetActive(true);
						}
					}
					bool flag8 = this.CheckBonus2Link();
					if (flag8)
					{
						base.StartCoroutine(this.Bonus2.BonusSuccess());
					}
					else
					{
						bool flag9 = this.Bonus2.RollingTime == 0;
						if (flag9)
						{
							base.StartCoroutine(this.Bonus2.BonusFail());
						}
						else
						{
							base.StartCoroutine(this.Bonus2KeepStart());
						}
					}
				}
			}
			// The early returns above skip this unload and the auto delay. Unused assets are
			// released whenever the total spin count is a multiple of ten, such as 10, 20 or 30.
			bool flag10 = this.TotalCycle % 10 == 0;
			if (flag10)
			{
				Resources.UnloadUnusedAssets();
			}
			this.SetAutoDelayTime();
		}
	}

	/// <summary>
	/// Counts toward the auto-stop limits: kind 1 adds a bonus entry and any other kind adds a
	/// spin, each only when auto-stop settings exist and that limit is enabled.
	/// </summary>
	public void DoAutoStopInfo(byte vKind = 0)
	{
		bool flag = this.mSlotAutoStop == null;
		if (!flag)
		{
			bool flag2 = vKind == 1;
			if (flag2)
			{
				bool bonuslimit = this.mSlotAutoStop.Bonuslimit;
				if (bonuslimit)
				{
					this.BonusTime++;
				}
			}
			else
			{
				bool cyclelimit = this.mSlotAutoStop.Cyclelimit;
				if (cyclelimit)
				{
					this.CycleTime++;
				}
			}
		}
	}

	/// <summary>
	/// In auto mode, arms a 1 s delay before DoAutoRun starts the next spin.
	/// </summary>
	public void SetAutoDelayTime()
	{
		bool isAuto = this.IsAuto;
		if (isAuto)
		{
			this.mAutoStartDelay = 1f;
			this.mKeepAutoStart = true;
		}
	}

	/// <summary>
	/// Scores one line number. Odd numbers read the line's SangoWheel row from offset 0 forward and
	/// even numbers read it from offset 4 backward, both on row (n-1)/2, so numbers 3 and 4 are the
	/// same row read from opposite ends. A kind of 9, a kind that has already paid, or a 10 run
	/// shorter than five pays nothing and returns 0. A run of three or more adds the per-line bet
	/// times mRateList[kind][count] to mGetPrize, marks the cells, and then collects every later
	/// line number with the same kind.
	/// </summary>
	private int CheckLink(int vLineNo)
	{
		int vKind = 0;
		int num = 0;
		int lineNo = (vLineNo - 1) / 2;
		bool flag = vLineNo % 2 == 0;
		if (flag)
		{
			num = 4;
		}
		int linkCount = this.GetLinkCount(lineNo, num, out vKind);
		bool flag2 = vKind == 9;
		int result;
		if (flag2)
		{
			result = 0;
		}
		else
		{
			// Example: five cells of 10 keep kind 10 with a count of 5, the only 10 run that pays,
			// at rate 500.
			bool flag3 = vKind == 10 && linkCount < 5;
			if (flag3)
			{
				result = 0;
			}
			else
			{
				bool flag4 = (int)vKind < (int)Const_SanGo._MAX_Kind && this.mLinkKind[(int)vKind];
				if (flag4)
				{
					result = 0;
				}
				else
				{
					bool flag5 = linkCount < 3;
					if (flag5)
					{
						result = linkCount;
					}
					else
					{
						// Example: kind 3 on four cells uses mRateList[3][4] = 7, adding 7 times
						// the per-line bet.
						this.mGetPrize += (int)(Const_SanGo.BetMoney[(int)this.mBetMultiple] * this.mRateList[(int)vKind][linkCount]);
						this.DoLink(lineNo, linkCount, vKind, num);
						this.mLinkKind[(int)vKind] = true;
						int i = vLineNo + 1;
						bool flag6 = linkCount == 5;
						if (flag6)
						{
							i++;
						}
						while (i <= (int)(Const_SanGo._MAX_LINE * 2))
						{
							int num2 = 0;
							int num3 = 0;
							lineNo = (i - 1) / 2;
							num = 0;
							bool flag7 = i % 2 == 0;
							if (flag7)
							{
								num = 4;
							}
							num3 = this.GetLinkCount(lineNo, num, out num2);
							// Later lines count only when they resolve to the same kind. A run of
							// three or more pays, and a run of five skips its reverse reading, as
							// in DoBalance.
							bool flag8 = num2 != 10 || num3 >= 5;
							if (flag8)
							{
								bool flag9 = (int)vKind == num2;
								if (flag9)
								{
									bool flag10 = num3 >= 3;
									if (flag10)
									{
										this.mGetPrize += (int)(Const_SanGo.BetMoney[(int)this.mBetMultiple] * this.mRateList[(int)vKind][num3]);
										this.DoLink(lineNo, num3, vKind, num);
									}
									bool flag11 = num3 == 5;
									if (flag11)
									{
										i++;
									}
								}
							}
							i++;
						}
						result = linkCount;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Counts matching cells from the starting end of a row, returning 1 to 5 along with the kind
	/// the run resolves to. A 10 matches any neighbour, and while the kind so far is 10, the first
	/// other value becomes the kind. Example: results 10,3,3,10,5 read forward give kind 3 and
	/// count 4: the first 3 replaces the leading 10, the next 3 and the 10 match, and the 5 ends
	/// the run.
	/// </summary>
	private int GetLinkCount(int vLineNo, int vOffset, out int vKind)
	{
		int num = 1;
		byte b = Const_SanGo.SangoWheel[(int)((byte)vLineNo), vOffset];
		vKind = (int)this.mPrizeData.Lottery[(int)b];
		for (int i = 1; i < 5; i++)
		{
			// Offset 0 reads row cells 1, 2, 3, 4 and offset 4 reads cells 3, 2, 1, 0, so the same
			// loop covers both directions.
			int num2 = Mathf.Abs(vOffset - i);
			b = Const_SanGo.SangoWheel[(int)((byte)vLineNo), num2];
			int num3 = (int)this.mPrizeData.Lottery[(int)b];
			bool flag = vKind == 10 && num3 != vKind;
			if (flag)
			{
				vKind = num3;
				num++;
			}
			else
			{
				bool flag2 = num3 == 10;
				if (flag2)
				{
					num++;
				}
				else
				{
					bool flag3 = vKind == num3;
					if (flag3)
					{
						num++;
					}
					else
					{
						return num;
					}
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Clears the line overlays and bar lights and restores each bar's material from its actual
	/// result, undoing any swap made by Replace. On a middle pass it schedules BALANCE after 2 s
	/// for the next line. On the last pass it shows the replace effect on every 10 cell marked in
	/// mLastSts, clears mLastSts, returns the machine to its idle look, and ends the spin after 1
	/// s.
	/// </summary>
	private void TurnBack()
	{
		for (int i = 0; i < (int)Const_SanGo._MAX_LINE; i++)
		{
			this.mLine[i].SetActive(false);
		}
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			this.SanGoBar[i].SetMaterial(this.mPrizeData.Lottery[i]);
			this.mLink[i].SetActive(false);
			bool flag = this.mIsLast && this.mPrizeData.Lottery[i] == 10 && this.mLastSts[i] != 0;
			if (flag)
			{
				this.mReplace[i].SetActive(true);
			}
		}
		bool flag2 = this.mIsLast;
		if (flag2)
		{
			for (int j = 0; j < this.mLastSts.Length; j++)
			{
				this.mLastSts[j] = 0;
			}
			this.mFlicking = 0;
			this.ResetSlotMesh();
			base.StartCoroutine(this.SetDelayBonusEffect(2, 1f));
		}
		else
		{
			base.StartCoroutine(this.SetDelayBonusEffect(1, 2f));
		}
	}

	/// <summary>
	/// Indexes 1 to 8 map to the line sounds in reverse (1 plays SGSound08 and 8 plays SGSound01),
	/// so UpdateLink can pass a paid kind directly. Indexes 9 to 14 are game sounds, 15 to 18 each
	/// play one music track after stopping the other three, and 19 to 22 are the prize word and
	/// button sounds. Other values play nothing.
	/// </summary>
	public void DoPlaySound(byte vSoundIdx)
	{
		switch (vSoundIdx)
		{
		case 1:
			this.mAud_SGSound08.Play();
			break;
		case 2:
			this.mAud_SGSound07.Play();
			break;
		case 3:
			this.mAud_SGSound06.Play();
			break;
		case 4:
			this.mAud_SGSound05.Play();
			break;
		case 5:
			this.mAud_SGSound04.Play();
			break;
		case 6:
			this.mAud_SGSound03.Play();
			break;
		case 7:
			this.mAud_SGSound02.Play();
			break;
		case 8:
			this.mAud_SGSound01.Play();
			break;
		case 9:
			this.mAud_SGSound09.Play();
			break;
		case 10:
			this.mAud_SGSound10.Play();
			break;
		case 11:
			this.mAud_SGSound11.Play();
			break;
		case 12:
			this.mAud_SGSound12.Play();
			break;
		case 13:
			this.mAud_SGSound13.Play();
			break;
		case 14:
			this.mAud_SGSound14.Play();
			break;
		case 15:
			this.mAud_SGMusic2.Stop();
			this.mAud_SGMusic3.Stop();
			this.mAud_SGMusic4.Stop();
			this.mAud_SGMusic1.Play();
			break;
		case 16:
			this.mAud_SGMusic1.Stop();
			this.mAud_SGMusic3.Stop();
			this.mAud_SGMusic4.Stop();
			this.mAud_SGMusic2.Play();
			break;
		case 17:
			this.mAud_SGMusic1.Stop();
			this.mAud_SGMusic2.Stop();
			this.mAud_SGMusic4.Stop();
			this.mAud_SGMusic3.Play();
			break;
		case 18:
			this.mAud_SGMusic1.Stop();
			this.mAud_SGMusic2.Stop();
			this.mAud_SGMusic3.Stop();
			this.mAud_SGMusic4.Play();
			break;
		case 19:
			this.mAud_ArtWord.Play();
			break;
		case 20:
			this.mAud_SGSound15.Play();
			break;
		case 21:
			this.mAud_SGSound16.Play();
			break;
		case 22:
			this.mAud_SGSound17.Play();
			break;
		}
	}

	public void DoEffect(string vName, float vTime)
	{
		GameInfo.CoroutineMgr.StartCoroutine(this.Load_Effect(vName, vTime), null);
	}

	/// <summary>
	/// Loads the named effect bundle and reparents it under the UI shell while keeping its own
	/// local position, rotation and scale, which assigning a parent would otherwise adjust to keep
	/// the world pose. It draws at sorting order 1 and is destroyed after vTime seconds. A missing
	/// bundle object is skipped.
	/// </summary>
	private IEnumerator Load_Effect(string vName, float vTime)
	{
		TResObject vObj = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/UIs/Effects/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, false, true), null);
		GameObject gameObject = vObj.Obj as GameObject;
		bool flag = gameObject != null;
		if (flag)
		{
			Vector3 localPosition = gameObject.transform.localPosition;
			Vector3 localEulerAngles = gameObject.transform.localEulerAngles;
			Vector3 localScale = gameObject.transform.localScale;
			gameObject.transform.parent = this.mUI.Shell.Transform;
			gameObject.transform.localPosition = localPosition;
			gameObject.transform.localEulerAngles = localEulerAngles;
			gameObject.transform.localScale = localScale;
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			UnityEngine.Object.Destroy(gameObject, vTime);
		}
		vObj.Dispose();
		yield break;
	}

	/// <summary>
	/// Shows the marks in mLinkSts. Marked bars light up and show their result material, except 10
	/// cells, which keep the kind that Replace gave them. Unmarked bars are darkened. The first
	/// marked cell that is not 9 plays the sound for its kind. On bonus entry it schedules the
	/// bonus by mNextModeShow; otherwise it counts the win display up to mGetPrize, which holds the
	/// total of every line paid so far.
	/// </summary>
	public void UpdateLink()
	{
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			this.mReplace[i].SetActive(false);
			bool flag = this.mLinkSts[i] > 0;
			if (flag)
			{
				this.mLink[i].SetActive(true);
				bool flag2 = this.mPrizeData.Lottery[i] != 10;
				if (flag2)
				{
					this.SanGoBar[i].SetMaterial(this.mPrizeData.Lottery[i]);
				}
			}
			else
			{
				this.SanGoBar[i].SetMaterialDark(this.mPrizeData.Lottery[i]);
				this.mLink[i].SetActive(false);
			}
		}
		for (int j = 0; j < (int)Const_SanGo._MAX_WHEEL; j++)
		{
			bool flag3 = this.mLinkSts[j] > 0 && this.mPrizeData.Lottery[j] != 9;
			if (flag3)
			{
				this.DoPlaySound(this.mLinkSts[j]);
				break;
			}
		}
		bool flag4 = this.NextMode != 0;
		if (flag4)
		{
			bool flag5 = this.mNextModeShow >= 3;
			if (flag5)
			{
				base.StartCoroutine(this.SetDelayBonusEffect(this.mNextModeShow, 1f));
			}
		}
		else
		{
			int value = this.UI.GetPoint.Value;
			this.UI.GetPoint.NumJumper(value, this.mGetPrize, 0.5f);
		}
	}

	/// <summary>
	/// After the wait, applies a step by code. Step 1 sets BALANCE for the next pass, and step 2
	/// runs DoEnd and then sets IDLE. Steps 3 to 5 switch to Bonus1, Bonus2 or Bonus3, count a
	/// bonus entry, and start that bonus's entry sequence with the listed values. Anything else, 0
	/// included, returns the kind to General.
	/// </summary>
	public IEnumerator SetDelayBonusEffect(byte vCount, float vWaitTime = 1f)
	{
		yield return new WaitForSeconds(vWaitTime);
		byte b = vCount;
		switch (b)
		{
		case 1:
			this.mSanGoStatus = eSanGoStatus.BALANCE;
			break;
		case 2:
			yield return base.StartCoroutine(this.DoEnd());
			this.mSanGoStatus = eSanGoStatus.IDLE;
			break;
		case 3:
			this.mSanGoGameKind = eSanGoGameKind.FGMKind_Bonus1Mode;
			this.DoAutoStopInfo(1);
			this.PlayAnimations(1, 5, 0);
			break;
		case 4:
			this.mSanGoGameKind = eSanGoGameKind.FGMKind_Bonus2Mode;
			this.DoAutoStopInfo(1);
			this.PlayAnimations(3, 0, 0);
			break;
		case 5:
			this.mSanGoGameKind = eSanGoGameKind.FGMKind_Bonus3Mode;
			this.DoAutoStopInfo(1);
			this.PlayAnimations(5, 10, 0);
			break;
		default:
			this.mSanGoGameKind = eSanGoGameKind.FGMKind_General;
			break;
		}
		yield break;
	}

	/// <summary>
	/// Turns on random flicker once per spin, since mode 1 is kept across passes, and shows the
	/// overlays of the lines marked in this pass. After 0.2 s it runs Replace, which in turn runs
	/// UpdateLink.
	/// </summary>
	private void StartLink()
	{
		bool flag = this.mFlicking != 1;
		if (flag)
		{
			this.mFlicking = 1;
			this.SlotFlick(this.mFlicking);
		}
		for (int i = 0; i < (int)Const_SanGo._MAX_LINE; i++)
		{
			bool flag2 = this.mLineSts[i] == 1;
			if (flag2)
			{
				this.mLine[i].SetActive(true);
			}
			else
			{
				this.mLine[i].SetActive(false);
			}
		}
		base.StartCoroutine(this.SetDelayEffect(0.2f, new Action(this.Replace)));
	}

	/// <summary>
	/// Gives each 10 cell on a paid line the material of the kind it completed and plays its
	/// replace effect. UpdateLink follows after 0.5 s when any cell was replaced, and otherwise
	/// after a zero wait.
	/// </summary>
	private void Replace()
	{
		float num = 0f;
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			bool flag = (int)this.mPrizeData.Lottery[i] == 10 && this.mLinkSts[i] != 0;
			if (flag)
			{
				this.SanGoBar[i].SetMaterial(this.mLinkSts[i]);
				this.mReplace[i].SetActive(true);
				num = 0.5f;
			}
		}
		base.StartCoroutine(this.SetDelayEffect(num, new Action(this.UpdateLink)));
	}

	/// <summary>
	/// Runs vFunction after vDelayTime seconds. Every chained visual step in this class goes
	/// through it.
	/// </summary>
	private IEnumerator SetDelayEffect(float vDelayTime, Action vFunction)
	{
		yield return new WaitForSeconds(vDelayTime);
		vFunction();
		yield break;
	}

	/// <summary>
	/// Clears the per-pass line and cell marks. mLastSts is not touched, and TurnBack relies on
	/// that.
	/// </summary>
	private void ClearLinkSts()
	{
		for (int i = 0; i < (int)Const_SanGo._MAX_LINE; i++)
		{
			this.mLineSts[i] = 0;
		}
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			this.mLinkSts[i] = 0;
		}
	}

	/// <summary>
	/// While auto is on and a start is armed, counts mAutoStartDelay down by frame time. Once the
	/// delay drops below zero, it disarms it with -1 and starts a spin. Example: SetAutoDelayTime
	/// sets 1, so the start comes after about one second of calls.
	/// </summary>
	public override void DoAutoRun()
	{
		bool flag = !this.CheckCanAutoRun();
		if (!flag)
		{
			bool flag2 = !this.KeepAutoStart;
			if (!flag2)
			{
				bool flag3 = this.mAutoStartDelay >= 0f;
				if (flag3)
				{
					this.mAutoStartDelay -= Time.deltaTime;
				}
				else
				{
					this.mAutoStartDelay = -1f;
					this.DoStartup();
				}
			}
		}
	}

	/// <summary>
	/// Marks the first vCount cells of the row with the kind, read from the same end as
	/// GetLinkCount, and marks the row's line overlay. Example: offset 4 with a count of 3 marks
	/// row cells 4, 3 and 2.
	/// </summary>
	private void DoLink(int vLineNo, int vCount, int vKind, int vOffset)
	{
		for (int i = 0; i < vCount; i++)
		{
			int num = Mathf.Abs(vOffset - i);
			int num2 = (int)Const_SanGo.SangoWheel[vLineNo, num];
			this.mLinkSts[num2] = (byte)vKind;
		}
		this.mLineSts[(int)((byte)vLineNo)] = 1;
	}

	/// <summary>
	/// Counts the win display down to 0 and the coin display to the server balance, then commits
	/// that balance as the player's money. It waits 0.5 s only if a display moved.
	/// </summary>
	private IEnumerator DoEnd()
	{
		bool flag_NumJumper = false;
		int value = this.UI.GetPoint.Value;
		bool flag = value != 0;
		if (flag)
		{
			this.UI.GetPoint.NumJumper(value, 0, 1f);
			flag_NumJumper = true;
		}
		value = this.UI.Coin.Value;
		bool flag2 = value != this.mServerSendMoney;
		if (flag2)
		{
			this.UI.Coin.NumJumper(value, this.mServerSendMoney, 0.5f);
			flag_NumJumper = true;
		}
		this.mNowHaveMoney = this.mServerSendMoney;
		bool flag3 = flag_NumJumper;
		if (flag3)
		{
			yield return new WaitForSeconds(0.5f);
		}
		yield break;
	}

	protected override bool GetIsBonus()
	{
		return false;
	}

	private TSanGoSlotAutoStop GetSlotAutoStop()
	{
		return (TSanGoSlotAutoStop)this.mSlotAutoStop;
	}

	private void SetSlotAutoStop(TSanGoSlotAutoStop vSlotAutoStop)
	{
		this.mSlotAutoStop = vSlotAutoStop;
		this.BonusTime = 0;
		this.CycleTime = 0;
		this.CoinTime = 0;
		// vSlotAutoStop must not be null, since QuickStop is read from it right away.
		bool quickStop = vSlotAutoStop.QuickStop;
		if (quickStop)
		{
			this.AutoStop = true;
		}
		else
		{
			this.AutoStop = false;
		}
	}

	private void SetAutoStop(bool vBool)
	{
		this.mAutoStop = vBool;
		for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
		{
			this.SanGoBar[i].ForceStop = vBool;
		}
	}

	/// <summary>
	/// Swaps the auto button sprite and, when turning auto on, arms the first delayed start.
	/// </summary>
	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
		bool flag = vIsAuto;
		if (flag)
		{
			this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_4").GetComponent<UIButton>().normalSprite = "button_05b";
			this.SetAutoDelayTime();
		}
		else
		{
			this.mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_4").GetComponent<UIButton>().normalSprite = "button_05a";
		}
	}

	/// <summary>
	/// Updates the shown region id only when that widget exists.
	/// </summary>
	protected override void SetRegID(ushort vRegID)
	{
		base.SetRegID(vRegID);
		bool flag = this.UI.RegID != null;
		if (flag)
		{
			this.UI.RegID.Value = (int)vRegID;
		}
	}

	protected override void SetTableID(ushort vTableID)
	{
		base.SetTableID(vTableID);
		bool flag = this.UI.TableID != null;
		if (flag)
		{
			this.UI.TableID.Value = (int)vTableID;
		}
	}

	protected override void SetLuckHp(ushort vLuckHp)
	{
	}

	protected override void SetMoney(int vMoney)
	{
	}

	protected override void SetCoin(int vCoin)
	{
		base.SetCoin(vCoin);
		bool flag = this.UI.Coin != null;
		if (flag)
		{
			this.UI.Coin.Value = vCoin;
		}
	}

	protected override void SetCycle(int vCycle)
	{
		base.SetCycle(vCycle);
		bool flag = this.UI.Cycle != null;
		if (flag)
		{
			this.UI.Cycle.Value = vCycle;
		}
	}

	protected override void SetTotalCycle(int vTotalCycle)
	{
		base.SetTotalCycle(vTotalCycle);
		bool flag = this.UI.TotalCycle != null;
		if (flag)
		{
			this.UI.TotalCycle.Value = vTotalCycle;
		}
	}

	protected override void SetBonusCount(int vBonusCount)
	{
	}

	protected override void SetBonusMoney(int vBonusMoney)
	{
		base.SetBonusMoney(vBonusMoney);
	}

	/// <summary>
	/// Sends message 28/4 with an empty body. Like the other senders here, it sends nothing when
	/// not logged in.
	/// </summary>
	protected override void Send_Quit()
	{
		bool flag = !GameInfo.RoleMgr.IsLogin;
		if (!flag)
		{
			ByteArrayBuffer m = new ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage(28, 4, m);
		}
	}

	/// <summary>
	/// Sends message 28/9 with an empty body.
	/// </summary>
	protected override void Send_Keep()
	{
		bool flag = !GameInfo.RoleMgr.IsLogin;
		if (!flag)
		{
			ByteArrayBuffer m = new ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage(28, 9, m);
		}
	}

	protected override void Send_Info()
	{
		bool flag = !GameInfo.RoleMgr.IsLogin;
		if (!flag)
		{
			GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(eMod.SanGoSlot, new OnUIClickEvent(this.Button_SlotDataInfo_Close), ""));
		}
	}

	/// <summary>
	/// Sends message 28/7, whose body is the limit amount as an int.
	/// </summary>
	protected override void Send_ChangeCoin(int vLimitMoney)
	{
		bool flag = !GameInfo.RoleMgr.IsLogin;
		if (!flag)
		{
			ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
			byteArrayBuffer.WriteInt(vLimitMoney);
			GameInfo.NetMgr.SendMessage(28, 7, byteArrayBuffer);
		}
	}

	public void Send_Start()
	{
		this.Send_Startup();
	}

	/// <summary>
	/// Sends message 28/5, whose body is only the bet multiple. Rcv_Startup answers by sending the
	/// stop request at once.
	/// </summary>
	protected override void Send_Startup()
	{
		bool flag = !GameInfo.RoleMgr.IsLogin;
		if (!flag)
		{
			ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
			byteArrayBuffer.WriteByte(this.mBetMultiple);
			GameInfo.NetMgr.SendMessage(28, 5, byteArrayBuffer);
		}
	}

	/// <summary>
	/// Sends message 28/6 with an empty body, asking for the spin result that Rcv_Stopdown handles.
	/// </summary>
	protected override void Send_Stopdown(object vValue = null)
	{
		bool flag = !GameInfo.RoleMgr.IsLogin;
		if (!flag)
		{
			ByteArrayBuffer m = new ByteArrayBuffer();
			GameInfo.DebugMsg("Send 028 006 OK ");
			GameInfo.NetMgr.SendMessage(28, 6, m);
		}
	}

	public override void Send_SupplyStopdown()
	{
		this.Send_Stopdown(null);
	}

	/// <summary>
	/// Counts the spin, Cycle only outside bonus play and TotalCycle always, then asks for the
	/// result immediately.
	/// </summary>
	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		bool flag = !this.IsBonus;
		if (flag)
		{
			this.Cycle++;
		}
		this.TotalCycle++;
		this.Send_Stopdown(null);
	}

	/// <summary>
	/// Reads the result in server order: balance, game kind, next mode, the lottery object, then
	/// one more byte that Bonus1 uses. Rate is scaled by the per-line bet for the current multiple.
	/// In General play the coin display is set to the balance minus the win, so DoEnd later counts
	/// it up to the full balance; for example, a balance of 1200 with a win of 200 shows 1000
	/// first. The result then goes to the reels (mSendandRcv 3) or to the active bonus, and one
	/// spin is counted for the auto-stop limits.
	/// </summary>
	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		this.mServerSendMoney = vMsg.ReadInt();
		byte b = vMsg.ReadByte();
		this.mSanGoGameKind = (eSanGoGameKind)b;
		this.mNextMode = vMsg.ReadByte();
		this.mPrizeData = vMsg.ReadObject<rSanGoLottery>(this.mPrizeData);
		this.mPrizeData.Rate *= Const_SanGo.BetMoney[(int)this.mBetMultiple];
		Debug.Log("Get " + this.mPrizeData.Rate);
		bool flag = b == 0;
		if (flag)
		{
			this.Coin = this.mServerSendMoney - (int)this.mPrizeData.Rate;
		}
		string text = "Wheel  ";
		for (int i = 0; i < this.mPrizeData.Lottery.Length; i++)
		{
			text += this.mPrizeData.Lottery[i].ToString() + ",";
		}
		Debug.Log(text);
		byte b2 = vMsg.ReadByte();
		byte b3 = b;
		switch (b3)
		{
		case 0:
			this.mSendandRcv = 3;
			this.mAutoStopDelay = 0.5f;
			break;
		case 1:
		{
			// Arrows left are 5 minus the byte read last, so 2 gives 3.
			this.Bonus1.TotalArrow = (byte)(5 - b2);
			byte kind = this.mPrizeData.Lottery[0];
			base.StartCoroutine(this.Bonus1.SetRolling(kind, this.mPrizeData.Rate));
			break;
		}
		case 2:
			// Bonus2's prize is set only while IsSetPrize is false.
			bool flag2 = !this.Bonus2.IsSetPrize;
			if (flag2)
			{
				this.Bonus2.SetBonus2Prize(this.mPrizeData.Lottery[0], this.mPrizeData.Rate);
			}
			break;
		case 3:
			this.Bonus3.TargetStage = 1;
			this.Bonus3.SetStopZone(this.mPrizeData.Lottery[0], this.mPrizeData.Lottery[1]);
			this.Bonus3.AtkStage = 2;
			this.Bonus3.AtkGetMoney = this.mPrizeData.Rate;
			break;
		}
		this.DoAutoStopInfo(0);
		bool flag3 = !base.IsPlayedGame;
		if (flag3)
		{
			base.IsPlayedGame = true;
		}
	}

	public void TestLottoty()
	{
		this.Bonus3.TargetStage = 1;
		this.Bonus3.SetStopZone(5, 0);
		this.Bonus3.AtkStage = 2;
		this.Bonus3.StageOver = false;
		this.Bonus3.AtkGetMoney = 0;
	}

	/// <summary>
	/// Result 0 sets coin and money to the new amount, reopens auto, and resumes it if auto was on
	/// before. Result 1 offers the shop, result 99 shows a message, and other codes are only
	/// logged.
	/// </summary>
	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		int num = (int)vMsg.ReadByte();
		int num2 = vMsg.ReadInt();
		bool flag = num == 0;
		if (flag)
		{
			this.Coin = num2;
			this.mNowHaveMoney = num2;
			base.IsOpenAuto = true;
			bool isPreAuto = base.IsPreAuto;
			if (isPreAuto)
			{
				this.IsAuto = true;
			}
		}
		else
		{
			bool flag2 = num == 1;
			if (flag2)
			{
				string vString = base.ShopIntroduction + Const_Common.GetDataString(60061);
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", vString, Const_Common.GetDataString(65111), new OnUIClickEvent(this.Button_OpenShop), true, 0f, null));
			}
			else
			{
				bool flag3 = num == 99;
				if (flag3)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60292), null));
				}
				else
				{
					GameInfo.DebugMsg("Rcv_ChangeCoin " + num);
				}
			}
		}
	}

	public override void Rcv_UseItem()
	{
	}

	/// <summary>
	/// A prize of kind 7 sets LottoryGet, which CheckStopAutoRun uses to end auto play when that
	/// option is on. The amount is stored as LottoryMoney.
	/// </summary>
	public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
	{
		this.mLottoryKind = vMsg.ReadByte();
		bool flag = this.mLottoryKind == 7;
		if (flag)
		{
			this.mSlotAutoStop.LottoryGet = true;
		}
		this.mLottoryMoney = vMsg.ReadULong();
	}

	/// <summary>
	/// Hides every line overlay, bar light and replace effect.
	/// </summary>
	private void InitMachine()
	{
		for (int i = 0; i < this.mLine.Length; i++)
		{
			this.mLine[i].SetActive(false);
		}
		for (int i = 0; i < this.mLink.Length; i++)
		{
			this.mLink[i].SetActive(false);
		}
		for (int i = 0; i < this.mReplace.Length; i++)
		{
			this.mReplace[i].SetActive(false);
		}
	}

	/// <summary>
	/// Same as InitMachine but keeps the bar lights, which Bonus2 adds up across rolls.
	/// </summary>
	private void InitMachine2()
	{
		for (int i = 0; i < this.mLine.Length; i++)
		{
			this.mLine[i].SetActive(false);
		}
		for (int i = 0; i < this.mReplace.Length; i++)
		{
			this.mReplace[i].SetActive(false);
		}
	}

	/// <summary>
	/// The payload is the button index from SetButton. Button 0 quits when the UI allows it, and
	/// button 1 toggles the multiple between 1 and 2, with any value other than 1 going to 1.
	/// Button 2 forces a stop, and button 3 starts a spin.
	/// </summary>
	public void Button_Click(object iObject)
	{
		byte b = (byte)iObject;
		switch (b)
		{
		case 0:
		{
			bool flag = this.UI.CheckCanQuit();
			if (flag)
			{
				this.DoQuit();
			}
			break;
		}
		case 1:
		{
			bool flag2 = this.mBetMultiple == 1;
			if (flag2)
			{
				this.DoBet((byte)2);
			}
			else
			{
				this.DoBet((byte)1);
			}
			break;
		}
		case 2:
			this.SetForceStop();
			break;
		case 3:
			this.DoStartup();
			break;
		}
	}

	private void SetButton()
	{
		for (int i = 0; i < 4; i++)
		{
			this.mUI.OnUIClick("Panel_SanGoSlot/Texture/BUTTON_" + i, new OnUIClickEvent(this.Button_Click), (byte)i);
		}
	}

	private void SetMaterForEditor()
	{
	}

	/// <summary>
	/// Only kind 7 updates the SanGoJp counter, and not on region 1. The ulong is narrowed to int
	/// for the display.
	/// </summary>
	public void SetPrize(byte iKind, ulong iValue)
	{
		bool flag = iKind != 7;
		if (!flag)
		{
			bool flag2 = this.RegID == 1;
			if (!flag2)
			{
				this.UI.SanGoJp.NumJumper(this.UI.SanGoJp.Value, (int)iValue, 1f);
			}
		}
	}

	/// <summary>
	/// In General or Bonus2 play, once per spin and only after the result is in, moves every bar
	/// that is between stages 1 and 5 to stage 4. It then sets mSendandRcv to 4 and plays the stop
	/// sound.
	/// </summary>
	public void SetForceStop()
	{
		bool flag = this.mSanGoGameKind == eSanGoGameKind.FGMKind_General || this.mSanGoGameKind == eSanGoGameKind.FGMKind_Bonus2Mode;
		if (flag)
		{
			bool flag2 = !this.mWheelForcedStop && this.mSendandRcv == 3;
			if (flag2)
			{
				this.mWheelForcedStop = true;
				for (int i = 0; i < (int)Const_SanGo._MAX_WHEEL; i++)
				{
					bool flag3 = this.SanGoBar[i].WheelStage > 0 && this.SanGoBar[i].WheelStage < 6;
					if (flag3)
					{
						this.SanGoBar[i].WheelStage = 4;
					}
				}
				this.mSendandRcv = 4;
				this.DoPlaySound(22);
			}
		}
	}

	private void LoadPrizeRecord()
	{
	}

	private void SavePrizeRecord()
	{
	}

	public void FakerStart()
	{
	}

	public void FakerGetData()
	{
	}

	private eSanGoGameKind mSanGoGameKind = eSanGoGameKind.FGMKind_None;

	/// <summary>
	/// -1 means no start is armed. SetAutoDelayTime sets it to 1, and DoAutoRun counts it down.
	/// </summary>
	private float mAutoStartDelay = -1f;

	/// <summary>
	/// Seconds before quick stop may force the reels. It is reset to 0.5 whenever a result or a
	/// Bonus2 roll begins.
	/// </summary>
	private float mAutoStopDelay = 0.5f;

	private byte mNowLine = 1;

	private byte mBetMultiple = 1;

	private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

	public byte DebugMode = 2;

	/// <summary>
	/// Line overlay flags, one per line, set to 1 when that line paid in the current pass.
	/// </summary>
	private byte[] mLineSts = new byte[20];

	/// <summary>
	/// Copy of mLinkSts from the last paying pass, read by the final TurnBack.
	/// </summary>
	private byte[] mLastSts = new byte[15];

	/// <summary>
	/// Per-cell kind mark for the current pass, with 0 meaning unmarked and 9 marking bonus cells.
	/// </summary>
	private byte[] mLinkSts = new byte[15];

	/// <summary>
	/// Pay rates indexed as [kind][count]; CheckLink multiplies the per-line bet by these. Rows 0
	/// and 9 are all zero, and row 10 pays only for a five.
	/// </summary>
	private float[][] mRateList = new float[][]
	{
		new float[7],
		new float[]
		{
			0f,
			0f,
			0f,
			1f,
			3f,
			5f,
			0f
		},
		new float[]
		{
			0f,
			0f,
			0f,
			2f,
			5f,
			10f,
			200f
		},
		new float[]
		{
			0f,
			0f,
			0f,
			3f,
			7f,
			20f,
			300f
		},
		new float[]
		{
			0f,
			0f,
			0f,
			5f,
			10f,
			30f,
			500f
		},
		new float[]
		{
			0f,
			0f,
			0f,
			10f,
			15f,
			60f,
			600f
		},
		new float[]
		{
			0f,
			0f,
			0f,
			15f,
			20f,
			80f,
			700f
		},
		new float[]
		{
			0f,
			0f,
			0f,
			20f,
			30f,
			100f,
			800f
		},
		new float[]
		{
			0f,
			0f,
			0f,
			25f,
			100f,
			200f,
			30f
		},
		new float[7],
		new float[]
		{
			0f,
			0f,
			0f,
			0f,
			0f,
			500f,
			0f
		}
	};

	public GameObject[] mWheelsObj;

	public OUISanGoSlotBar[] SanGoBar;

	private OUISanGoSlotBonus1 mBonus1;

	private OUISanGoSlotBonus2 mBonus2;

	private OUISanGoSlotBonus3 mBonus3;

	private byte mWheelStage;

	private eSanGoStatus mSanGoStatus;

	private GameObject mPet;

	private Animation mPetAni;

	private Animation mTasoAni;

	private Animation mCityAni;

	private GameObject mTasoObj;

	private GameObject mCityObj;

	private GameObject mSlotBackGround;

	private GameObject mSlotBackGround2;

	private GameObject mMat_Bar;

	private byte mSendandRcv;

	private bool mWheelForcedStop;

	private GameObject mLight_BarList;

	private GameObject mLineObj;

	private GameObject[] mReplace;

	private GameObject[] mLink;

	private GameObject[] mLine;

	private byte[] mBonusPic;

	private bool mAutoStop;

	private bool mKeepAutoStart;

	private Material[] mBaseMat_D;

	private Material[] mBaseMat_H;

	private Material[] mResultMat;

	/// <summary>
	/// Flicker mode read by SlotFlick and FlickMachine: 0 while idle, 1 for random colour during
	/// line wins, and 2 for the bonus banner.
	/// </summary>
	public byte mFlicking;

	private GameObject mMachinfFlick;

	private GameObject mNormalStage;

	private GameObject mBonus1Stage;

	private GameObject mBonus2Stage;

	private GameObject mBonus3Stage;

	private bool mIsInitFinish;

	private byte mNextMode;

	/// <summary>
	/// Count of bonus cells found by CheckIntoBonusGame, passed on to SetDelayBonusEffect.
	/// </summary>
	private byte mNextModeShow;

	private rSanGoLottery mPrizeData;

	private int All_Index;

	private bool mIsLink;

	private bool mIsLast;

	private bool[] mLinkKind;

	/// <summary>
	/// Win total of the current spin, summed over every paid line.
	/// </summary>
	private int mGetPrize;

	private int mServerSendMoney;

	/// <summary>
	/// Player money as last committed by DoEnd or a coin change. Bets and starts are checked
	/// against it.
	/// </summary>
	private int mNowHaveMoney;

	private byte mLottoryKind;

	private ulong mLottoryMoney;

	private byte mBonusKind;

	private bool mIsReBonus;

	private MeshRenderer mSlotMesh;

	private static string[] MachineLight = new string[]
	{
		"light_01d",
		"top_light_01d"
	};

	private static string[] MachineDark = new string[]
	{
		"light_01h",
		"top_light_01h"
	};

	private TAudio mAud_SGSound01;

	private TAudio mAud_SGSound02;

	private TAudio mAud_SGSound03;

	private TAudio mAud_SGSound04;

	private TAudio mAud_SGSound05;

	private TAudio mAud_SGSound06;

	private TAudio mAud_SGSound07;

	private TAudio mAud_SGSound08;

	private TAudio mAud_SGSound09;

	private TAudio mAud_SGSound10;

	private TAudio mAud_SGSound11;

	private TAudio mAud_SGSound12;

	private TAudio mAud_SGSound13;

	private TAudio mAud_SGSound14;

	private TAudio mAud_SGSound15;

	private TAudio mAud_SGSound16;

	private TAudio mAud_SGSound17;

	private TAudio mAud_SGMusic1;

	private TAudio mAud_SGMusic2;

	private TAudio mAud_SGMusic3;

	private TAudio mAud_SGMusic4;

	private TAudio mAud_ArtWord;

	public byte DebugSoundIdx;
}
