using System.Collections;

/// <summary>
/// Video tables of the new hero screen: the story chances (Data_HeroVideoProb) and the video rows
/// (Data_HeroVideoData) that TUI_NewHeroSlot loads into the data manager. ONewHeroMovie asks it
/// which story and which video to play; with no table loaded every lookup finds nothing.
/// </summary>
public class TNewMovie
{
    private ONewHeroMovie mOwner;
    private Data_HeroVideoProb mVideoProb;
    private Data_HeroVideoData mVideoData;

    public TNewMovie(ONewHeroMovie vOwner)
    {
        mOwner = vOwner;
    }

    /// <summary>
    /// Waits until the screen has put both tables in the data manager, then keeps them.
    /// </summary>
    public IEnumerator LoadData()
    {
        while (GameInfo.DataMgr != null &&
               (GameInfo.DataMgr.Data_HeroVideoProb == null || GameInfo.DataMgr.Data_HeroVideoData == null))
        {
            yield return null;
        }
        if (GameInfo.DataMgr == null)
        {
            yield break;
        }
        mVideoProb = GameInfo.DataMgr.Data_HeroVideoProb;
        mVideoData = GameInfo.DataMgr.Data_HeroVideoData;
    }

    public void Free()
    {
        mOwner = null;
        mVideoProb = null;
        mVideoData = null;
    }

    public rHeroVideoData GetVideoDataByID(ushort vVideoID)
    {
        if (mVideoData == null)
        {
            return default(rHeroVideoData);
        }
        return mVideoData.GetDataByKey(vVideoID);
    }

    public rHeroVideoData GetVideoDataByStory(byte vStoryID, eNewHeroMode vMode, byte vStatus1, byte vStatus2)
    {
        if (mVideoData == null)
        {
            return default(rHeroVideoData);
        }
        return mVideoData.GetVideoData(vStoryID, (byte)vMode, vStatus1, vStatus2);
    }

    public ushort GetVideoID(int vRateIndex, byte vStoryID, byte vOrigin)
    {
        if (mVideoData == null)
        {
            return 0;
        }
        return mVideoData.GetVideoID(vRateIndex, vStoryID, vOrigin);
    }

    public rHeroVideoData GetFixVideoData(ushort vID, eNewHeroPrize vPrize, eNewHeroScene vScene, byte vStory)
    {
        if (mVideoData == null)
        {
            return default(rHeroVideoData);
        }
        return mVideoData.GetFixVideoData(vID, (byte)vPrize, (byte)vScene, vStory);
    }

    public byte GetVideoStoryID(eNewHeroMode vMode, eNewHeroScene vScene, byte vStatus1, byte vStatus2, eNewHeroEnding vEnding, eNewHeroMode vNextMode)
    {
        if (mVideoProb == null)
        {
            return 0;
        }
        return mVideoProb.GetStoryID((byte)vMode, (byte)vScene, vStatus1, vStatus2, (byte)vEnding, (byte)vNextMode);
    }

    public byte GetVideoCycle(eNewHeroMode vMode, eNewHeroScene vScene, byte vStoryID)
    {
        if (mVideoProb == null)
        {
            return 0;
        }
        return mVideoProb.GetCycle((byte)vMode, (byte)vScene, vStoryID);
    }
}
