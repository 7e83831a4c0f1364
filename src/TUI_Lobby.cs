/*
 * Enters the lobby without loading a panel of its own, finishing BuildUI in one pass. It sends the
 * map-entry packet and clears the first-login flag unless IOSCheck is set. It then starts the
 * phone-auth coroutine without waiting, opens the store point if both checks pass, and calls
 * Send_Get_OD_Data with 35.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class TUI_Lobby : TUI_Base
{ 
    public TUI_Lobby(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }

    // 빌드
    public override IEnumerator BuildUI(TShell vShell)
    { 
        mShell = vShell;

        // Login에서 롸딩 스크린을 쓰기 때문에 처리 안함
        if (mUIMgr.GetUI(eUI.Login) as TUI_Login != null)
        {
            mUIMgr.ShowLoading(mShell, false); 
        }
        else
        {
            mUIMgr.ShowLoading(mShell, true);
        }

        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        
        Send_Map();

        if (GameInfo.ClientSW.IOSCheck == false)
        {
            CheckFirstLogin();
        }
        
        GameInfo.CoroutineMgr.StartCoroutine(GameInfo.RoleMgr.GetPhoneAuth(), null);

        OpenStorePoint();

        GameInfo.ProtocolMgr.Send_Get_OD_Data(35);

        yield break;
    }

    void Send_Map()
    {
        ByteArrayBuffer lBuffer = new ByteArrayBuffer();

        // 맵 입차 패킷을 보낸다.
        GameInfo.NetMgr.SendMessage((byte)14, (byte)2, lBuffer);
    }

    void CheckFirstLogin()
    {
        if (GameInfo.RoleMgr != null)
        {
            if (GameInfo.RoleMgr.IsFirstLogin == true)
            {
                GameInfo.RoleMgr.IsFirstLogin = false;
            }
        } 
    }

    void OpenNews()
    {
        GameInfo.UIMgr.OpenUI(eUI.News);
    }
    
    void OpenStorePoint()
    {
        // Both checks must pass; if either fails, the method returns without opening anything.
        if (GameInfo.GameMgr.CheckStorePoint() == false)
        {
            return;
        }

        if (GameInfo.GameMgr.CheckClientStorePoint() == false)
        {
            return;
        }

        GameInfo.GameMgr.OpenStorePoint(1);
    }
    
    void OpenAuthPhone()
    {
        if (GameInfo.RoleMgr != null)
        {
            // Prompts only at level exactly 6 with the ask flag set and no existing authorization,
            // then clears the flag either way.
            if (GameInfo.RoleMgr.IsAskPhoneAuth == true && GameInfo.RoleMgr.LV == 6)
            {
                if (Const_Common.CheckIsPhoneAuth() == false)
                {
                    Const_Common.AskPhoneAuth();
                }
            }

            GameInfo.RoleMgr.IsAskPhoneAuth = false;
        }
    }
}
