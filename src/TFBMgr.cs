/*
 * Wraps the Facebook Unity SDK: the constructor registers the instance as GameInfo.FBMgr and
 * starts FB.Init, and Free clears that registration. Login requests email and friend read
 * permissions when no session exists. With an existing session, it sends the stored UserID and
 * Token to the role manager and starts a Facebook-type connection, so those values must be set
 * first.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;

public class TFBMgr
{
    private MonoBehaviour mMono;


    private Texture mProfileIcon;

    private string mUserID;
    private string mToken;

    public bool IsLoggedIn { get { return FB.IsLoggedIn; } }
    public string AppID { get { return FB.AppId; } }

    public string UserID { get { return mUserID; } set { mUserID = value; } }
    public string Token { get { return mToken; } set { mToken = value; } }

    public TFBMgr(MonoBehaviour vMono)
    {
        GameInfo.FBMgr = this;
        mMono = vMono;

        Init();
    }

    public void Free()
    {
        GameInfo.FBMgr = null;
        mMono = null;

        mProfileIcon = null;
    }

    public void Init()
    {
        //初始化完成执行函数，跟官方对接的参数（第一个参数无法改，第二个参数可自定义）
        FB.Init(Event_Init);
    }

    public void Login(FacebookDelegate<ILoginResult> callback = null)
    {
        if (!FB.IsLoggedIn)
        {
            List<string> aPermissions = new List<string>();
            aPermissions.Add("email");
            aPermissions.Add("user_friends");
            // Nothing here stores the user ID or token from the result; the callback receives it.
            FB.LogInWithReadPermissions(aPermissions, callback);
        }
        else
        {
            GameInfo.RoleMgr.Account = GameInfo.FBMgr.UserID;
            GameInfo.RoleMgr.Password = GameInfo.FBMgr.Token;
            GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, eLoginType.FACEBOOK);
        }
    }

    public void Logout()
    {
        FB.LogOut();
    }

    /// <summary>
    /// Passed to FB.Init as its completion handler; it does nothing.
    /// </summary>
    private void Event_Init()
    {
    }
}
