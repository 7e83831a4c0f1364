/*
 * Handles push-notification registration and reports the device token to the web server.
 * RegistrationSucceeded stores the registration ID on GameInfo.RoleMgr.RegistrationId, and
 * Request_Token later reads that same property, so the two share state through it. The other
 * callbacks only log or do nothing. Request_Token is a coroutine: it builds a signed GET URL,
 * waits on a posting coroutine, and logs the token when no error comes back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 推播管理類
/// </summary>
public class GCMMgr : MonoBehaviour
{
    public static void Start()
    {
    }

    public static void OnDestroy()
    {
    }

    private static void ReceivedNotification(Dictionary<String, object> vdict)
    {
        Debug.Log("notificationReceivedEvent");
    }

    private static void RegistrationSucceeded(String vRegistrationID)
    {
        Debug.Log("registrationSucceededEvent: " + vRegistrationID);
        // Request_Token sends this stored value as its token, so it must be set before that
        // coroutine runs or the previous value is sent.
        GameInfo.RoleMgr.RegistrationId = vRegistrationID;
    }

    private static void RegistrationFailed(String vError)
    {
        Debug.Log("unregistrationFailedEvent: " + vError);
    }

    private static void UnRegistrationSucceeded()
    {
        Debug.Log("UnregistrationSucceededEvent");
    }

    private static void UnRegistrationFailed(String vError)
    {
        Debug.Log("registrationFailedEvent: " + vError);
    }

    public static void Register()
    {
        GameInfo.DebugMsg("Login In");
    }

    public static void Unregister()
    {
    }
    /// <summary>
    /// 傳送推播Token至伺服器
    /// </summary>
    /// <param name="vPlayerID">玩家ID</param>
    /// <returns></returns>
    public static IEnumerator Request_Token(Int32 vPlayerID)
    {
        TResObject vObject = new TResObject();
        String vServerIP = GameInfo.GameMgr.GetWebServerIP();
        String vToken = GameInfo.RoleMgr.RegistrationId;
        // The four parts are joined with no separators, so their order alone decides the signed
        // text and the hash.
        String vHashTxt = String.Format("{0}{1}{2}{3}", VersionInfo.LOGINMODE, vPlayerID, vToken, "<PUSH_HASH_SALT>");

        // The MD5 digest is lowercased before it goes into the query string.
        String vHash = vHashTxt.ToMD5().ToLower();

        String strPostData = String.Format(
            "http://{0}/DC_Slot/PushNew.aspx?Kind={1}&PlayerID={2}&Token={3}&Hash={4}",
            vServerIP,
            VersionInfo.LOGINMODE,
            vPlayerID,
            vToken,
            vHash
        );

        // Execution resumes only after the posting coroutine ends, so the IsErr check below sees
        // the finished result.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(strPostData, vObject));
        if (!vObject.IsErr)
            GameInfo.DebugMsg("Send Token: " + vToken);
        // Dispose runs whether the request failed or not.
        vObject.Dispose();
    }

    private static void IOSRegistrationSucceeded(String deviceToken)
    {
    }

    private static void IOSRegistrationFailed(String error)
    {
    }
}
