/*
 * Drives the race camera. An animation moves a look-at dummy along the course, and each
 * SetCameraPos call places the camera at offsets from that dummy. Within race-time windows, those
 * offsets and the camera angle are eased through phases held in mStartMoveKind (0 none, 1 first
 * sweep, 2 second, 3 reached). CheckIsFinish stops the animation once phase 2 has carried the
 * camera to a set depth. Reset restores the offsets and the dummy's stored start pose, and
 * DoRePlay swaps to a separate replay camera.
 */
using UnityEngine;

public class OHorseRaceCameraStatus : MonoBehaviour
{
	TUI_HorseRace mUI;
	GameObject mCamera;
	GameObject mCameraLookAtObj;
	GameObject mRePlayCamera;
	rHorseRaceObjInitData mLookOjbData;

	Animation mAni;
	AnimationState mAniStatus;
	float mAniSpeed = 1;
	/// <summary>
	/// mMove* are offsets from the dummy and mCamera* is the camera pose. Reset writes these same
	/// starting values back.
	/// </summary>
	float mMoveX = 10.25f;
	float mMoveY = 3.6f;
	float mMoveZ = 19.4f;
	float mCameraY = 3.6f;
	float mCameraZ = -295f;
	float mCameraRotY = -149.7f;
	float mCameraRotX = 5.524569f;

	float mCameraX = 0;
	/// <summary>
	/// Phase 1 easing rates per second. They are public so Unity serializes them and can set them
	/// per instance.
	/// </summary>
	public float MoveXBase = 3.5f;
    public float MoveYBase = 1.8f;
    public float MoveZBase = 12.1f;
	public float RotXBase = 12.3f;
	public float RotYbase = 33.2f;

	byte mStartMoveKind=0;


#region Function

	void Awake()
	{
		mUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		mLookOjbData = new rHorseRaceObjInitData();
		mAni = mUI.FindChild("Item_HorseRace/Camera/L_03").GetComponent<Animation>();
        mCameraLookAtObj = mUI.FindChild("Item_HorseRace/Camera/L_03/Dummy003");
		mCamera = mUI.FindChild("Item_HorseRace/Camera/Camera2");
		mRePlayCamera = mUI.FindChild("Item_HorseRace/Camera/RePlayCamera");

		// Only X and Z follow the dummy here, and Y keeps its starting value.
		mCameraX = mCameraLookAtObj.transform.localPosition.x+mMoveX;
		mCameraZ = mCameraLookAtObj.transform.localPosition.z+mMoveZ;

		mCamera.transform.localPosition = new Vector3(mCameraX,mCameraY,mCameraZ);
		mRePlayCamera.SetActive(false);
        mAni.Stop();
        
        mAniStatus = mAni[Const_HorseRace.CameraAniName];

		// Records the dummy's starting transform values for Reset.
		mLookOjbData.InitPosX = mCameraLookAtObj.transform.localPosition.x;
		mLookOjbData.InitPosY = mCameraLookAtObj.transform.localPosition.y;
		mLookOjbData.InitPosZ = mCameraLookAtObj.transform.localPosition.z;
		mLookOjbData.InitRotX = mCameraLookAtObj.transform.localRotation.x;
		mLookOjbData.InitRotY = mCameraLookAtObj.transform.localRotation.y;
		mLookOjbData.InitRotZ = mCameraLookAtObj.transform.localRotation.z;

		// The animation stays disabled until the first valid SetCameraPos call enables it.
		DoStop();
	}

#endregion

#region 屬性
	public float AniSpeed
	{
		get { return mAniStatus.speed; }
		set { SetCameraAniSpeed(value); }
	}

	public float AniTime
	{
		set { mAniStatus.time = value; }
	}

	public GameObject RePlayCamera
	{
		get { return mRePlayCamera; }
	}

	public float MoveX
	{
		get { return mMoveX; }
	}

	public float MoveZ
	{
		get { return mMoveZ; }
	}

	public float CameraRotY
	{
		get { return mCameraRotY; }
	}

#endregion

	private void SetCameraAniSpeed(float vSpeed)
	{
		mAniSpeed = vSpeed;
		mAniStatus.speed = mAniSpeed;
	}

#region Update function

	void Update()
	{
		CheckIsFinish();
	}

	/// <summary>
	/// Ignores race times outside the open range 0 to 60 and does nothing while StopFlag is set.
	/// The first accepted call starts the dummy animation.
	/// </summary>
	public void	SetCameraPos(float vTime, float vSpeed,GameObject vMove) 
	{
   		if ( vTime >= 60 ) return;

		if ( vTime <= 0 ) return;

		if ( StopFlag == true ) return;
		
		if ( mAni.enabled == false ) DoPlay();

		// From 27.3 to 50 the camera enters phase 1 unless its end pose is already reached. From
		// 50 to 60 it enters phase 2. At exactly 50 both tests pass, and phase 2 wins because it
		// is set second.
		if ( CheckStartReviseTime(vTime) == true && CheckReviseCameraEnd() == false ) mStartMoveKind = 1;

		if ( CheckSecondReviceTime(vTime) == true && CheckSecondReviseCamera() == false ) mStartMoveKind = 2;

		mCameraX = mCameraLookAtObj.transform.localPosition.x+mMoveX;

        // Height is absolute and does not follow the dummy.
        mCameraY = 0 + mMoveY;
		mCameraZ =  mCameraLookAtObj.transform.localPosition.z+mMoveZ;
		
        Vector3 vPosition = new Vector3(mCameraX,mCameraY,mCameraZ);

		mCamera.transform.localRotation = Quaternion.Euler(mCameraRotX,mCameraRotY,0);
		mCamera.transform.localPosition = vPosition;
		
		StartMoveCamera();
	} 

	private bool CheckStartReviseTime(float vTime)
	{
		if ( vTime < 27.3f ) return false;
		if ( vTime > 50.0f ) return false;
		return true;
	}

	private bool CheckSecondReviceTime(float vTime)
	{
		if ( vTime < 50.0f ) return false;
		if ( vTime > 60.0f ) return false;
		return true;
	}
		
	private void StartMoveCamera()
	{
		switch(mStartMoveKind)
		{
			case 1:
			{
				// The steps scale with deltaTime, so the easing does not depend on frame rate.
				// With the defaults, mMoveX rises 3.5 per second from 10.25 and stops growing once
				// it reaches 16.2, while mMoveZ falls 12.1 per second from 19.4.
				if ( mMoveX < 16.2f ) mMoveX += Time.deltaTime * MoveXBase;
				if ( mMoveY < 9.2f ) mMoveY += Time.deltaTime * MoveYBase;
				if ( mMoveZ > -23.7f ) mMoveZ -= Time.deltaTime * MoveZBase;


				if ( mCameraRotX < 15.2f ) mCameraRotX += Time.deltaTime * RotXBase;
				if ( mCameraRotY < -29.2f ) mCameraRotY += Time.deltaTime * RotYbase;

				if ( CheckReviseCameraEnd() == true ) mStartMoveKind = 0;
			}
			break;

			case 2:
			{
				// Phase 2 changes no offsets here. It only moves to phase 3 once the pose checks
				// pass, and phase 3 has no case.
				if ( CheckSecondReviseCamera() == true ) mStartMoveKind = 3;
			}
			break;
		}
	}

	/// <summary>
	/// All five thresholds must hold at the same time.
	/// </summary>
	private bool CheckReviseCameraEnd()
	{
		if ( mMoveX < 20.0f ) return false;

		if ( mCameraRotY > -90 ) return false;

		if ( mMoveZ > -29.5f ) return false;

		if ( mMoveY < 11.0f ) return false;

		if ( mCameraRotX < 14.2f ) return false;
		return true;
	}

	private bool CheckSecondReviseCamera()
	{
		if ( mCameraRotY > -90 ) return false;
		if ( mMoveZ < -2.5f ) return false;
		if ( mMoveY < 8.0f ) return false;
		if ( mCameraRotX < 16.2f ) return false;

		return true;
	}

#endregion

	/// <summary>
	/// Mirrors the field initializers. The camera X and Z are recomputed only after the dummy is
	/// moved back, so the offsets apply to its start position.
	/// </summary>
	public void Reset()
	{
		mMoveX = 10.25f;
		mMoveY = 3.6f;
		mMoveZ = 19.4f;
		mStartMoveKind = 0;
	
		mCameraRotY = -149.7f;
		mCameraRotX = 5.524569f;
		
		mCameraX = 0;
		mCameraY = 3.6f;
		mCameraZ = -295f;
		
		mCameraLookAtObj.transform.localPosition = new Vector3(mLookOjbData.InitPosX,mLookOjbData.InitPosY,mLookOjbData.InitPosZ);
		mCameraLookAtObj.transform.localRotation = Quaternion.Euler(mLookOjbData.InitRotX,mLookOjbData.InitRotY,mLookOjbData.InitRotZ);

		mCameraX = mCameraLookAtObj.transform.localPosition.x+mMoveX;
		mCameraZ = mCameraLookAtObj.transform.localPosition.z+mMoveZ;

		mCamera.transform.localPosition = new Vector3(mCameraX,mCameraY,mCameraZ);
		mCamera.transform.localRotation = Quaternion.Euler(mCameraRotX,mCameraRotY,0);

		mAniStatus.time = 0;
		mAniStatus.speed = 1f;
		mAni.Stop();
		mAni.enabled = false;

		mCamera.SetActive(true);
		mRePlayCamera.SetActive(false);
	}

	public void DoPlay()
	{
		mAni.enabled = true;
		mAni.Play();
	}

	public void DoRePlay()
	{
		mCamera.SetActive(false);
		mRePlayCamera.SetActive(true);
	}

	public void DoStop()
	{
		mAni.Stop();
		mAni.enabled = false;
	}

	/// <summary>
	/// Set by other code and read only in SetCameraPos.
	/// </summary>
	public bool StopFlag;
	private void CheckIsFinish()
	{
		if ( mAni.enabled == false) return;

		// The depth stop applies only in phase 2, so once phase 3 is reached the animation keeps
		// running.
		if ( mStartMoveKind != 2 ) return;

		if ( mCamera.transform.localPosition.z <= -302f )
		{
			DoStop();
		}
	}
}
