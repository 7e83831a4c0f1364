/*
 * Keeps a registry of TAudio entries and applies global music and sound switches and volumes to
 * them. The constructor registers the manager through GameInfo.AudioMgr and seeds the list with a
 * None-kind entry that has no object. Add and Del then grow and shrink the list. Setting IsMusic,
 * IsSound, MusicVolum or AudioVolum stores the value and walks the entries of the matching kind,
 * so entries added later are untouched until a setter runs again. Free clears the GameInfo
 * reference, frees entries newest-first and drops the list, after which the manager can no longer
 * be used.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 管理音频资源
/// </summary>
public class TAudioMgr
{
	private MonoBehaviour mMono;
	private List<TAudio> mList;

	private bool mIsMusic = true;
	public bool IsMusic { set { SetIsMusic(value); } get { return mIsMusic; } }

	private bool mIsSound = true;
	public bool IsSound { set { SetIsSound(value); } get { return mIsSound; } }


	private double mMusicVolum = 0.5;
	public double MusicVolum { set { SetMusicVolum(value); } get { return mMusicVolum; } }

	private double mAudioVolum = 0.5;
	public double AudioVolum { set { SetAudioVolum(value); } get { return mAudioVolum; } }
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public TAudioMgr( MonoBehaviour vMono )
	{
		GameInfo.AudioMgr = this;
		
		mMono = vMono;
		mList = new List<TAudio>();

		// Entry 0 has kind None, so the kind filters in every setter skip it.
		mList.Add( new TAudio( this, eAudio.None, null));	//空對象
	}

	/// <summary>
	/// 释放资源
	/// </summary>
	public void Free()
	{
		GameInfo.AudioMgr = null;

		mMono = null;
		
		for (int i = mList.Count - 1; i >= 0; i--)
		{
			mList[i].Free();
		}
		mList.Clear();
		mList = null;
	}

	/// <summary>
	/// 设置声音开关
	/// </summary>
	private void SetIsMusic( bool vIsMusic )
	{
		mIsMusic = vIsMusic;

		for (int i = 0; i < mList.Count; i++)
		{
			if (mList[i].Kind == eAudio.Music)
			{
				if ( vIsMusic )
					mList[i].Play();
				else
					mList[i].Stop();
			}
		}
	}

	/// <summary>
	/// 设置声音开关
	/// </summary>
	private void SetIsSound( bool vIsSound )
	{
		mIsSound = vIsSound;

		for (int i = 0; i < mList.Count; i++)
		{
			if (mList[i].Kind == eAudio.Sound)
			{
				// Only switching off has an effect here, so setting IsSound back to true restarts
				// no sound entry, unlike IsMusic.
				if ( !vIsSound )
					mList[i].Stop();
			}
		}
	}

	/// <summary>
	/// 设置音乐音量
	/// </summary>
	private void SetMusicVolum( double vVolum )
	{
		mMusicVolum = vVolum;

		for (int i = 0; i < mList.Count; i++)
		{
			if (mList[i].Kind == eAudio.Music)
			{
				// Entries whose Audio is null are skipped. The double is narrowed to float, so 0.5
				// becomes 0.5f.
				if (mList[i].Audio != null)
					mList[i].Audio.volume = (float)vVolum;
			}
		}
	}

	/// <summary>
	/// 设置声音音量
	/// </summary>
	private void SetAudioVolum( double vVolum )
	{
		mAudioVolum = vVolum;

		for (int i = 0; i < mList.Count; i++)
		{
			if (mList[i].Kind == eAudio.Sound)
			{
				if (mList[i].Audio != null)
					mList[i].Audio.volume = (float)vVolum;
			}
		}
	}

	/// <summary>
	/// 添加
	/// </summary>
	public TAudio Add( GameObject vObject, eAudio vKind )
	{
		// A null object registers nothing and returns null, so callers must check the result.
		if ( vObject == null )
			return null;
		TAudio xAudio = new TAudio( this, vKind, vObject );
		mList.Add( xAudio );
		return xAudio;
	}

	/// <summary>
	/// 删除
	/// </summary>
	public void Del( TAudio vAudio )
	{
		mList.Remove( vAudio );
	}
}
