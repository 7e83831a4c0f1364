/*
 * Plays the hero slot's movie voice clips and steps through each slot stage's list of follow-up
 * clips. Each frame Update_Movie uses mMoviePlayTime and mStopTimer to decide when a clip is over,
 * then ChangeMovie or ChangeBonusMovie moves mMovieStage forward and calls DoPlay. DoPlay starts
 * the Play coroutine, which checks for an .ogv file, loads the matching MP3 into mAudio and resets
 * the timers. In the StopBar3 stage, EndThisCycle decides when the cycle is done, and Update_Movie
 * then calls mSlot.DoReset. Slot must be assigned before Init finishes, because Init ends by
 * setting Slot.InitFinish.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class ONewHeroMovie : MonoBehaviour
{
	#region Member
	private string mPath = string.Empty;
	private string mName = string.Empty;
	/// <summary>
	/// Play returns at once while this is false, so no clip starts and no timers are reset.
	/// </summary>
	private bool mIsPlay = true;
	private bool mIsFinish = true;

	private TUI_NewHeroSlot mUI = null;
	private ONewHeroSlot mSlot = null;
	private TAudio mAudio = null;
	/// <summary>
	/// Movie playing and looping flags, read by Update_Movie and EndThisCycle to tell a finished
	/// clip from a running or looping one.
	/// </summary>
	private bool mMIsPlaying = false;
	private bool mMIsLoop = false;
	/// <summary>
	/// Snapshots of mAudio's state, refreshed every frame by Update_Audio.
	/// </summary>
	private bool mAIsPlaying = false;
	private bool mAIsLoop = false;
	/// <summary>
	/// Set once the last StopBar3 clip is chosen, or when StopBar3 has a single clip; it keeps the
	/// balance timer from being restarted.
	/// </summary>
	private bool mCanStartTimer = false;
	/// <summary>
	/// Set when the last clip of the stage list is chosen; EndThisCycle waits for it before it can
	/// finish a cycle normally.
	/// </summary>
	private bool mAllMovieIsEnd = false;
	private bool mMovieEnd = false;
	private AudioClip mAClip = null;

	private bool mIsHigh = false;

	private bool mIsBig = false;

	private bool mIsBonus = false;
	private bool mMovieStart = false;
	/// <summary>
	/// Time spent after a clip has loaded while nothing plays; when it reaches one second,
	/// Update_Movie forces the clip change.
	/// </summary>
	private float mStopTimer = 0;
	/// <summary>
	/// Countdown in seconds before a looping final clip may end the cycle; the setter divides by
	/// 1.2 and caps it at 1.5.
	/// </summary>
	private float mCanBalanceTimer = 0;
	/// <summary>
	/// Time spent in EndThisCycle during StopBar3; after 15 seconds the cycle ends whatever the
	/// other flags say.
	/// </summary>
	private float mSaveTimer = 0;
	private OUINum mBonusCount = null;
	private OUINum mBonusMoney = null;
	private OUINum mBonusStatus1 = null;
	private OUINum mBonusStatus2 = null;
	private TNewMovie mMovie = null;
	private GameObject mBonusObj = null;
	/// <summary>
	/// Which follow-up clip of the current stage list is playing; each change moves it forward by
	/// one, and it selects clip 2 through 5.
	/// </summary>
	private eHeroMovieStage mMovieStage = eHeroMovieStage.None;
	#endregion

	#region Override

	/// <summary>
	/// Awake is called when the script instance is being loaded.
	/// </summary>
	void Awake()
	{
		mUI = GameInfo.UIMgr.GetUI(eUI.HeroSlot) as TUI_NewHeroSlot;

		mAudio = GameInfo.AudioMgr.Add(gameObject, eAudio.Sound);
		mAudio.playOnAwake = false;
		mAudio.loop = false;

		// The trigger collider gives the object a shape that click raycasts can hit, so OnClick
		// can fire without physical collisions.
		BoxCollider tBoxCollider = gameObject.AddComponent<BoxCollider>();
		tBoxCollider.isTrigger = true;

		mMovie = new TNewMovie(this);
		// Init loads the bonus panel in parallel with Start, so mBonusObj and the bonus number
		// fields stay null until the bundle has loaded.
		GameInfo.CoroutineMgr.StartCoroutine(Init());
	}

	/// <summary>
	/// Start is called on the frame when a script is enabled just before
	/// any of the Update methods is called the first time.
	/// </summary>
	void Start()
	{
		SetShader();

		// Chooses the larger or smaller movie folder; the looping "Hero" clip plays in the chosen
		// folder. DoPlay always uses the smaller folder.
		if (mIsHigh)
		{
			GameInfo.CoroutineMgr.StartCoroutine(Play(
				Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Movies/Movie_512/",
				"Hero",
				true
				));
		}
		else
		{
			GameInfo.CoroutineMgr.StartCoroutine(Play(
				Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Movies/Movie_256/",
				"Hero",
				true
				));
		}

		// Movie table data loads alongside the first Play, and neither waits for the other.
		GameInfo.CoroutineMgr.StartCoroutine(mMovie.LoadData());
	}

	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	void Update()
	{
		Update_Movie();
		Update_Audio();
	}

	/// <summary>
	/// This function is called when the MonoBehaviour will be destroyed.
	/// </summary>
	void OnDestroy()
	{
		mMovie.Free();
		mAudio.Free();
		// The clip dictionary exists only after LoadAllVideoAudio has found objects.
		if (mAudClip_Dict != null)
		{
			mAudClip_Dict.Clear();
			mAudClip_Dict = null;
		}
	}

	/// <summary>
	/// This function is called when the user clicks the input device.
	/// </summary>
	void OnClick()
	{
		// Each click toggles between two preset scale and position sets and tweens to the new one
		// over one second.
		if (mIsBig == true)
		{
			mIsBig = false;
			TweenScale.Begin(gameObject, 1.0f, new Vector3(0.63f, 1.0f, 0.37f));
			TweenPosition.Begin(gameObject, 1.0f, new Vector3(-0.0001f, 7.251756f, 1.0f));
		}
		else
		{
			mIsBig = true;
			TweenScale.Begin(gameObject, 1.0f, new Vector3(1.08f, 1.0f, 0.5f));
			TweenPosition.Begin(gameObject, 1.0f, new Vector3(0.0f, 7.45f, 1.0f));
		}
	}

	#endregion 

	#region Init

	/// <summary>
	/// Init 
	/// </summary>
	/// <returns></returns>
	IEnumerator Init()
	{
		TResObject tObj = new TResObject();

		string tBundle = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Panels/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(tBundle, "Panel_Bonus", tObj));

		GameObject tGameObject = tObj.Obj as GameObject;
		if (tGameObject != null)
		{
			//強制父物件後不保留隔代Transform
			Vector3 tV1 = tGameObject.transform.localPosition;
			Vector3 tV2 = tGameObject.transform.localEulerAngles;
			Vector3 tV3 = tGameObject.transform.localScale;

			tGameObject.transform.parent = transform;

			tGameObject.transform.localPosition = tV1;
			tGameObject.transform.localEulerAngles = tV2;
			tGameObject.transform.localScale = tV3;

			// Each OUINum is added to a child found by path; a missing child makes Find return
			// null and the .gameObject access throw.
			mBonusCount = tGameObject.transform.Find("Count/Num").gameObject.AddComponent<OUINum>();
			mBonusMoney = tGameObject.transform.Find("Money/Num").gameObject.AddComponent<OUINum>();
			mBonusStatus1 = tGameObject.transform.Find("Status/Num1").gameObject.AddComponent<OUINum>();
			mBonusStatus2 = tGameObject.transform.Find("Status/Num2").gameObject.AddComponent<OUINum>();

			mBonusCount.Init("number_0", eNumKind.ALL, -2, 0);
			mBonusMoney.Init("number_0", eNumKind.ALL, -2, 0);
			mBonusStatus1.Init("number_0", eNumKind.ALL, -2, 0);
			mBonusStatus2.Init("number_0", eNumKind.ALL, -2, 0);

			// The lookup is by name, so the loaded panel must be named Panel_Bonus; SetIsBonus
			// does nothing until this field is set.
			mBonusObj = transform.Find("Panel_Bonus").gameObject;
			// The panel starts hidden, and only SetIsBonus(true) shows it.
			tGameObject.SetActive(false);
		}
		tObj.Dispose();
		// Runs even if the bundle gave no GameObject, so the slot is told setup finished with
		// bonus fields left null.
		Slot.InitFinish = true;
	}

	#endregion 

	#region Event

	/// <summary>
	/// Update Movie
	/// </summary>
	void Update_Movie()
	{
		// Reads as (not playing and time at least 0.1) or time over 5. A playing clip is changed
		// after 5 seconds of play time; a stopped clip is changed once the time passes 0.1.
		if (mMIsPlaying == false && mMoviePlayTime >= 0.1f || mMoviePlayTime > 5.0f)
		{
			// Bonus modes always step through the Bet list through ChangeBonusMovie; other modes
			// use the list of the slot's current stage.
			if (CheckIsBonus() == false)
			{
				ChangeMovie();
			}
			else if (CheckIsBonus() || CheckOnlyBetMovie())
			{
				ChangeBonusMovie();
			}
		}

		if (mMIsPlaying)
		{
			mMoviePlayTime += Time.deltaTime;
		}

		// Play leaves the time at 0. If no movie reports playing, this waits one second, then sets
		// 0.2, which meets the change test on the next frame and also starts the EndThisCycle
		// check.
		if (mMIsPlaying == false && mMoviePlayTime <= 0.1f && mStopTimer < 1.0f)
		{
			mStopTimer += Time.deltaTime;
			if (mStopTimer >= 1.0f)
			{
				mMoviePlayTime = 0.2f;
			}
		}

		// EndThisCycle accumulates mSaveTimer only while this is reached, so the 15 second limit
		// counts only frames where the time is at least 0.2.
		if (mMoviePlayTime >= 0.2f)
		{
			if (EndThisCycle() == true)
			{
				mSlot.DoReset();
			}
		}
	}

	/// <summary>
	/// Update Audio
	/// </summary>
	void Update_Audio()
	{
		if (mAudio == null)
			return;

		// Copied every frame so the public AIsPlaying, AIsLoop and AClip properties read a
		// snapshot without touching the component.
		mAIsPlaying = mAudio.isPlaying;
		mAIsLoop = mAudio.loop;
		mAClip = mAudio.clip;
	}

	void CheckAchievement(string vName)
	{
		// Compares mName, which Play sets before calling here, so the parameter itself is not
		// read; each listed clip name reports its own achievement mark.
		if (mName == "SS004")
		{
			//否念集團
			GameInfo.AchievementMgr.CheckAchievementByMark(43);
		}

		if (mName == "CT018")
		{
			//十組128
			GameInfo.AchievementMgr.CheckAchievementByMark(47);
		}

		if (mName == "ST018")
		{
			//九組108
			GameInfo.AchievementMgr.CheckAchievementByMark(48);
		}

		if (mName == "GT018")
		{
			//七組108
			GameInfo.AchievementMgr.CheckAchievementByMark(49);
		}
	}
	#endregion Event

	#region Function

	/// <summary>
	/// 取得Video
	/// </summary>
	/// <param name="vVideoID">固定影片編號</param>
	/// <param name="vMode">Mode</param>
	/// <param name="vScene">場景</param>
	/// <param name="vStatus1">狀態數值1or機率數值1</param>
	/// <param name="vStatus2">狀態數值2or機率數值2</param>
	/// <param name="vNextMode">下一個Mode</param>
	public rHeroVideoData GetVideoData(
		ushort vVideoID,
		eNewHeroMode vMode, eNewHeroScene vScene,
		byte vStatus1, byte vStatus2,
		eNewHeroEnding vEnding, eNewHeroMode vNextMode)
	{
		// ANY7 and HERO always take the story lookup, even when a fixed video ID is given.
		if (vMode == eNewHeroMode.ANY7 || vMode == eNewHeroMode.HERO)
		{
			vVideoID = 0;
		}

		if (vVideoID != 0)
		{
			return mMovie.GetVideoDataByID(vVideoID);
		}

		byte tStoryID = GetVideoStoryID(vMode, vScene, vStatus1, vStatus2, vEnding, vNextMode);
		GameInfo.DebugMsg(string.Format("Mode: {0} Scene: {1} Get StoryID: {2}", vMode.ToString(), vScene.ToString(), tStoryID));

		// A story ID of 0 means no story matched, and an empty default record is returned instead
		// of a table lookup.
		if (tStoryID == 0)
		{
			return new rHeroVideoData();
		}
		return mMovie.GetVideoDataByStory(tStoryID, vMode, vStatus1, vStatus2);
	}

	/// <summary>
	/// 取得固定影片編號
	/// </summary>
	/// <param name="vRateIndex">Rate編號</param>
	/// <param name="vStoryID">StoryID</param>
	public ushort GetVideoID(int vRateIndex, byte vStoryID, byte vOrigin)
	{
		return mMovie.GetVideoID(vRateIndex, vStoryID, vOrigin);
	}

	/// <summary>
	/// 取得固定影片
	/// </summary>
	/// <param name="vID">固定影片編號</param>
	/// <param name="vPrize">獎金</param>
	/// <param name="vScene">場景</param>
	/// <param name="vStory">專屬編號</param>
	public rHeroVideoData GetFixVideoData(ushort vID, eNewHeroPrize vPrize, eNewHeroScene vScene, byte vStory)
	{
		return mMovie.GetFixVideoData(vID, vPrize, vScene, vStory);
	}

	/// <summary>
	/// 取得StoryID
	/// </summary>
	/// <param name="vMode"></param>
	/// <param name="vScene"></param>
	/// <param name="vStatus1"></param>
	/// <param name="vStatus2"></param>
	/// <param name="vEnding"></param>
	/// <param name="vNextMode"></param>
	public byte GetVideoStoryID(eNewHeroMode vMode, eNewHeroScene vScene, byte vStatus1, byte vStatus2, eNewHeroEnding vEnding, eNewHeroMode vNextMode)
	{
		return mMovie.GetVideoStoryID(vMode, vScene, vStatus1, vStatus2, vEnding, vNextMode);
	}

	/// <summary>
	/// 取得影片次數
	/// </summary>
	/// <param name="vMode"></param>
	/// <param name="vScene"></param>
	/// <param name="vStoryID"></param>
	public byte GetVideoCycle(eNewHeroMode vMode, eNewHeroScene vScene, byte vStoryID)
	{
		return mMovie.GetVideoCycle(vMode, vScene, vStoryID);
	}

	#endregion

	#region Get/Set

	public ONewHeroSlot Slot
	{ get { return mSlot; } set { SetSlot(value); } }

	public string Path
	{ get { return mPath; } }

	public string Name
	{ get { return mName; } }

	public float CanBalanceTimer
	{ get { return mCanBalanceTimer; } set { SetBalanceTime(value); } }

	/// <summary>
	/// Fixed at 1; the balance timer uses it as the length of a clip, so with the 1.2 divisor in
	/// SetBalanceTime it becomes about 0.83 seconds.
	/// </summary>
	public double Length
	{ get { return 1; } }

	public bool MIsPlaying
	{ get { return mMIsPlaying; } }

	public bool MIsLoop
	{ get { return mMIsLoop; } }

	public bool AIsPlaying
	{ get { return mAIsPlaying; } }

	public bool AIsLoop
	{ get { return mAIsLoop; } }

	public AudioClip AClip
	{ get { return mAClip; } }

	public bool IsPlay
	{ get { return mIsPlay; } set { SetIsPlay(value); } }

	public bool IsFinish
	{ get { return mIsFinish; } set { mIsFinish = value; } }

	public bool IsBonus
	{ get { return mIsBonus; } set { SetIsBonus(value); } }

	public bool CanStartTimer
	{ get { return mCanStartTimer; } set { mCanStartTimer = value; } }

	public bool AllMovieIsEnd
	{ get { return mAllMovieIsEnd; } set { mAllMovieIsEnd = value; } }

	public bool MovieEnd
	{ get { return mMovieEnd; } }

	public OUINum BonusCount
	{ get { return mBonusCount; } set { mBonusCount = value; } }

	public OUINum BonusMoney
	{ get { return mBonusMoney; } set { mBonusMoney = value; } }

	public OUINum BonusStatus1
	{ get { return mBonusStatus1; } set { mBonusStatus1 = value; } }

	public OUINum BonusStatus2
	{ get { return mBonusStatus2; } set { mBonusStatus2 = value; } }

	public eHeroMovieStage MovieStage
	{ get { return mMovieStage; } set { SetMovieStage(value); } }

	public float StopTimer
	{ get { return mStopTimer; } }

	public bool MovieStart
	{ get { return mMovieStart; } }

	private float mMoviePlayTime = 0;
	/// <summary>
	/// ChangeMovie sets this to -2 right after DoPlay; Play's end resets it to 0 once the audio has
	/// loaded.
	/// </summary>
	public float MoviePlayTime {
		get
		{
			return mMoviePlayTime;
		}
		set
		{
			mMoviePlayTime = value;
		}
	}

	public float SaveTimer
	{ get { return mSaveTimer; } }

	#endregion

	#region SetData

	private void SetSlot(ONewHeroSlot vSlot)
	{
		mSlot = vSlot;
	}

	private void SetShader()
	{
	}

	private void SetIsPlay(bool vIsPlay)
	{ mIsPlay = vIsPlay; }

	private void SetIsBonus(bool vIsBonus)
	{
		// Calls made before Init has found the panel are dropped, and mIsBonus keeps its old
		// value.
		if (mBonusObj == null)
			return;

		// Setting the same value again returns early, so the panel is toggled only on a real
		// change.
		if (mIsBonus == vIsBonus)
			return;

		mIsBonus = vIsBonus;
		transform.Find("Panel_Bonus").gameObject.SetActive(vIsBonus);
	}

	#endregion

	#region Movie

	/// <summary>
	/// Play
	/// </summary>
	/// <param name="vPath"></param>
	/// <param name="vName"></param>
	/// <param name="vIsLoop"></param>
	/// <returns></returns>
	public IEnumerator Play(string vPath, string vName, bool vIsLoop = false)
	{
		// Checked before any state changes, so a stopped player keeps the current clip name and
		// timers.
		if (mIsPlay == false)
			yield break;

		if (mAudio == null)
			yield break;

		//Video & Mp3
		string tFile = vPath + vName + ".ogv";
		// With no .ogv file at the path, DoPlay("none") is played instead and nothing here loads;
		// if "none" itself is missing, nothing plays (mName is only set once a file is found).
		if (File.Exists(tFile) == false)
		{
			if (vName != "none")
				DoPlay("none", false);
			yield break;
		}

		//Audio
		{
			TResObject tObj = new TResObject();
			// Waits for the MP3 to load before anything else changes, so mName, the effects and
			// the timers update only after loading.
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAudioMP3(vPath, vName, tObj));

			mPath = vPath;
			// The file is loaded with the raw name but stored without '@', so DoPlay's same-name
			// check compares against the trimmed name.
			mName = vName.Trim(new char[] { '@' });
			CheckAchievement(mName);
			
			//新英雄聲優開始說出第一個字時同屏出飛星效果提示
			if (mName == "SS001")
			{
				mSlot.DoEffect(1, "Item_Hero004" + GameInfo.RoleMgr.LanguageString, 1.1f);
			}
			
			if (mName == "SS002")
			{
 				mSlot.DoEffect(1, "Item_Hero007" + GameInfo.RoleMgr.LanguageString, 1.1f);
			}
			
			if (mName == "SS003")
			{
				mSlot.DoEffect(1, "Item_Hero003" + GameInfo.RoleMgr.LanguageString, 1.1f);
			}
			
			if (mName == "SS004")
			{
				mSlot.DoEffect(1, "Item_Hero006" + GameInfo.RoleMgr.LanguageString, 1.1f);
			}

			if (mName == "SS005")
			{
				mSlot.DoEffect(1, "Item_Hero002" + GameInfo.RoleMgr.LanguageString, 1.1f);
			}

			// The previous clip is stopped before the new one is assigned; if the load gave
			// nothing, the clip is cleared and no audio plays.
			mAudio.Stop();
			// IsFinish is cleared only while the slot is in an active stage.
			if (mSlot.Stage != eHeroSlotStage.None)
			{
				IsFinish = false;
			}

			if (tObj.Obj != null)
			{
				mAudio.clip = tObj.Obj as AudioClip;
				mAudio.loop = vIsLoop;
				mAudio.Play();
			}
			else
			{
				mAudio.clip = null;
			}
			tObj.Dispose();
		}

		// Restarts the clip timing that Update_Movie reads: play time and stop wait both go back
		// to 0.
		mMoviePlayTime = 0;
		mStopTimer = 0;
		mMovieStart = true;
	}

	/// <summary>
	/// 播放
	/// </summary>
	/// <param name="vName"></param>
	public void DoPlay(string vName, bool vIsLoop = false)
	{
		string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Movies/Movie_256/";

		// Skips a request for the clip already recorded in mName, so the same clip is not
		// restarted; mName changes only after a file is found.
		if (mName == vName)
			return;

		GameInfo.CoroutineMgr.StartCoroutine(Play(tPath, vName, vIsLoop));
	}

	/// <summary>
	/// 換影片
	/// </summary>
	private void ChangeMovie()
	{
		// No change while a clip is playing, or while StopBar3 has a single clip.
		if (CheckCanChange() == false)
			return;

		string tMovieName = string.Empty;
		bool tVideoLoop = false;

		switch (mSlot.Stage)
		{
			case eHeroSlotStage.None:
				break;

			case eHeroSlotStage.Bet:
				// A stage with one clip or none has nothing to advance to. With Bet1Count 3, the
				// bound check stops advancing once (int)mMovieStage exceeds 2. The advance that
				// makes it 2 takes its loop flag from Play1.
				if (mSlot.VideoData.Bet1Count <= 1)
					return;

				if ((mSlot.VideoData.Bet1Count - 1) < (int)mMovieStage)
					return;

				mMovieStart = false;
				mMovieStage++;

				if ((mSlot.VideoData.Bet1Count - 1) == (int)mMovieStage)
					tVideoLoop = Convert.ToBoolean(mSlot.VideoData.Play1);
				
				if (mMovieStage == eHeroMovieStage.Stage1)
				{
					tMovieName = mSlot.VideoData.Bet2;
				}
				else if (mMovieStage == eHeroMovieStage.Stage2)
				{
					tMovieName = mSlot.VideoData.Bet3;
				}
				else if (mMovieStage == eHeroMovieStage.Stage3)
				{
					tMovieName = mSlot.VideoData.Bet4;
				}
				else if (mMovieStage == eHeroMovieStage.Stage4)
				{
					tMovieName = mSlot.VideoData.Bet5;
				}		
				if (tMovieName != string.Empty || tMovieName != null)
				{
					DoPlay(tMovieName, tVideoLoop);
					// -2 keeps the play time below the 0.1 change threshold while the new clip is
					// loading.
					mMoviePlayTime = -2;
				}
				break;

			case eHeroSlotStage.StartUp:
				if (mSlot.VideoData.StartupCount <= 1)
					return;

				if ((mSlot.VideoData.StartupCount - 1) < (int)mMovieStage)
					return;

				mMovieStage++;
				mMovieStart = false;
				if ((mSlot.VideoData.StartupCount - 1) == (int)mMovieStage)
					tVideoLoop = Convert.ToBoolean(mSlot.VideoData.Play2);

				if (mMovieStage == eHeroMovieStage.Stage1)
				{
					tMovieName = mSlot.VideoData.Startup2;
				}
				else if (mMovieStage == eHeroMovieStage.Stage2)
				{
					tMovieName = mSlot.VideoData.Startup3;
				}
				else if (mMovieStage == eHeroMovieStage.Stage3)
				{
					tMovieName = mSlot.VideoData.Startup4;
				}
				else if (mMovieStage == eHeroMovieStage.Stage4)
				{
					tMovieName = mSlot.VideoData.Startup5;
				}
				//預防檔名讀不到所以檢查一次
				if (tMovieName != string.Empty || tMovieName != null)
				{
					DoPlay(tMovieName, tVideoLoop);
					mMoviePlayTime = -2;
				}
				break;

			case eHeroSlotStage.StopBar1:
				if (mSlot.VideoData.Stop1Count <= 1)
					return;

				if ((mSlot.VideoData.Stop1Count - 1) < (int)mMovieStage)
					return;

				mMovieStage++;
				mMovieStart = false;

				if ((mSlot.VideoData.Stop1Count - 1) == (int)mMovieStage)
					tVideoLoop = Convert.ToBoolean(mSlot.VideoData.Play3);


				if (mMovieStage == eHeroMovieStage.Stage1)
				{
					tMovieName = mSlot.VideoData.Stop1_2;
				}
				else if (mMovieStage == eHeroMovieStage.Stage2)
				{
					tMovieName = mSlot.VideoData.Stop1_3;
				}
				else if (mMovieStage == eHeroMovieStage.Stage3)
				{
					tMovieName = mSlot.VideoData.Stop1_4;
				}
				else if (mMovieStage == eHeroMovieStage.Stage4)
				{
					tMovieName = mSlot.VideoData.Stop1_5;
				}

				if (tMovieName != string.Empty)
				{
					DoPlay(tMovieName, tVideoLoop);
					mMoviePlayTime = -2;
				}
				break;

			case eHeroSlotStage.StopBar2:
				if (mSlot.VideoData.Stop2Count <= 1)
					return;

				if ((mSlot.VideoData.Stop2Count - 1) < (int)mMovieStage)
					return;

				mMovieStage++;
				mMovieStart = false;

				if ((mSlot.VideoData.Stop2Count - 1) == (int)mMovieStage)
					tVideoLoop = Convert.ToBoolean(mSlot.VideoData.Play4);

				if (mMovieStage == eHeroMovieStage.Stage1)
				{
					tMovieName = mSlot.VideoData.Stop2_2;
				}
				else if (mMovieStage == eHeroMovieStage.Stage2)
				{
					tMovieName = mSlot.VideoData.Stop2_3;
				}
				else if (mMovieStage == eHeroMovieStage.Stage3)
				{
					tMovieName = mSlot.VideoData.Stop2_4;
				}
				else if (mMovieStage == eHeroMovieStage.Stage4)
				{
					tMovieName = mSlot.VideoData.Stop2_5;
				}

				if (tMovieName != string.Empty)
				{
					DoPlay(tMovieName, tVideoLoop);
					mMoviePlayTime = -2;
				}
				break;

			case eHeroSlotStage.StopBar3:
				if (mSlot.VideoData.Stop3Count <= 1)
					return;

				// This bound uses Stop3Count itself rather than Stop3Count - 1 as in the other
				// stages.
				if ((mSlot.VideoData.Stop3Count) < (byte)(int)mMovieStage)
					return;

				mMovieStage++;
				mMovieStart = false;
				// At the last StopBar3 clip, mCanStartTimer and mAllMovieIsEnd are set, which
				// EndThisCycle needs before it can finish.
				if ((mSlot.VideoData.Stop3Count - 1) == (int)mMovieStage)
				{
					tVideoLoop = Convert.ToBoolean(mSlot.VideoData.Play5);
					mCanStartTimer = true;
					mAllMovieIsEnd = true;
				}

				if (mMovieStage == eHeroMovieStage.Stage1)
				{
					tMovieName = mSlot.VideoData.Stop3_2;
				}
				else if (mMovieStage == eHeroMovieStage.Stage2)
				{
					tMovieName = mSlot.VideoData.Stop3_3;
				}
				else if (mMovieStage == eHeroMovieStage.Stage3)
				{
					tMovieName = mSlot.VideoData.Stop3_4;
				}
				else if (mMovieStage == eHeroMovieStage.Stage4)
				{
					tMovieName = mSlot.VideoData.Stop3_5;
				}
				if (tMovieName != string.Empty)
				{
					DoPlay(tMovieName, tVideoLoop);
					// Worked through the setter: Length 1 stores 1/1.2 = 0.83. For a looping clip,
					// 1.5 stores 1.25. Otherwise 0.83 is below 1.0, so 1.0 is assigned and stored
					// again as 0.83.
					if ((int)(mSlot.VideoData.Stop3Count - 1) == (int)mMovieStage)
					{
						CanBalanceTimer = (float)Length;
						if (tVideoLoop)
						{
							CanBalanceTimer = 1.5f;
						}

						if (CanBalanceTimer < 1.0f)
						{
							CanBalanceTimer = 1.0f;
						}
					}
					mMoviePlayTime = -2;
				}
				break;
		}
	}

	private void SetMovieStage(eHeroMovieStage vStage)
	{ mMovieStage = vStage; }

	private bool CheckCanChange()
	{
		// A StopBar3 stage with one clip has nothing to advance to, so the balance countdown
		// starts here once and clip changes stay blocked.
		if (mSlot.VideoData.Stop3Count <= 1 && mSlot.Stage == eHeroSlotStage.StopBar3)
		{
			if (mCanStartTimer == false)
			{
				mCanStartTimer = true;
				CanBalanceTimer = (float)Length;
			}
			return false;
		}

		if (mMIsPlaying == true)
			return false;

		return true;
	}

	/// <summary>
	/// Bonus及Any7 必重置
	/// </summary>
	public void Reset()
	{
		// Clears the timers and end flags, but leaves mMovieStage and mMoviePlayTime as they are;
		// the stage is set separately through MovieStage.
		mCanStartTimer = false;
		mMovieStart = false;
		mAllMovieIsEnd = false;
		mMovieEnd = false;
		mCanBalanceTimer = 0;
		mSaveTimer = 0;
	}

	#endregion

	#region Bonus
	private bool CheckIsBonus()
	{
		// True only for the three bonus modes; ANY7 and HERO count as normal modes here.
		if (mSlot.Mode == eNewHeroMode.BIGBONUS)
		{
			return true;
		}
		if (mSlot.Mode == eNewHeroMode.CRAZYBONUS)
		{
			return true;
		}
		if (mSlot.Mode == eNewHeroMode.SUPERBONUS)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Works like the Bet case of ChangeMovie whatever the slot stage is, and marks mAllMovieIsEnd
	/// when the last Bet clip is chosen.
	/// </summary>
	private void ChangeBonusMovie()
	{
		if (CheckCanChange() == false)
			return;

		string tMovieName = string.Empty;
		bool tVideoLoop = false;

		if (mSlot.VideoData.Bet1Count <= 1)
			return;

		if ((mSlot.VideoData.Bet1Count - 1) < (int)mMovieStage)
			return;

		mMovieStage++;
		mMovieStart = false;

		if ((mSlot.VideoData.Bet1Count - 1) == (int)mMovieStage)
		{
			tVideoLoop = Convert.ToBoolean(mSlot.VideoData.Play1);
			mAllMovieIsEnd = true;
		}

		if (mMovieStage == eHeroMovieStage.Stage1)
		{
			tMovieName = mSlot.VideoData.Bet2;
		}
		else if (mMovieStage == eHeroMovieStage.Stage2)
		{
			tMovieName = mSlot.VideoData.Bet3;
		}
		else if (mMovieStage == eHeroMovieStage.Stage3)
		{
			tMovieName = mSlot.VideoData.Bet4;
		}
		else if (mMovieStage == eHeroMovieStage.Stage4)
		{
			tMovieName = mSlot.VideoData.Bet5;
		}
		//預防檔名讀不到所以檢查一次
		if (tMovieName != string.Empty || tMovieName != null)
		{
			DoPlay(tMovieName, tVideoLoop);
			mMoviePlayTime = -2;
		}
	}

	/// <summary>
	/// True only when there is more than one Bet clip and every other stage list has a count of 0.
	/// </summary>
	private bool CheckOnlyBetMovie()
	{
		if (mSlot.VideoData.Bet1Count <= 1)
			return false;

		if (mSlot.VideoData.StartupCount > 0)
			return false;

		if (mSlot.VideoData.Stop1Count > 0)
			return false;

		if (mSlot.VideoData.Stop2Count > 0)
			return false;

		if (mSlot.VideoData.Stop3Count > 0)
			return false;

		return true;
	}
	#endregion Bonus

	#region Balance
	/// <summary>
	/// 影片跑完流程
	/// </summary>
	/// <returns></returns>
	public bool EndThisCycle()
	{
		// Outside StopBar3 the cycle never ends, and mSaveTimer does not advance.
		if (mSlot.Stage != eHeroSlotStage.StopBar3)
			return false;

		// Once 15 seconds have added up in StopBar3, the cycle ends even if the last clip or the
		// balance has not finished.
		if (mSaveTimer < 15)
		{
			mSaveTimer += Time.deltaTime;
		}
		else
		{
			return true;
		}

		//如果不是最後一支影片
		if (mAllMovieIsEnd == false)
			return false;

		//如果Balance還沒開始
		if (mSlot.BalanceEnd == false)
			return false;

		//如果影片沒有撥放完 & 影片不會重撥
		if (mMIsPlaying == true && mMIsLoop == false)
			return false;

		//當影片一直重撥 & 距離可結算的時間
		if (MIsPlaying == true && MIsLoop == true)
		{
			// While the last clip loops, the countdown runs and is capped at 1.5. The cycle ends
			// once it drops below 0 with the balance done, so a stored 1.25 ends it about 1.25
			// seconds later.
			mCanBalanceTimer -= Time.deltaTime;

			if (mCanBalanceTimer > 1.5f)
			{
				mCanBalanceTimer = 1.5f;
			}

			if (mCanBalanceTimer < 0.0f && mSlot.BalanceEnd == true)
			{
				return true;
			}
			return false;
		}

		// Reached when the last clip has stopped, or when no movie is reported playing, with the
		// balance done.
		return true;
	}

	/// <summary>
	/// 等待結算時間
	/// </summary>
	/// <param name="vTime"></param>
	private void SetBalanceTime(float vTime)
	{
		float tTime = 1.2f;
		// Every assignment is divided by 1.2 and then capped at 1.5; for example, 3.0 becomes 2.5
		// and is capped to 1.5.
		mCanBalanceTimer = vTime / tTime;

		if (mCanBalanceTimer > 1.5f)
		{
			mCanBalanceTimer = 1.5f;
		}
	}
	#endregion

	#region Hero Video

	/// <summary>
	/// 取得UI
	/// </summary>
	/// <returns></returns>
	private TUI_NewHeroSlot GetUI()
	{
		return mUI;
	}

	private System.Collections.Generic.Dictionary<string, AudioClip> mAudClip_Dict = null;

	IEnumerator LoadAllVideoAudio(string vName)
	{
		TResObject tObject = new TResObject();
		// The bundle path depends on the UI's game type, so mUI must have been found in Awake.
		string tBundle = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(tBundle, vName, tObject));

		if (tObject.Objs != null)
		{
			// A fresh dictionary replaces any earlier one; Dictionary.Add throws if two loaded
			// clips share a name.
			mAudClip_Dict = new System.Collections.Generic.Dictionary<string, UnityEngine.AudioClip>();
			mAudClip_Dict.Clear();
			for (int i = 0; i < tObject.Objs.Length; i++)
			{
				mAudClip_Dict.Add(tObject.Objs[i].name, tObject.Objs[i] as AudioClip);
			}
		}
		tObject.Dispose();
	}

	IEnumerator LoadVideoAudio(string vName, TResObject vObj)
	{
		// Needs a finished LoadAllVideoAudio, because ContainsKey on a null dictionary throws; an
		// unknown name leaves vObj.Obj unchanged.
		if (false == mAudClip_Dict.ContainsKey(vName)) yield break;

		vObj.Obj = mAudClip_Dict[vName];

		yield break;
	}

	#endregion
}
