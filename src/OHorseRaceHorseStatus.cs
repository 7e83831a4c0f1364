/*
 * Animates one horse from a 20-entry speed table. Setting SpeedID loads the table, and StartRun
 * starts the lane clip at the first speed. Each Update then moves to the next speed every
 * Const_HorseRace.ChangeTime seconds of clip time and switches the gait to match. The rank 1 horse
 * also advances the shared commentary stage at odd speed steps. RunEnd is raised once clip time
 * passes CheckRunEndTime, and during a halfway catch-up the clip plays ten times faster until
 * CheckHalfway ends it. ID must be set before Init resolves the lane objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OHorseRaceHorseStatus : MonoBehaviour
{
	GameObject mMoveHorse;			//移動物件

	TUI_HorseRace mUI;

	bool mFinish = false;			//是否結束
	bool mRunEnd= false;			//是否跑完
	float mAniSpeed = 1;			//動畫及速度

	/// <summary>
	/// The clip time at which the next speed entry applies.
	/// </summary>
	float mChangeSpeedTime = Const_HorseRace.ChangeTime;

	byte mRcv_Rank;					//速度排名
	ushort mSpeedID = 0;			//速度用
	int mID = 0;					//編號
	int mRank = 0;					//排名
	/// <summary>
	/// Index of the next table entry to apply, one past the speed now in use.
	/// </summary>
	int mSpeedIndex = 0;			//速度下標
	int mHorseNumber = 0;			//馬號
	int mAniKind;					//動作種類 

	float[] mTotalSpeed;
	string mHorseName = string.Empty;	//馬的名字
	
	AnimationState mAniStatus;
	Animation		mAni;
	Animation		mHorseAni;
	rHorseRaceObjInitData mHorseInitData;
	float[]			mDebugUse;

	private void Awake()
	{
		mUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
	}

	public IEnumerator Init()
	{
		mAni = this.GetComponent<Animation>();
		mHorseInitData = new rHorseRaceObjInitData();

		// mID 3 gives line "L_03", state "L03_A" and horse path ".../L_03/Dummy003/Hores3".
		string vLine = "L_0"+mID.ToString();

		mAniStatus = mAni["L0"+mID.ToString()+"_A"];
		mHorseAni = mUI.FindChild("Item_HorseRace/LINE/"+vLine+"/Dummy00"+mID.ToString()+"/Hores"+mID.ToString()).GetComponent<Animation>();
		mMoveHorse = mUI.FindChild("Item_HorseRace/LINE/"+vLine+"/Dummy00"+mID.ToString());

		mAni.Stop();

		mHorseInitData.InitPosX = mMoveHorse.transform.localPosition.x;
		mHorseInitData.InitPosY = mMoveHorse.transform.localPosition.y;
		mHorseInitData.InitPosZ = mMoveHorse.transform.localPosition.z;

		// The X rotation stored for Reset is fixed at -90.
		mHorseInitData.InitRotX = -90;
		mHorseInitData.InitRotY = mMoveHorse.transform.localRotation.y;
		mHorseInitData.InitRotZ = mMoveHorse.transform.localRotation.z;

		StartCoroutine(SetAnimation(0));
		// mFinish gates SetSpeed and CheckIsRunEnd until Init has resolved the animation.
		mFinish = true;
		yield break;
	}

	// Update is called once per frame
    void Update()
    {    
		SetSpeed();
		CheckIsRunEnd();
		CheckHalfway();
	}

#region 屬性

	public bool RunEnd
	{
		get { return mRunEnd; }
		set { SetRunEnd(value); }
	}

	public byte Rcv_Rank
	{
		get { return mRcv_Rank; }
		set { mRcv_Rank = value; }
	}

	public ushort SpeedID
	{
		get { return mSpeedID; }
		set { SetSpeedDataID(value); }
	}

	public int ID
	{
		get { return mID; }
		set { mID = value; }
	}

	public int Rank
	{
		get { return mRank; }
		set { mRank = value; }
	}

	public int SpeedIndex
	{
		get { return mSpeedIndex; }
	}

	public int HorseNumber
	{
		get { return mHorseNumber; }
		set { mHorseNumber = value; }
	}
    
	/// <summary>
	/// Gets or sets the ani speed.
	/// 跑馬的速度
	/// </summary>
	/// <value>The ani speed.</value>
	public float AniSpeed
	{
		get { return mAniSpeed; }
		set { SetAnimationSpeed(value); }
	}

	/// <summary>
	/// Gets or sets the ani time.
	/// 跑馬的動畫時間
	/// </summary>
	/// <value>The ani timer.</value>
	public float AniTime 
	{
		get { return mAniStatus.time; }
		set { mAniStatus.time = value; }
	}

	public string HorseName
	{
		get { return mHorseName; }
		set { mHorseName = value; }
	}

	public GameObject MoveHorse
	{
		get { return mMoveHorse; }
	}
    
#endregion

	private void CheckIsRunEnd()
	{
		if ( mFinish == false) return;

		if ( mUI.HorseRace == null ) return ;

		if ( mUI.HorseRace.NowStatus != eHorseRaceStatus.START ) return;

		if ( mRunEnd == true) return;

		// This fires once per run, because mRunEnd blocks later frames. Going through the setter
		// also triggers the end commentary.
		if ( this.AniTime >= Const_HorseRace.CheckRunEndTime )
		{
			this.RunEnd = true;
		}
	}
    
	private void CheckHalfway()
	{
		if ( mUI.HorseRace == null ) return ;

		if ( mUI.HorseRace.HalfwayData.IsHalfway == false ) return;

		// Ends the catch-up six seconds of clip time before HalfwayData.TrueTime and hides the
		// mask.
		if ( AniTime > mUI.HorseRace.HalfwayData.TrueTime-6f )
		{
			mUI.HorseRace.IsHalfway = false ;		
			StartCoroutine(mUI.HideMask(0));
		}
	}

#region 馬速度

	/// <summary>
	/// Sets the speed.
	/// 設定速度
	/// </summary>
	private void SetSpeed()
	{
		if ( mFinish == false) return;

		if ( mUI.HorseRace == null ) return ;

		if ( mAni.enabled == false ) return;

		if ( mUI.HorseRace.NowStatus != eHorseRaceStatus.START ) return;	

		// Each switch pushes the threshold on by ChangeTime, so with ChangeTime 3 the switches
		// fall at 3, 6, 9 and so on. The cap of 20 matches the filled table.
		if ( AniTime < mChangeSpeedTime ) return;
		if ( mSpeedIndex >= 20 ) return;

		mChangeSpeedTime += Const_HorseRace.ChangeTime;			

		this.AniSpeed = mTotalSpeed[mSpeedIndex];
		
		//跑馬動畫切換
		if ( mSpeedIndex > 3 && mSpeedIndex < 18 ) 
		{
			ChangeHorseRunAni();
		}

		if(mSpeedIndex >= 18)
		{
			StartCoroutine(SetAnimation(2));
		}

		// The check runs before the increment, so it sees the step just applied.
		if ( CheckLastRound() == true) mUI.HorseRace.GameTable.LastRound = true;

		mSpeedIndex++;
		// The commentary check and the line after it both use the incremented index.
		CheckNeedPlayAudio();
		if ( mSpeedIndex == 18 ) StartCoroutine(SetAnimation(2));
	}

	private void CheckNeedPlayAudio()
	{
		// Only the rank 1 horse drives the commentary. Each odd step advances the stage only from
		// the one before it, so the chain goes in order, while step 19 forces ReadyEnd.
		if ( mRank != 1 ) return;

		switch( mSpeedIndex)
		{
				case 3:
				{
					if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.None)
					{
						mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run1_1;
					}
				}
				break;

				case 5:
				{
					if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run1_1)
					{
						mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run1_2;
					}
				}
				break;

				case 7:
				{
					if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run1_2)
					{
						mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run1_3;
					}
				}
				break;

				case 9:
				{
					if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run1_3)
					{
						mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run3_1;
					}
				}
				break;

				case 11:
				{
					if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run3_1)
					{
						mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run2_1;
					}
				}
				break;

				case 13:
				{
					if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run2_1)
					{
						mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run2_2;
					}
				}
				break;

				case 15:
				{
					if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run2_2)
					{
						mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run2_3;
					}
				}
				break;

				case 17:
				{
					if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run2_3)
					{
						mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run3_2;
					}
				}
				break;

				case 19:
				{
					mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.ReadyEnd;
				}
				break;
		}
    }
    
	private void ChangeHorseRunAni()
	{
		if ( mTotalSpeed[mSpeedIndex] > mTotalSpeed[mSpeedIndex-1]  )
		{
			StartCoroutine(SetAnimation(2));
		}
		else
		{
			StartCoroutine(SetAnimation(1));
		}
	}

	/// <summary>
	/// Checks the last round.
	/// 檢查最後一圈
	/// </summary>
	/// <returns></returns>
	private bool CheckLastRound()
	{
		if ( mRank != 1 ) return false;

		if ( mSpeedIndex != 18 ) return false;

		if ( mUI.HorseRace.GameTable.LastRound ) return false;

		return true;
	}

	/// <summary>
	/// Gives 2 to 4, used as an index into HorseAniName.
	/// </summary>
	private int RandomIdleAni()
	{
		int vRandomValue = UnityEngine.Random.Range(2,5);
		mAniKind = vRandomValue;
		return vRandomValue;
	}

	/// <summary>
	/// Kind 0 is a random idle, 1 is a slow run and 2 is a fast run. There is no wait, so the whole
	/// body runs inside StartCoroutine.
	/// </summary>
	private IEnumerator SetAnimation(byte vKind)
	{
		byte vDesKind = vKind;

		switch(vDesKind)
		{
			//待機動作
			case 0:
				int vKindIndex = RandomIdleAni();
				mHorseAni.Play( Const_HorseRace.HorseAniName[vKindIndex]);
			break;
		
			//跑步動畫慢
			case 1:
				mHorseAni.Play("Run1");
			break;

			//跑步動畫快
			case 2:
				mHorseAni.Play("Run2");
			break;
		}

		yield break;
	}

	private void SetAnimationSpeed(float vSpeed)
	{
		mAniSpeed = vSpeed;

		// During the halfway catch-up, playback is ten times faster: speed 1.2 plays at 12, while
		// mAniSpeed keeps 1.2.
		if ( mUI.HorseRace.HalfwayData.IsHalfway == false )
		{
			mAniStatus.speed = vSpeed;
		}
		else
		{
			float vStepIndex = 10f;

            mAniStatus.speed = vSpeed * vStepIndex;
		}
	}

	/// <summary>
	/// Starts the run.
	/// 開始跑步
	/// </summary>
	public void StartRun()
	{
		StartCoroutine(SetAnimation(1));
		mSpeedIndex = 0;
		mAni.enabled = true;
		mAniStatus.time = 0;
			
		mAni.Play();
		mChangeSpeedTime = Const_HorseRace.ChangeTime;
		AniSpeed = mTotalSpeed[mSpeedIndex];
		mSpeedIndex++;
	}


#endregion

	/// <summary>
	/// Sets the speed data ID.
	/// 設定速度資料ID
	/// </summary>
	/// <param name="vID">V I.</param>
	private void SetSpeedDataID(ushort vID)
	{
		mSpeedID = vID;
		SetSpeedData();
	}


#region Speed func

	/// <summary>
	/// Sets the speed data.
	/// 設定資料
	/// </summary>
	private void SetSpeedData()
	{
		// Only the first 20 entries are filled, each as a table value divided by SpeedRate.
		// SetSpeed and CalNowAniTimer rely on at least 20 entries.
		mTotalSpeed = new float[Const_HorseRace.Max_SpeedCount];
		mDebugUse = new float[Const_HorseRace.Max_SpeedCount];

		rHorseRacingSpeed vData = GameInfo.DataMgr.Data_HorseRacingSpeed.GetDataByKey(mSpeedID);

		mTotalSpeed[0] = vData.Speed1ST/Const_HorseRace.SpeedRate;
		mTotalSpeed[1] = vData.Speed2nd/Const_HorseRace.SpeedRate;
		mTotalSpeed[2] = vData.Speed3rd/Const_HorseRace.SpeedRate;
		mTotalSpeed[3] = vData.Speed4th/Const_HorseRace.SpeedRate;
		mTotalSpeed[4] = vData.Speed5th/Const_HorseRace.SpeedRate;
		mTotalSpeed[5] = vData.Speed6th/Const_HorseRace.SpeedRate;
		mTotalSpeed[6] = vData.Speed7th/Const_HorseRace.SpeedRate;
		mTotalSpeed[7] = vData.Speed8th/Const_HorseRace.SpeedRate;
		mTotalSpeed[8] = vData.Speed9th/Const_HorseRace.SpeedRate;
		mTotalSpeed[9] = vData.Speed10th/Const_HorseRace.SpeedRate;
		mTotalSpeed[10] = vData.Speed11th/Const_HorseRace.SpeedRate;
		mTotalSpeed[11] = vData.Speed12th/Const_HorseRace.SpeedRate;
		mTotalSpeed[12] = vData.Speed13th/Const_HorseRace.SpeedRate;
		mTotalSpeed[13] = vData.Speed14th/Const_HorseRace.SpeedRate;
		mTotalSpeed[14] = vData.Speed15th/Const_HorseRace.SpeedRate;
		mTotalSpeed[15] = vData.Speed16th/Const_HorseRace.SpeedRate;
		mTotalSpeed[16] = vData.Speed17th/Const_HorseRace.SpeedRate;
		mTotalSpeed[17] = vData.Speed18th/Const_HorseRace.SpeedRate;
		mTotalSpeed[18] = vData.Speed19th/Const_HorseRace.SpeedRate;
		mTotalSpeed[19] = vData.Speed20th/Const_HorseRace.SpeedRate;
	}

#endregion

	public void Stop()
	{
		mAni.Stop();
		mAni.enabled = false;
	}

	/// <summary>
	/// Reset物件到原始位置
	/// </summary>
	public void Reset()
	{
		// Speed index and threshold are left as they are. StartRun or CalNowAniTimer sets them
		// again.
		mMoveHorse.transform.localPosition = new Vector3(mHorseInitData.InitPosX,mHorseInitData.InitPosY,mHorseInitData.InitPosZ);
		mMoveHorse.transform.localRotation = Quaternion.Euler(mHorseInitData.InitRotX,mHorseInitData.InitRotY,mHorseInitData.InitRotZ);

		mAniStatus.time = 0;
		mAniStatus.speed = 1f;
		mAni.Stop();

		// Writing the field directly skips SetRunEnd, so no commentary is triggered.
		mRunEnd = false;
		StartCoroutine(SetAnimation(0));
	}

	/// <summary>
	///GoPlay() 
	/// 繼續跑動畫 
	/// </summary>
	public void GoPlay()
	{
		mAni.enabled = true;
		mAni.Play();
	}
			
	/// <summary>
	///DebugUse() 
	/// DEBUG用 
	/// </summary>
	public void DebugUse()
	{
		// Replaces the current entry with its mDebugUse value, applies it and advances.
		mTotalSpeed[mSpeedIndex] = mDebugUse[mSpeedIndex];
		this.AniSpeed = mTotalSpeed[mSpeedIndex];
		mSpeedIndex++;

	}

	/// <summary>
	/// Sets the run end.
	/// 跑步結束
	/// </summary>
	/// <param name="vRunEnd">V run end.</param>
	private void SetRunEnd(bool vRunEnd)
	{
		if ( vRunEnd == true )
		{
			// Uses the received rank mRcv_Rank, not the running Rank.
			if ( mRcv_Rank == 1 ) 
			{
				mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.RunEnd;
			}

			StartCoroutine(SetAnimation(1));
		}
		mRunEnd = vRunEnd;
	}

	/// <summary>
	/// Calculates now ani timer.
	/// 重新計算現在動畫時間
	/// </summary>
	/// <param name="vOverTime">V over time.</param>
	public void CalNowAniTimer(float vOverTime)
	{
		// Rebuilds the clip position when joining mid-race. If ChangeTime is 3 and vOverTime is
		// 10.4, then vRunTime is 7.5 and two full steps count. The time becomes speed0*3 +
		// speed1*3 + speed2*1.5, with the next switch at 9 and the index set to 3.
		float vRunTime = vOverTime - 2.9f;
		int vLoopIndex = (int)(vRunTime/Const_HorseRace.ChangeTime);
		float vStatus = 0;
		for ( int i=0; i< vLoopIndex; i++)
		{
			vStatus += mTotalSpeed[i]*Const_HorseRace.ChangeTime;
			mSpeedIndex++;
		}

		mChangeSpeedTime = Const_HorseRace.ChangeTime*(vLoopIndex+1);
		vStatus += mTotalSpeed[vLoopIndex]*(vRunTime%Const_HorseRace.ChangeTime);
		mSpeedIndex = vLoopIndex+1;
		AniTime = vStatus;
		AniSpeed = mTotalSpeed[vLoopIndex];

		StartCoroutine(SetAnimation(1));
	}

#region 動畫

	/// <summary>
	/// Dos the ani play.
	/// 播放
	/// </summary>
	public void DoAniPlay()
	{
		mAni.enabled = true;
		mAni.Play();
	}

#endregion

	/// <summary>
	/// Resets the speed.
	/// 重設速度
	/// </summary>
	public void ResetSpeed()
	{
		// Reapplies the speed now in use, one before the index, through AniSpeed, which also
		// re-evaluates the halfway tenfold scale.
		if ( mSpeedIndex > 0 )
		{
			AniSpeed = mTotalSpeed[mSpeedIndex-1];
			return;
		}

		AniSpeed = mTotalSpeed[mSpeedIndex];
	}
}
