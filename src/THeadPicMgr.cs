/*
 * Holds the picture textures used for players in the lobby: downloaded head pictures, a
 * placeholder head, avatars, level outlines and backgrounds, badges and a system banker image. The
 * local player's downloaded picture sits in its own slot, while other players' pictures go into a
 * list capped at MAX_HEADPICNUM that drops its oldest entry. Each local loader is a coroutine that
 * builds a folder path under Application.persistentDataPath from GameInfo.LangPath, waits for
 * GameInfo.DataMgr to fill a TResObject, then keeps the result. The getters assume the matching
 * loader has finished. The constructor registers the instance in GameInfo.HeadPicMgr, and Free
 * unregisters it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class THeadPicMgr
{
    const int MAX_HEADPICNUM = 20;

    MonoBehaviour mMono;

    /// <summary>
    /// Head pictures of players other than the local one, oldest first; AddData appends to the end
    /// and ClearData removes from the front.
    /// </summary>
    List<rHeadPicData> mHeadPicList;

    /// <summary>
    /// The local player's head picture, kept apart from the capped list so eviction never removes
    /// it.
    /// </summary>
    rHeadPicData mPlayerHeadPic;

    Texture2D mNoHeadPic;

    List<Texture> mActTexture;

    List<Texture> mOutlineTexture;

    List<Texture> mBackgroundTexture;

    /// <summary>
    /// There are persistent images
    /// </summary>
    List<Texture> mBagesTexture;

    Texture mSystemTexture;


    public THeadPicMgr(MonoBehaviour vMono)
    {
        mMono = vMono;
        GameInfo.HeadPicMgr = this;

        if (mHeadPicList != null)
        {
            mHeadPicList.Clear();
        }
        else
        {
            mHeadPicList = new List<rHeadPicData>();
        }

        mPlayerHeadPic = new rHeadPicData();
    }

    public void Free()
    {
        mMono = null;
        GameInfo.HeadPicMgr = null;

        mNoHeadPic = null;
        mActTexture = null;
        mOutlineTexture = null;
        mSystemTexture = null;

        mBackgroundTexture = null;
        mBagesTexture = null;

        if (mHeadPicList != null)
        {
            mHeadPicList.Clear();
            mHeadPicList = null;
        }
    }

    /// <summary>
    /// load local NoHead.png.
    /// </summary>
    /// <returns></returns>
    const string RES_PATH = "Lobby/Mats/";
    const string RES_HERD = "Mat_Head";
    /// <summary>
    /// Reloads on every call with no cache check, and stores the result even when the cast gives
    /// null, in which case GetNoHeadPic then returns null.
    /// </summary>
    public IEnumerator LoadNoHead()
    {
        TResObject vObject = new TResObject();
        string vStr = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + RES_PATH;
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vStr, RES_HERD, "NoHead", vObject));

        mNoHeadPic = vObject.Obj as Texture2D;

        vObject.Dispose();
    }


    /// <summary>
    /// Add mHeadPicList and limit MAX_HEADPICNUM = 20
    /// </summary>
    /// <param name="vPlayerID"></param>
    /// <param name="vTexture2D"></param>
    public void AddData(int vPlayerID, Texture2D vTexture2D)
    {
        // Example: with 20 other players cached, adding a 21st makes Count 21, so ClearData
        // removes the entry at index 0 and 20 remain. Adding an ID that is already cached appends
        // a second entry, and lookups return the earlier one.
        rHeadPicData vData = new rHeadPicData(vPlayerID, vTexture2D);



        if (CheckPlayerID(vPlayerID))
        {
            mPlayerHeadPic = vData;
        }
        else
        {
            mHeadPicList.Add(vData);
            if (mHeadPicList.Count > MAX_HEADPICNUM)
            {
                ClearData();
            }
        }

    }

    /// <summary>
    /// 清掉最舊的一筆，使 cache 不超過 MAX_HEADPICNUM
    /// </summary>
    public void ClearData()
    {
        // Throws if the list is empty, since RemoveAt(0) needs an element.
        // Resources.UnloadUnusedAssets then lets Unity release the removed texture once nothing
        // else references it.
        mHeadPicList.RemoveAt(0);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Check head pic is existed or not
    /// </summary>
    /// <param name="vPlayerID"></param>
    /// <returns></returns>
    public bool CheckHeadPic(int vPlayerID)
    {
        // For the local player, the stored slot counts only if its PlayerID matches; otherwise the
        // search falls through to the list.
        if (CheckPlayerID(vPlayerID))
        {
            if (mPlayerHeadPic.PlayerID == vPlayerID)
            {
                return true;
            }
        }


        for (int i = 0; i < mHeadPicList.Count; i++)
        {
            if (mHeadPicList[i].PlayerID == vPlayerID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Check this player id is this device or not.
    /// </summary>
    /// <param name="vPlayerID"></param>
    /// <returns></returns>
    private bool CheckPlayerID(int vPlayerID)
    {
        // Compares against the ID in GameInfo.RoleMgr.Base, so the result follows whichever role
        // is current when the call is made.
        if (GameInfo.RoleMgr.Base.PlayerID == vPlayerID)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Get no head picture (use local resource).
    /// </summary>
    /// <returns></returns>
    public Texture2D GetNoHeadPic()
    {
        if (mNoHeadPic != null)
        {
            return mNoHeadPic;
        }
        return null;
    }

    /// <summary>
    /// Get cached head picture.
    /// </summary>
    /// <param name="vPlayerID"></param>
    /// <returns></returns>
    public Texture2D GetPlayerHeadPic(int vPlayerID)
    {
        // The local player is answered only from the single slot and never from the list, and the
        // slot's own PlayerID is not checked as it is in CheckHeadPic.
        if (CheckPlayerID(vPlayerID))
        {
            if (GameInfo.RoleMgr.Base.PlayerID == vPlayerID)
            {
                return mPlayerHeadPic.HeadPic;
            }
        }
        else
        {
            for (int i = 0; i < mHeadPicList.Count; i++)
            {
                rHeadPicData vData = mHeadPicList[i];

                if (vData.PlayerID == vPlayerID)
                {
                    return vData.HeadPic;
                }
            }
        }

        return null;
    }

    protected const string HEAD_PATH = "http://{0}/DC_Slot/Pic/{1}.png?Time={2}";

    /// <summary>
    /// 不代表一定會讀取到。
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoadWebHeadPic(int vPlayerID)
    {
        // Putting Time.realtimeSinceStartup in the query makes each request's URL different, so a
        // cached response is not reused.
        string vStr = string.Format(HEAD_PATH, GameInfo.GameMgr.GetWebServerIP(), vPlayerID, Time.realtimeSinceStartup);
        WWW vHeadData = new WWW(vStr);

        yield return vHeadData;

        // On any download error nothing is cached, so a caller should check CheckHeadPic or
        // GetPlayerHeadPic afterwards instead of assuming success.
        if (vHeadData.error == null)
        {
            AddData(vPlayerID, vHeadData.texture);
        }
    }


    /// <summary>
    /// Load system banker 1
    /// </summary>
    /// <returns></returns>
    const string RES_SYSTEM = "Mat_SystemBanker";
    public IEnumerator LoadSystemBanker()
    {
        if (mSystemTexture == null)
        {
            TResObject vObject = new TResObject();
            string vStr = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + RES_PATH;
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vStr, RES_SYSTEM, "SystemBanker", vObject));

            // The field is set only on a non-null result, so a failed load is retried on the next
            // call.
            if (vObject.Obj != null)
            {
                mSystemTexture = vObject.Obj as Texture;
            }
            vObject.Dispose();
            vObject = null;
        }
    }

    /// <summary>
    /// <para>Load avatar PNG.</para>
    /// </summary>
    /// <returns></returns>
    const string RES_AVATAR = "Mat_Avatar";
    public IEnumerator LoadAllAvatar()
    {
        if (mActTexture == null)
        {
            TResObject vObject = new TResObject();
            string vStr = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + RES_PATH;
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vStr, RES_AVATAR, vObject));

            // If nothing loads, mActTexture stays null and the next call tries again.
            if (vObject.Objs.Length > 0)
            {
                mActTexture = new List<Texture>();
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    Texture vTexture = vObject.Objs[i] as Texture;
                    mActTexture.Add(vTexture);
                }

                // Rotates the list left by half its length; each pass adds one item and removes
                // one, so Count stays fixed. Example: [a,b,c,d,e,f] runs three passes and becomes
                // [d,e,f,a,b,c]; with five items, two passes turn [a,b,c,d,e] into [c,d,e,a,b].
                for (int i = 0; i < mActTexture.Count / 2; i++)
                {
                    mActTexture.Add(mActTexture[0]);
                    mActTexture.RemoveAt(0);
                }
            }
            vObject.Dispose();
            vObject = null;
        }
    }

    public Texture GetPlayerAvatarPic(int vPicID)
    {
        // The byte cast keeps only the low eight bits, so 300 becomes 44 before
        // Const_Common.PicNumber maps it. This requires LoadAllAvatar to have filled mActTexture.
        vPicID = Const_Common.PicNumber((byte)vPicID);

        // An index past the end is logged through GameInfo.DebugMgr and yields null rather than an
        // exception.
        if (vPicID >= mActTexture.Count)
        {
            GameInfo.DebugMgr.AddMsg("PicID is Error:" + vPicID.ToString());
            return null;
        }

        return mActTexture[vPicID];
    }


    /// <summary>
    /// <para>load Mat_SymbolOutline_back_L_normal999.png &amp; Mat_SymbolOutline_normal999.png .</para>
    /// </summary>
    /// <returns></returns>
    const string RES_OUTLINE = "Mat_SymbolOutline";
    public IEnumerator LoadAll_Outline_Background()
    {
        // Both lists are rebuilt together when either is missing, since one load supplies both.
        if (mBackgroundTexture == null || mOutlineTexture == null)
        {
            TResObject vObject = new TResObject();
            string vStr = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + RES_PATH;
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vStr, RES_OUTLINE, vObject));

            if (vObject.Objs.Length > 0)
            {
                mBackgroundTexture = new List<Texture>();
                mOutlineTexture = new List<Texture>();
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    Texture vTexture = vObject.Objs[i] as Texture;
                    // Contains is case-sensitive, so only names with lowercase "back" go to the
                    // background list. Every other texture counts as an outline, and both lists
                    // keep load order.
                    if (vTexture.name.Contains("back"))
                    {
                        mBackgroundTexture.Add(vTexture);
                    }
                    else
                    {
                        mOutlineTexture.Add(vTexture);
                    }
                }
            }

            vObject.Dispose();
            vObject = null;

        }
    }

    /// <summary>
    /// Levels are 1-based: level 1 reads index 0, and level 0 or a level above the list length
    /// throws.
    /// </summary>
    public Texture GetPlayerAvatarBG(int vLevel)
    {
        return mBackgroundTexture[vLevel - 1];
    }

    public Texture GetPlayerAvatarOutline(int vLevel)
    {
        return mOutlineTexture[vLevel - 1];
    }



    const string RES_BAGES = "Mat_Badges";
    /// <summary>
    /// 其實是7個永久勳章
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoadAllBage()
    {
        if (mBagesTexture == null)
        {
            TResObject vObject = new TResObject();
            string vStr = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + RES_PATH;
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vStr, RES_BAGES, vObject));

            if (vObject.Objs.Length > 0)
            {
                mBagesTexture = new List<Texture>();

                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    Texture vTexture = vObject.Objs[i] as Texture;
                    mBagesTexture.Add(vTexture);
                }
            }
            vObject.Dispose();
            vObject = null;
        }
    }

    /// <summary>
    /// Uses the same 1-based indexing as the outline and background getters, and requires
    /// LoadAllBage to have filled the list.
    /// </summary>
    public Texture GetPlayerBage(int vLevel)
    {
        return mBagesTexture[vLevel - 1];
    }

    public Texture GetSystemBankerPic()
    {
        return mSystemTexture;
    }
}
