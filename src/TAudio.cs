using UnityEngine;

/// <summary>
/// The AudioSource of one object, registered with TAudioMgr as music or sound so the
/// music/sound switches and volumes reach it.
/// </summary>
public class TAudio
{
	private TAudioMgr mAudioMgr;
	private eAudio mKind;
	private AudioSource mAudio;

	public eAudio Kind { get { return mKind; } }
	public AudioSource Audio { get { return mAudio; } }

	public AudioClip clip { set { if (mAudio != null) mAudio.clip = value; } get { return (mAudio != null) ? mAudio.clip : null; } }
	public bool loop { set { if (mAudio != null) mAudio.loop = value; } get { return (mAudio != null) && mAudio.loop; } }
	public bool playOnAwake { set { if (mAudio != null) mAudio.playOnAwake = value; } get { return (mAudio != null) && mAudio.playOnAwake; } }
	public bool isPlaying { get { return (mAudio != null) && mAudio.isPlaying; } }

	/// <summary>
	/// 构造函数: uses the object's own AudioSource (a prefab's carries its clip) or adds one,
	/// at the manager's volume for the kind. A null object gives an entry that plays nothing.
	/// </summary>
	public TAudio( TAudioMgr vAudioMgr, eAudio vKind, GameObject vObject )
	{
		mAudioMgr = vAudioMgr;
		mKind = vKind;
		mAudio = null;

		if ( vObject == null )
			return;
		mAudio = vObject.GetComponent<AudioSource>();
		if ( mAudio == null )
			mAudio = vObject.AddComponent<AudioSource>();
		if ( vKind == eAudio.Music )
			mAudio.volume = (float)vAudioMgr.MusicVolum;
		else if ( vKind == eAudio.Sound )
			mAudio.volume = (float)vAudioMgr.AudioVolum;
	}

	/// <summary>
	/// 释放资源: stops and leaves the manager; the AudioSource stays on its object.
	/// </summary>
	public void Free()
	{
		Stop();
		if (mAudioMgr != null)
			mAudioMgr.Del( this );
		mAudioMgr = null;
		mAudio = null;
	}

	/// <summary>
	/// 播放, only while the manager's switch for this kind is on.
	/// </summary>
	public void Play()
	{
		if ( mAudio == null || !CheckCanPlay() )
			return;
		mAudio.Play();
	}

	/// <summary>
	/// Plays the clip once more on top of what is playing, e.g. a coin sound per coin.
	/// </summary>
	public void PlayOneShot()
	{
		if ( mAudio == null || mAudio.clip == null || !CheckCanPlay() )
			return;
		mAudio.PlayOneShot( mAudio.clip );
	}

	public void Stop()
	{
		if ( mAudio != null )
			mAudio.Stop();
	}

	private bool CheckCanPlay()
	{
		if ( mAudioMgr == null )
			return false;
		switch ( mKind )
		{
			case eAudio.Music: return mAudioMgr.IsMusic;
			case eAudio.Sound: return mAudioMgr.IsSound;
			default: return false;
		}
	}
}
