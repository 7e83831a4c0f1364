/*
 * Talks to the game's friend service, and to the live server for one player lookup. Each Request_
 * method is a coroutine that builds a GET URL with the local player's ID, a target ID and name, an
 * action word and an MD5 check value. It drives Tools.Poster, which fills a TResObject. It then
 * turns the reply text into an rFriendPacket, passes it to the callback and shows the message for
 * its result code. TResObject only carries one request's outcome and is cleared when the coroutine
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using LanmeLor.Memory;

/// <summary>
/// The constructor registers the instance in GameInfo.CommunityMgr and Free removes it, so only the
/// most recently built manager is reachable there.
/// </summary>
public class TCommunityMgr
{
    /// <summary>
    /// Holds the MonoBehaviour given to the constructor until Free releases it.
    /// </summary>
    MonoBehaviour mMono;

    /// <summary>
    /// Overwrites any manager already stored in GameInfo.CommunityMgr.
    /// </summary>
    public TCommunityMgr(MonoBehaviour vMono)
    {
        GameInfo.CommunityMgr = this;
        mMono = vMono;
    }

    /// <summary>
    /// Clears the global reference even if another instance had replaced this one after it was
    /// built.
    /// </summary>
    public void Free()
    {
        GameInfo.CommunityMgr = null;
        mMono = null;
    }

    /// <summary>
    /// Goes over the live connection rather than HTTP: the payload is just the four-byte player ID,
    /// sent through NetMgr with the two header bytes shown.
    /// </summary>
    public void Send_GetPlayerInfo(int vPlayerID)
    {
        ByteArrayBuffer xArrayBuffer = new ByteArrayBuffer();
        xArrayBuffer.WriteInt(vPlayerID);
        GameInfo.NetMgr.SendMessage((byte)254, (byte)2, xArrayBuffer);
    }

    /// <summary>
    /// Fetches the local player's friend list. Both PlayerID and ToPlayerID carry the local ID.
    /// Callers must run this through StartCoroutine, because nothing is sent until it is iterated.
    /// </summary>
    public IEnumerator Request_Friends(EVT_Friend vCallback)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        string xPlayerName = GameInfo.RoleMgr.NickName;
        // The check value is the player ID, the action word and a fixed suffix joined with no
        // separators, then hashed with ToMD5. For player 1234 and action Detail, the input begins
        // "1234Detail".
        string xStringHash = string.Format("{0}{1}{2}", xPlayerID, "Detail", "HASH_SALT_PLACEHOLDER");
        // The name is escaped so that spaces or ampersands cannot break the query string: "Ann
        // Lee" becomes "Ann%20Lee". A null name is sent as empty.
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, xPlayerID, System.Uri.EscapeDataString(xPlayerName ?? string.Empty), "Detail", xStringHash.ToMD5());
        // Steps through Poster by hand and yields each value it produces, so this coroutine waits
        // on the same requests Poster waits on. A null enumerator ends the loop at once and leaves
        // xObject at its defaults.
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        // If the request failed, the callback is never called and the only remaining step is
        // clearing xObject.
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            // The callback runs before the debug message. If it throws, the message is not shown
            // and Dispose is not reached.
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        // Dispose only resets the fields; the same object could be reused afterward.
        xObject.Dispose();
    }

    /// <summary>
    /// Same flow as Request_Friends with the action DetailQueue, used for pending confirmations;
    /// both IDs are the local player's.
    /// </summary>
    public IEnumerator Request_Confirms(EVT_Friend vCallback)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        string xPlayerName = GameInfo.RoleMgr.NickName;
        string xStringHash = string.Format("{0}{1}{2}", xPlayerID, "DetailQueue", "HASH_SALT_PLACEHOLDER");
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, xPlayerID, System.Uri.EscapeDataString(xPlayerName ?? string.Empty), "DetailQueue", xStringHash.ToMD5());
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        xObject.Dispose();
    }

    /// <summary>
    /// Same flow with the action Recruit; both IDs are again the local player's, and the name sent
    /// is the local nickname.
    /// </summary>
    public IEnumerator Request_Invites(EVT_Friend vCallback)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        string xPlayerName = GameInfo.RoleMgr.NickName;
        string xStringHash = string.Format("{0}{1}{2}", xPlayerID, "Recruit", "HASH_SALT_PLACEHOLDER");
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, xPlayerID, System.Uri.EscapeDataString(xPlayerName ?? string.Empty), "Recruit", xStringHash.ToMD5());
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        xObject.Dispose();
    }

    /// <summary>
    /// Sends a Request action from the local player to vPlayerID, naming the target vName. The
    /// callback is optional here. The hash is still built from the local player's ID.
    /// </summary>
    public IEnumerator Request_Add(int vPlayerID, string vName, EVT_Friend vCallback = null)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        string xStringHash = string.Format("{0}{1}{2}", xPlayerID, "Request", "HASH_SALT_PLACEHOLDER");
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, vPlayerID, System.Uri.EscapeDataString(vName ?? string.Empty), "Request", xStringHash.ToMD5());
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        xObject.Dispose();
    }

    /// <summary>
    /// Delete action aimed at vPlayerID. As with Request_Add, the check value uses the local
    /// player's ID and the action word.
    /// </summary>
    public IEnumerator Request_Del(int vPlayerID, string vName, EVT_Friend vCallback)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        string xStringHash = string.Format("{0}{1}{2}", xPlayerID, "Delete", "HASH_SALT_PLACEHOLDER");
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, vPlayerID, System.Uri.EscapeDataString(vName ?? string.Empty), "Delete", xStringHash.ToMD5());
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        xObject.Dispose();
    }

    /// <summary>
    /// Agree action. From here on, the check value is built from the target's ID, vPlayerID, not
    /// the local ID that PlayerID carries.
    /// </summary>
    public IEnumerator Request_Confirm(int vPlayerID, string vName, EVT_Friend vCallback)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        // For target 5678 the hash input begins "5678Agree", whoever the local player is.
        string xStringHash = string.Format("{0}{1}{2}", vPlayerID, "Agree", "HASH_SALT_PLACEHOLDER");
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, vPlayerID, System.Uri.EscapeDataString(vName ?? string.Empty), "Agree", xStringHash.ToMD5());
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        xObject.Dispose();
    }

    /// <summary>
    /// Reject action, hashed with the target's ID like Request_Confirm.
    /// </summary>
    public IEnumerator Request_Refuse(int vPlayerID, string vName, EVT_Friend vCallback)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        string xStringHash = string.Format("{0}{1}{2}", vPlayerID, "Reject", "HASH_SALT_PLACEHOLDER");
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, vPlayerID, System.Uri.EscapeDataString(vName ?? string.Empty), "Reject", xStringHash.ToMD5());
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        xObject.Dispose();
    }

    /// <summary>
    /// Send action to vPlayerID, with the same target-ID hash rule as Agree and Reject.
    /// </summary>
    public IEnumerator Request_Send(int vPlayerID, string vName, EVT_Friend vCallback)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        string xStringHash = string.Format("{0}{1}{2}", vPlayerID, "Send", "HASH_SALT_PLACEHOLDER");
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, vPlayerID, System.Uri.EscapeDataString(vName ?? string.Empty), "Send", xStringHash.ToMD5());
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        xObject.Dispose();
    }

    /// <summary>
    /// Get action on vPlayerID, with the target-ID hash. The reply goes through the same
    /// deserialize, callback and message steps as every other request.
    /// </summary>
    public IEnumerator Request_Get(int vPlayerID, string vName, EVT_Friend vCallback)
    {
        TResObject xObject = new TResObject();
        string xWebServerIP = GameInfo.GameMgr.GetWebServerIP();
        int xPlayerID = GameInfo.RoleMgr.PlayerID;
        string xStringHash = string.Format("{0}{1}{2}", vPlayerID, "Get", "HASH_SALT_PLACEHOLDER");
        string xFullUrl = string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", xWebServerIP, xPlayerID, vPlayerID, System.Uri.EscapeDataString(vName ?? string.Empty), "Get", xStringHash.ToMD5());
        for (IEnumerator mEnumerator = Tools.Poster(xFullUrl, xObject); mEnumerator != null && mEnumerator.MoveNext();) { yield return mEnumerator.Current; }
        if (!xObject.IsErr)
        {
            rFriendPacket xFriendPacket = Tools.DeserializeObject<rFriendPacket>(xObject.Text);
            if (vCallback != null) vCallback(xFriendPacket);
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[xFriendPacket.Result.Result]));
        }
        xObject.Dispose();
    }
}

/// <summary>
/// Shared result holder that a loader or poster fills and the caller reads: an error flag, loaded
/// objects, a WWW handle, raw bytes and text. It starts and is reset to the same empty state.
/// </summary>
public class TResObject : System.IDisposable
{
    bool mIsErr;
    Object mObject;
    Object[] mObjects;
    WWW mBundle;
    byte[] mData;
    string mText = string.Empty;

    /// <summary>
    /// Plain pass-through properties; nothing checks or links the values, so a writer can set IsErr
    /// and Text together.
    /// </summary>
    public bool IsErr { get { return mIsErr; } set { mIsErr = value; } }
    public Object Obj { get { return mObject; } set { mObject = value; } }
    public Object[] Objs { get { return mObjects; } set { mObjects = value; } }
    public WWW Bundle { get { return mBundle; } set { mBundle = value; } }
    public byte[] Data { get { return mData; } set { mData = value; } }
    public string Text { get { return mText; } set { mText = value; } }
    /// <summary>
    /// Reads and writes the name of Obj directly, so Obj must be set before Name is used or a
    /// NullReferenceException follows.
    /// </summary>
    public string Name { get { return mObject.name; } set { mObject.name = value; } }

    /// <summary>
    /// Sets every field to the same state Clear produces; Text starts as an empty string rather
    /// than null, so a caller can read it without a null check.
    /// </summary>
    public TResObject()
    {
        mIsErr = false;
        mObject = null;
        mObjects = null;
        mBundle = null;
        mData = null;
        mText = string.Empty;
        return;
    }

    /// <summary>
    /// Drops references only; it does not release the WWW handle or any loaded object, which stay
    /// with whoever else still holds them.
    /// </summary>
    public void Clear()
    {
        mIsErr = false;
        mObject = null;
        mObjects = null;
        mBundle = null;
        mData = null;
        mText = string.Empty;
    }

    /// <summary>
    /// Implements IDisposable by calling Clear, so a using block or an explicit Dispose leaves the
    /// object empty and ready for reuse.
    /// </summary>
    public void Dispose()
    {
        Clear();
        return;
    }
}
