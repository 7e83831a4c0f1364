/*
 * Plays a spoken race commentary as a chain of short clips, one after another. Setting AudioStatus
 * picks a commentary stage and restarts its sequence. The stage's entry in mAudioRandomOrder,
 * drawn earlier by SetAudioRandom, selects a row of Const_HorseRace.AudioPartKind that lists the
 * clip kinds to play in order. Each frame, Update refreshes whether the source is still playing.
 * Once it is idle, UpdateAudio builds the next clip name from its kind and the current horse
 * speeds or ranks, loads it from the game's audio bundle in a coroutine and plays it.
 */
using UnityEngine;
using System.Collections;

public class OHorseRaceAudio : MonoBehaviour
{
	/// <summary>
	/// mStartPlayAudio stays true while the current stage still has parts to start. mToPlayAudio is
	/// true from the start of a load until the clip begins, so only one load runs at a time.
	/// </summary>
	bool mStartPlayAudio = false;
	bool mIsPlay = false;
	bool mToPlayAudio = false;
	int mAudioPartCount = 0;
	int mAudioPlayIndex = 0;
	private eHorseRaceAudioStatus mAudioStatus = eHorseRaceAudioStatus.None;
	/// <summary>
	/// Indexed by (int)AudioStatus. Each entry is the row of Const_HorseRace.AudioPartKind chosen
	/// for that stage.
	/// </summary>
	private int[] mAudioRandomOrder;
	TUI_HorseRace mUI;
	TAudio mAudio;

#region 屬性

	public eHorseRaceAudioStatus AudioStatus
	{
		get { return mAudioStatus; }
		// Setting a stage, even the same one again, restarts its sequence from the first part.
		set { SetAudioStatus(value); }
	}

#endregion


	void Awake()
    {
        mUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);

		mAudio = GameInfo.AudioMgr.Add(this.gameObject, eAudio.Sound);
		mAudio.playOnAwake = false;
		mAudio.loop = false;

		mAudioRandomOrder = new int[Const_HorseRace.AudioCount];
    }

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		UpdateAudioStatus();
		UpdateAudio();
	}
		
#region 音效處理

	private void UpdateAudioStatus()
	{
		// mIsPlay is refreshed only while a sequence is active, so after the last part it keeps
		// its final value.
		if ( mStartPlayAudio == false) return;
		if ( mAudio == null) return;
		mIsPlay = mAudio.isPlaying;
	}

	private IEnumerator PlayAudio(string vName, string vAudioName)
	{
		// Leaving here also leaves mToPlayAudio true, which blocks UpdateAudio until
		// SetAudioStatus or Reset clears it.
		if ( mIsPlay == true) yield break;

		TResObject vObject = new TResObject();

		string vStr = Const_Common.GetGameBundle(mUI.GameType, eBundleKind.Audio);

		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vStr, vName, vObject ) );
		
		if ( vObject.Objs != null )
		{
			// This is a linear search by clip name, and the first match wins. If nothing matches,
			// no clip plays and mToPlayAudio stays true.
			for ( int k = 0; k < vObject.Objs.Length; k++ )
			{
				if ( vObject.Objs[k].name == vAudioName )
				{
					mAudio.clip = vObject.Objs[k] as AudioClip;
					mAudio.loop = false;
					mAudio.Play();
					mToPlayAudio = false;
					break;
				}
			}
		}
	}

	void OnDestroy()
	{
		mAudio.Free();
	}

	private void SetAudio()
	{
		string vName = string.Empty;
		string vPath = string.Empty;

		// GetAudioName and GetAudioKind both read mAudioPlayIndex. UpdateAudio increments it only
		// after SetAudio returns, so the name and the bundle path refer to the same part.
		vName = GetAudioName();
		
		mToPlayAudio = true;
		StartCoroutine( PlayAudio(GetAudioPathName(GetAudioKind()), vName));
	}

	/// <summary>
	/// Builds the clip name as the kind's title from Const_HorseRace.AudioNameTitle plus a suffix.
	/// The suffix is a random take, the stage variant, a lane number or a horse number.
	/// </summary>
	private string GetAudioName()
	{
		string vStr = string.Empty;
		int vSegment = 0;
		int vStatus = (int)mAudioStatus;
		int vIndex = mAudioRandomOrder[vStatus];
		int vKind = GetAudioKind();

		switch(vKind)
		{
			case (int)eHorseRaceAudioKind.Sentence1_1:
			case (int)eHorseRaceAudioKind.Sentence1_2:
			case (int)eHorseRaceAudioKind.Sentence1_3:
			case (int)eHorseRaceAudioKind.Sentence3_11:
			case (int)eHorseRaceAudioKind.Sentence3_13:
			{
				if ( vKind == (int)eHorseRaceAudioKind.Sentence1_1 || vKind == (int)eHorseRaceAudioKind.Sentence1_3 )
				{
					// Integer Random.Range excludes its upper bound, so this gives 1 to 6, for
					// example title + "4".
					vSegment = UnityEngine.Random.Range(1,7);				
				}
				else
				{
					vSegment = 1;
				}

				vStr = Const_HorseRace.AudioNameTitle[vKind] + vSegment.ToString();
			}
			break;

			case (int)eHorseRaceAudioKind.Sentence4:
			{
				//判斷是否為12345順序的音檔
				vStr = Const_HorseRace.AudioNameTitle[vKind] + (vIndex+1).ToString();
			}
			break;

			case (int)eHorseRaceAudioKind.Number1:
			case (int)eHorseRaceAudioKind.Number2:
			case (int)eHorseRaceAudioKind.Number4:
			{
				int vNumber = 0;
				
				if ( vKind == (int)eHorseRaceAudioKind.Number1)
				{
					// Number kinds use the lane position (array index + 1) of the fastest horse,
					// the rank 1 horse or the rank 2 horse.
					vNumber = this.GetSpeedHighHorseNumber();
				}
				else
				if ( vKind == (int)eHorseRaceAudioKind.Number2 )
				{
					vNumber = this.GetRankHorseNumber(1);
				}
				else
				{
					vNumber = this.GetRankHorseNumber(2);
				}

				vStr = Const_HorseRace.AudioNameTitle[vKind] + vNumber.ToString();
			}
			break;

			case (int)eHorseRaceAudioKind.eDes1:
			case (int)eHorseRaceAudioKind.eDes2:
			case (int)eHorseRaceAudioKind.eDes3:
			case (int)eHorseRaceAudioKind.eDes4:
			case (int)eHorseRaceAudioKind.eDes5:
			{
				int vHorseID = 0;
				
				if ( vKind == (int)eHorseRaceAudioKind.eDes1 )
				{
					// eDes kinds use HorseNumber instead of the lane. The order is rank 1, rank 2,
					// the fastest horse, rank 6 and rank 7, and the value is 0 when no horse holds
					// that rank.
					vHorseID = this.GetRankHorseNameID(1);
				}
				else
				if ( vKind == (int)eHorseRaceAudioKind.eDes2 )
				{
					vHorseID = this.GetRankHorseNameID(2);
				}
				else
				if ( vKind == (int)eHorseRaceAudioKind.eDes3 )
				{
					vHorseID = this.GetSpeedHighHorseNameID();
				}
				else
				if ( vKind == (int)eHorseRaceAudioKind.eDes4 )
				{
					vHorseID = this.GetRankHorseNameID(6);
				}
				else
				{
					vHorseID = this.GetRankHorseNameID(7);
				}

				vStr = Const_HorseRace.AudioNameTitle[vKind] + vHorseID.ToString();
			}
			break;


			default:
			{			
				// This gives 1 to 3.
				vSegment = UnityEngine.Random.Range(1,4);
				vStr = Const_HorseRace.AudioNameTitle[vKind] + vSegment.ToString();
			}
			break;
		}
		return vStr;
	}

	/// <summary>
	/// The strict &gt; keeps the lowest lane on a tie, so speeds [1.2, 1.5, 1.5] give 2. If no
	/// speed is above 0, the result is 0.
	/// </summary>
	private int GetSpeedHighHorseNumber()
	{
		float vSpeed = 0;
		int vNumber = 0;
		
		for ( int i=0; i< Const_HorseRace.Max_HorseCount; i++)
		{
			if ( mUI.HorseRace.HorseStatus[i].AniSpeed > vSpeed )
			{
				vSpeed = mUI.HorseRace.HorseStatus[i].AniSpeed;
				vNumber = i + 1;
			}
		}

		return vNumber;
	}

	private int GetSpeedHighHorseNameID()
	{
		float vSpeed = 0;
		int vHorseID = 0;
		
		for ( int i=0; i< Const_HorseRace.Max_HorseCount; i++)
		{
			if ( mUI.HorseRace.HorseStatus[i].AniSpeed > vSpeed )
			{
				vSpeed = mUI.HorseRace.HorseStatus[i].AniSpeed;
				vHorseID = mUI.HorseRace.HorseStatus[i].HorseNumber;
			}
		}

		return vHorseID;
	}

	/// <summary>
	/// Returns the first horse whose Rank matches, or 0 when none does.
	/// </summary>
	private int GetRankHorseNameID(int vRank)
	{
		int vHorseID = 0;
		
		for ( int i=0; i< Const_HorseRace.Max_HorseCount; i++)
		{
			if ( mUI.HorseRace.HorseStatus[i].Rank == vRank)
			{
				vHorseID = mUI.HorseRace.HorseStatus[i].HorseNumber;
				break;
			}
		}
		return vHorseID;
	}

	private int GetRankHorseNumber(int vRank)
	{
		int vNumber = 0;
		
		for ( int i=0; i< Const_HorseRace.Max_HorseCount; i++)
		{
			if ( mUI.HorseRace.HorseStatus[i].Rank == vRank)
			{
				vNumber = i + 1;
				break;
			}
		}

		return vNumber;
	}

	private int GetAudioKind()
	{
		int vStatus = (int)mAudioStatus;
		int vIndex = mAudioRandomOrder[vStatus];
		return Const_HorseRace.AudioPartKind[vIndex][mAudioPlayIndex];
	}

	/// <summary>
	/// Adds vDistance and, when that passes vMax, subtracts vCount once, so the result stays in the
	/// same block of vCount values. For example, (8, 4, 9, 6) gives 12 and then 6.
	/// </summary>
	private int GetRandomValue(int vValue, int vDistance, int vMax, int vCount)
	{
		int vRandomValue = vValue;
		
		vRandomValue += vDistance;
		if ( vRandomValue > vMax)
		{
			vRandomValue = vRandomValue - vCount;
		}

		return vRandomValue;
	}


	/// <summary>
	/// Sets the audio random.
	/// 語音隨機
	/// </summary>
	public void SetAudioRandom()
	{
		// Stages 1 to 3 share one base from 4 to 9, offset by 0, 2 and 4 with wrapping, so the
		// three variants always differ. Stages 5 to 7 do the same within 11 to 16. Entries 4 and 8
		// draw independently from 16 to 19.
		mAudioRandomOrder[0] = UnityEngine.Random.Range(0,4);					

		mAudioRandomOrder[1] = UnityEngine.Random.Range(4,10);
		mAudioRandomOrder[2] = GetRandomValue(mAudioRandomOrder[1],2,9,6);
		mAudioRandomOrder[3] = GetRandomValue(mAudioRandomOrder[1],4,9,6);

		mAudioRandomOrder[4] = UnityEngine.Random.Range(16,20);


		mAudioRandomOrder[5] = UnityEngine.Random.Range(11,17);
		mAudioRandomOrder[6] = GetRandomValue(mAudioRandomOrder[5],2,16,6);
		mAudioRandomOrder[7] = GetRandomValue(mAudioRandomOrder[5],4,16,6);
		
		mAudioRandomOrder[8] = UnityEngine.Random.Range(16,20);

		mAudioRandomOrder[9] = UnityEngine.Random.Range(20,24);


		mAudioRandomOrder[10] = UnityEngine.Random.Range(24,28);

		mAudioRandomOrder[11] = UnityEngine.Random.Range(28,32);

	}

	/// <summary>
	/// Reset()
	/// RESET語音.
	/// </summary>
	public void Reset()
	{
		// After this, every stage points at variant 0 until SetAudioRandom runs again.
		for ( int i=0; i< mAudioRandomOrder.Length ; i++)
		{
			mAudioRandomOrder[i] = 0;
		}

		mAudioStatus = eHorseRaceAudioStatus.None;
		mAudioPlayIndex = 0;
		mAudioPartCount = 0;
		mStartPlayAudio = false;
		mToPlayAudio = false;
	}

	private void UpdateAudio()
	{
		// The next part starts only when the previous clip has stopped, a stage is active, no load
		// is pending and the race is not in its halfway catch-up.
		if ( mIsPlay == true) return;

		if ( mStartPlayAudio == false) return;

		if ( mToPlayAudio == true ) return;

		if ( mUI.HorseRace == null ) return;

		if ( mUI.HorseRace.IsHalfway == true ) return;

		// The length of the variant's kind row is the number of parts. Once all of them have been
		// started, the sequence ends.
		if ( mAudioPlayIndex < Const_HorseRace.AudioPartKind[mAudioRandomOrder[(int)mAudioStatus]].Length )
		{
			SetAudio();
			mAudioPlayIndex++;
		}
		else
		{
			mStartPlayAudio = false;
		}
	}

    private void SetAudioStatus(eHorseRaceAudioStatus vStatus)
    {
        mAudioStatus = vStatus;
		mAudioPlayIndex = 0;
		mAudioPartCount = Const_HorseRace.AudioPartCount[(int)vStatus];
		mStartPlayAudio = true;
		mToPlayAudio = false;
    }

	/// <summary>
	/// Maps a kind to the asset group passed to LoadAllAudio, using the same kind groups as
	/// GetAudioName. Any kind not listed falls to "Aud_Word".
	/// </summary>
	private string GetAudioPathName(int vKind)
	{
		string vStr = string.Empty;

		switch(vKind)
		{
			case (int)eHorseRaceAudioKind.Sentence4:
			{
				vStr = "Aud_Content";
			}
			break;

			case (int)eHorseRaceAudioKind.Number1:
			case (int)eHorseRaceAudioKind.Number2:
			case (int)eHorseRaceAudioKind.Number4:
			{
				vStr = "Aud_Number";
			}
			break;

			case (int)eHorseRaceAudioKind.eDes1:
			case (int)eHorseRaceAudioKind.eDes2:
			case (int)eHorseRaceAudioKind.eDes3:
			case (int)eHorseRaceAudioKind.eDes4:
			case (int)eHorseRaceAudioKind.eDes5:
			{
				vStr = "Aud_HorseName";
			}
			break;

			default:
			{
				vStr = "Aud_Word";
			}
			break;
		}

		return vStr;
	}

#endregion

}
