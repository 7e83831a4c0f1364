/*
 * Counts a shown number down once per real-time second. Update gathers unscaled frame time, and
 * once more than a second has built up it starts DoTimeReciprocalEffect. That step takes off the
 * whole seconds, redraws through Value, plays a sound and pulses the scale in the last few
 * seconds, and ends the countdown at zero.
 */
using UnityEngine;
using System.Collections;

public class OUICountDownNum : OUINum {
	
	private float mCtDownDelay;
	private float mRealTick = 0;
	private float mCalcSecond=0;
	private float mBeforeTick;
	private bool mIsCountDown = false;
	public TAudio mAud_CountDown;
	
	// Update is called once per frame
	void Update () {
		Update_CountDown();
	}

	public void SetCountDown( float vSec )
	{
		mCtDownDelay = vSec;
		mCalcSecond = 0;
		mBeforeTick = Time.realtimeSinceStartup;
		Value = (int)mCtDownDelay;
		mIsCountDown = true;
	}
	void Update_CountDown()
	{
		mRealTick	= Time.realtimeSinceStartup - mBeforeTick;
		mBeforeTick	= Time.realtimeSinceStartup;
		
		if ( !mIsCountDown)
			return;

		if(mCtDownDelay != -1){
		if ( mCalcSecond <= 1 )
		{
			mCalcSecond += mRealTick;
		}
		else
		{
			if(mCtDownDelay != -1){
				StartCoroutine(DoTimeReciprocalEffect());
			}
		}
		}
	}

	private IEnumerator DoTimeReciprocalEffect()
	{
		// Runs at once inside StartCoroutine up to the first yield, so mCalcSecond is reset before
		// the next Update and one step starts per second; e.g. 1.02 s gathered takes off 1 and
		// drops the 0.02 s rest.
		mCtDownDelay -= (int)mCalcSecond;
		Value = (int)mCtDownDelay;
		mCalcSecond = 0;
		
		if(mCtDownDelay <= 0)
		{
			// -1 marks the end, so Update starts no more steps; the 0 was already drawn above.
			mCtDownDelay = -1;
		}

		if(mCtDownDelay <= 3)
		{
			//跳數字的地方
			if(mAud_CountDown != null){
				mAud_CountDown.Play();
			}
			
			TweenScale.Begin(transform.gameObject,0.2f,new Vector3(3,3,3));
			yield return new WaitForSeconds(0.2f);
			TweenScale.Begin(transform.gameObject,0.2f,new Vector3(1,1,1));
			yield return new WaitForSeconds(0.2f);
		}
		
		if (mCtDownDelay == -1)
		{
			mIsCountDown = false;
			mCtDownDelay = -1;
			mCalcSecond=0;
			this.transform.localScale = new Vector3(1,1,1);
		}
	}
}
