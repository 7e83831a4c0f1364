/*
 * Keeps one game-server socket connection and a status machine driven by a per-frame Update, which
 * polls received data, checks deadlines once a second and sends pings. Outgoing messages go
 * through the private SendMessage, which assigns serial numbers, remembers one pending request in
 * mTmpMsg and, unless the (main, sub) pair is exempt, sets OrderWait with a five-second deadline.
 * A matching answer reported by DoProtocolAnalyzer clears that record and returns status to
 * Normal, while DoConnect either resends it or starts login. Deadlines passed in Update_Status
 * trigger silent reconnects, then relogin prompts, all sharing state through GameInfo.
 */
using System;
using System.Collections.Generic;
using LanmeLor.Memory;
using LanmeLor.SocketTool;
using UnityEngine;

public class TNetMgr
{
    private SockectClient mSocket;
    /// <summary>
    /// Holds one of the TNetStatus constants; Update_Status picks its action from it, and
    /// SendMessage and DoProtocolAnalyzer move it between OrderWait and Normal.
    /// </summary>
    private int mStatus;
    private eLoginType mLoginType;
    /// <summary>
    /// Exempt (main, sub) pairs. The one-argument CheckProtocol matches on main number only, so one
    /// listed pair exempts every sub of that main from being recorded in mTmpMsg; the two-argument
    /// form exempts only exact pairs from OrderWait.
    /// </summary>
    private List<rProtocol> mNoneCheckProtocol;
    private bool mIsCanPing = false;
    private bool mIsWaitPing = false;
    private string mIP = "127.0.0.1";
    private int mPort = 16888;
    /// <summary>
    /// Both values are passed to every SockectClient built here, in the constructor and again in
    /// CloseSocket.
    /// </summary>
    private ushort mHeadCode = 29112;
    private ushort mPackCompressSize = 1000;
    private long mRunPingTick = 0;
    private long mLastPingTick = 0;
    /// <summary>
    /// DateTime tick before which no new ping is sent; DoPing sets it 10,000,000 ticks (one second
    /// at 100 ns per tick) ahead.
    /// </summary>
    private long mIntervalPingTick = 0;
    private long mSendPingTick;
    /// <summary>
    /// Set to 20 on every ping reply in DoRevPing.
    /// </summary>
    private float mCheckConnectTick = 0;
    /// <summary>
    /// Retry budgets for the Connet timeout: mAutoRetryTimes counts silent reconnects, mRetryTimes
    /// counts prompted ones. StartConnect and a request timeout reset them to 2 and 4; ReConnect
    /// leaves them alone.
    /// </summary>
    private int mAutoRetryTimes = 0;
    private int mRetryTimes = 0;
    /// <summary>
    /// Deadline read by Update_Status: five seconds for connects and tracked requests, thirty for
    /// login.
    /// </summary>
    private DateTime mTimeout;
    private long mLoginTick;
    /// <summary>
    /// Next tick at which Update_Status may run, keeping it to once per second.
    /// </summary>
    private long mUpdateStatusTick;
    /// <summary>
    /// Last serial handed out; 0 until GetNewSerialID first runs, then cycles through 1 to 255.
    /// </summary>
    private byte mSerialID;
    /// <summary>
    /// Single pending request kept for resending and for matching against answers; IsUsed marks it
    /// as filled.
    /// </summary>
    private TNetMsg mTmpMsg;
    public bool mRouleSendCheck = false;
    private event LogEvent mLog;

    //Start Get Function
    public SockectClient Socket { get { return mSocket; } }

    public int Status { get { return mStatus; } set { mStatus = value; } }

    public string LocalIP { get { return ""; } }

    public string IP { get { return this.mIP; } }
    
    public int Port { get { return this.mPort; } }

    public eLoginType LoginType { get { return this.mLoginType; } }

    public bool IsCanPing { get { return this.mIsCanPing; } set { this.mIsCanPing = value; } }

    public bool IsWaitPing { get { return this.mIsWaitPing; } set { this.mIsWaitPing = value; } }

    public long LastPingTick { get { return this.mLastPingTick; } }

    public float CheckConnectTick { get { return this.mCheckConnectTick; } set { this.mCheckConnectTick = value; } }

    public byte SerialID { get { return this.mSerialID; } }

    public TNetMsg TmpMsg { get { return this.mTmpMsg; } }
    //End Get Function

    public TNetMgr(LogEvent debuglog)
    {
        // Registered first because ShowUI_WaitConnect reads TmpMsg through GameInfo.NetMgr; Free
        // clears it again.
        GameInfo.NetMgr = this;
        this.mSocket = new SockectClient(mHeadCode, mPackCompressSize, debuglog);
        // CloseSocket repeats this same wiring on its replacement client, so a handler added here
        // must also be added there.
        this.mSocket.OnReceive += DoReceive;
        this.mSocket.OnSendMsg += DoSendMsg;
        this.mSocket.OnConnect += DoConnect;
        this.mSocket.OnDisConnect += DoDisConnect;
        this.mSocket.OnError += DoError;
        this.mSocket.OnProtocolAnalyzer += DoProtocolAnalyzer;
        this.mStatus = TNetStatus.Normal;
        this.mTmpMsg = new TNetMsg();
        this.mSerialID = 0;
        mLog = debuglog;
        // The field has no initializer, so this list is built on every construction.
        if (mNoneCheckProtocol == null)
        {
            this.mNoneCheckProtocol = new List<rProtocol>();
            mNoneCheckProtocol.Add(new rProtocol(0, 0));
            mNoneCheckProtocol.Add(new rProtocol(1, 0));
            mNoneCheckProtocol.Add(new rProtocol(1, 1));
            mNoneCheckProtocol.Add(new rProtocol(1, 7));
            mNoneCheckProtocol.Add(new rProtocol(1, 8));
            mNoneCheckProtocol.Add(new rProtocol(1, 10));
            mNoneCheckProtocol.Add(new rProtocol(1, 11));
            mNoneCheckProtocol.Add(new rProtocol(1, 12));
            mNoneCheckProtocol.Add(new rProtocol(1, 19));
            mNoneCheckProtocol.Add(new rProtocol(1, 199));
            mNoneCheckProtocol.Add(new rProtocol(1, 255));
            
            mNoneCheckProtocol.Add(new rProtocol(6, 1));
            mNoneCheckProtocol.Add(new rProtocol(6, 2));

            // For i from 2 to 16, skipping 8 and 10, this adds (18, i) thirteen times, and (19, i)
            // and (20, i) only for 2 to 7, 9 and 11 to 14, eleven each.
            for (int i = 1; i < 17; i++)
            {
                if (i == 1 || i == 8 || i == 10)
                    continue;
                
                this.mNoneCheckProtocol.Add(new rProtocol(18, (byte)i));
                if (i < 15)
                {
                    this.mNoneCheckProtocol.Add(new rProtocol(19, (byte)i));
                    this.mNoneCheckProtocol.Add(new rProtocol(20, (byte)i));
                }
            }

            // Adds (22, 3), (22, 4), (22, 6), (22, 7) and (22, 8).
            for (byte i = 1; i <= 8; i++)
            {
                if (i == 1 || i == 2 || i == 5)
                    continue;
                
                this.mNoneCheckProtocol.Add(new rProtocol(22, i));
            }
            
            this.mNoneCheckProtocol.Add(new rProtocol(31, 20));
            this.mNoneCheckProtocol.Add(new rProtocol(239, 1));
            this.mNoneCheckProtocol.Add(new rProtocol(249, 1));
            this.mNoneCheckProtocol.Add(new rProtocol(249, 2));
            this.mNoneCheckProtocol.Add(new rProtocol(252, 0));
            this.mNoneCheckProtocol.Add(new rProtocol(252, 13));
            this.mNoneCheckProtocol.Add(new rProtocol(253, 51));
            this.mNoneCheckProtocol.Add(new rProtocol(254, 1));
            this.mNoneCheckProtocol.Add(new rProtocol(255, 0));
            this.mNoneCheckProtocol.Add(new rProtocol(255, 1));
            this.mNoneCheckProtocol.Add(new rProtocol(33, 4));
            this.mNoneCheckProtocol.Add(new rProtocol(34, 11));
            this.mNoneCheckProtocol.Add(new rProtocol(7, 3));
        }
    }

    /// <summary>
    /// After this, Update and SendMessage return at once because mSocket is null.
    /// </summary>
    public void Free()
    {
        GameInfo.NetMgr = null;

        if (mNoneCheckProtocol != null)
        {
            this.mNoneCheckProtocol.Clear();
            this.mNoneCheckProtocol = null;
        }
        if (this.mTmpMsg != null)
        {
            this.mTmpMsg.Dispose();
            this.mTmpMsg = null;
        }
        if (this.mSocket != null)
        {
            this.mSocket.Dispose();
            this.mSocket = null;
        }
    }

    public void OnApplicationPause(Boolean vIsPause)
    {
        //回復
        if (vIsPause == false)
        {
            // Reconnects with a new five-second deadline but keeps whatever retry budgets remain.
            ReConnect();
        }
    }

    //檢查連線狀態,氪測過少的mainno就不進行顯示
    private bool CheckProtocol(Byte vMainNo)
    {
        // Any entry with the same main number makes the message untracked, so adding (18, 2)
        // exempts every main-18 message, not only sub 2.
        foreach (rProtocol tmp in mNoneCheckProtocol)
        {
            if (vMainNo == tmp.MainNo)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Exact match on both numbers; SendMessage uses it to decide whether a send enters OrderWait.
    /// </summary>
    private bool CheckProtocol(Byte vMainNo, Byte vSubNo)
    {
        foreach (rProtocol tmp in mNoneCheckProtocol)
        {
            if (vMainNo == tmp.MainNo && vSubNo == tmp.SubNo)
                return false;
        }

        return true;
    }

    private bool CheckCanPing()
    {
        // Checked in order: logged in, one-second interval elapsed, then mIsCanPing, which
        // DoRevPing sets and SendMessage clears when it finds the socket disconnected.
        if (GameInfo.RoleMgr.IsLogin == false)
            return false;
        if (this.mIntervalPingTick > DateTime.Now.Ticks)
            return false;
        if (this.mIsCanPing)
            return true;

        return false;
    }

    public void Update()
    {
        if (this.mSocket == null)
            return;

        // Runs each frame in this order; all four steps are skipped once Free has cleared mSocket.
        Update_Receive();
        Update_Status();
        Update_Ping();
        Update_Relogin();
    }

    //更新處理封包
    public void Update_Receive()
    {
        if (this.mSocket != null)
        {
            this.mSocket.Update_Receive();
        }
    }

    //更新連線狀態
    public void Update_Status()
    {
        if (mUpdateStatusTick > DateTime.Now.Ticks)
            return;
        
        // 10,000,000 ticks is one second, so the status checks below run at most once per second.
        mUpdateStatusTick = DateTime.Now.Ticks + 10000000;
        // Negative once the deadline passes; Seconds is the whole-second component, so 2.4 s left
        // gives 2 and the checks compare whole numbers.
        var tmpSpan = this.mTimeout - DateTime.Now;
        switch (this.mStatus)
        {
            //無事
            case TNetStatus.Normal:
                //關閉連線狂
                GameInfo.UIMgr.HideNet();
                break;
            //登入過程TimeOut
            case TNetStatus.LoginWait:
                if (tmpSpan.Seconds < 0)
                {
                    GameInfo.GameMgr.Logout();
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60263)));
                }
                break;
            //連線
            case TNetStatus.Connet:
                //Disconnet 超過時間
                if (tmpSpan.Seconds < 0)
                {
                    // With the 2 and 4 set by StartConnect, the first two timeouts reconnect
                    // silently, and later ones close with TimeOut and show the relogin prompt,
                    // which also stops this countdown until a new connect.
                    if (mAutoRetryTimes > 0)//自動重連法
                    {
                        mAutoRetryTimes -= 1;
                        // Keeps the pending record, since vIsClear is false, so DoConnect can
                        // resend it after the reconnect.
                        CloseSocket(TNetStatus.Connet);
                        ReConnect();
                    }
                    else if (mRetryTimes > 0)//使用timer重連
                    {
                        mRetryTimes -= 1;
                        // vIsClear true drops the pending record before the relogin prompt.
                        CloseSocket(TNetStatus.TimeOut, true);
                        ShowUI_ReLogin();
                    }
                    else//結束重連
                    {
                        CloseSocket(TNetStatus.TimeOut, true);
                        ShowUI_ReLogin();
                    }
                }
                //Disconnet 等待時間內
                else if (tmpSpan.Seconds < 4) 
                {
                    ShowUI_WaitConnect(4, tmpSpan.Seconds);
                }
                break;
            //封包Timeout
            case TNetStatus.OrderWait:
                //超過時間
                if (tmpSpan.Seconds < 0)
                {
                    // A request timeout restores the full budgets and keeps the record; the
                    // ReConnect callback then sets Connet with a new deadline, handing control to
                    // the Connet branch.
                    mAutoRetryTimes = 2;
                    mRetryTimes = 4;
                    CloseSocket(TNetStatus.TimeOut);
                    ShowUI_ProtocolTimeOut(this.ReConnect);
                }
                //未到時間
                else if (tmpSpan.Seconds < 4)
                {
                    ShowUI_WaitConnect(4, tmpSpan.Seconds);
                }
                break;
        }
    }

    //更新Ping值
    public void Update_Ping()
    {
        if (CheckCanPing())
            DoPing();
    }

    public void Update_Relogin()
    {
    }

    //錯誤處理
    public void DoError(object sender, EventArgs e)
    {
    }

    //解析Receive封包
    public void DoReceive(object sender, EventArgs e)
    {
    }

    //發送封包
    public void DoSendMsg(object sender, EventArgs e)
    {
    }

    //連線成功
    public void DoConnect(object sender, EventArgs e)
    {
        // A logged-in player resumes by resending the pending request; otherwise login sends (1,
        // 1).
        if (GameInfo.RoleMgr.IsLogin)
            DoResendMsg();
        else
            DoLogin();
    }

    //斷線
    public void DoDisConnect(object sender, EventArgs e)
    {
    }

    //正確封包收到
    public void DoProtocolAnalyzer(object sender, EventArgs e)
    {
        if (e is ProtocolAnalyzerEventArgs)
        {
            ProtocolAnalyzerEventArgs mTmpArgs = e as ProtocolAnalyzerEventArgs;

            // Only an answer with the same main and sub clears the record; the serial number is
            // not compared. A non-matching answer leaves OrderWait running until its deadline.
            if (mTmpMsg.IsUsed)
            {
                if (mTmpMsg.MainNo == mTmpArgs.mainno && mTmpMsg.SubNo == mTmpArgs.subno)
                {
                    mTmpMsg.Clear();
                    if (this.mStatus == TNetStatus.OrderWait)
                    {
                        this.mStatus = TNetStatus.Normal;
                    }
                }
            }
            else
            {
                // With no record pending, any analyzed packet ends OrderWait.
                if (this.mStatus == TNetStatus.OrderWait)
                {
                    this.mStatus = TNetStatus.Normal;
                }
            }
        }   
    }

    //帳號登入 驗證ip
    public void StartConnect()
    {
        // Reuses the last IP and login type; the port is always mPort.
        this.StartConnect(this.mIP, this.mLoginType);
    }

    /// <summary>
    /// Does nothing after Free. Each call resets both retry budgets and sets a five-second
    /// deadline.
    /// </summary>
    public void StartConnect(string ip, eLoginType vLoginType)
    {
        if (mSocket != null)
        {
            this.mIP = ip;
            this.mLoginType = vLoginType;
            this.mStatus = TNetStatus.Connet;
            this.mTimeout = DateTime.Now.AddSeconds(5);
            this.mAutoRetryTimes = 2;
            this.mRetryTimes = 4;
            this.mSocket.Connect(ip, this.mPort);
        }
    }

    private void ReConnect()
    {
        if (mSocket != null)
        {
            this.mStatus = TNetStatus.Connet;
            this.mTimeout = DateTime.Now.AddSeconds(5);
            this.mSocket.Connect(this.mIP, this.mPort);
        }
    }

    //斷開連線
    public void CloseSocket(int vStatus, bool vIsClear = false)
    {
        // The status is set even when there is no socket; ProtocolMgr.Init runs only when a client
        // was replaced.
        this.mStatus = vStatus;
        if (mSocket != null)
        {
            uint mSessionID = this.mSocket.SessionID;
            this.mSocket.Dispose();
            this.mSocket = null;
            mSocket = new SockectClient(mHeadCode, mPackCompressSize, mLog);
            // Carries the old SessionID over to the new client, which is not connected until
            // Connect is called.
            this.mSocket.SessionID = mSessionID;
            this.mSocket.OnReceive += DoReceive;
            this.mSocket.OnSendMsg += DoSendMsg;
            this.mSocket.OnConnect += DoConnect;
            this.mSocket.OnDisConnect += DoDisConnect;
            this.mSocket.OnError += DoError;
            this.mSocket.OnProtocolAnalyzer += DoProtocolAnalyzer;
            if (vIsClear)
            {
                this.mTmpMsg.Clear();
            }

            //封包初始化
            GameInfo.ProtocolMgr.Init();
        }
    }

    //進入登入程序
    private void DoLogin()
    {
        // Main 1 is exempt from recording and (1, 1) from OrderWait, so status stays LoginWait
        // with its thirty-second deadline while the login is out.
        this.mStatus = TNetStatus.LoginWait;
        this.mTimeout = DateTime.Now.AddSeconds(30);

        ByteArrayBuffer buffer = new ByteArrayBuffer();
        // Payload order: account, password, LOGINNUM as a ushort, then the login type and
        // LOGINMODE as single bytes.
        buffer.WriteStringByUShort(GameInfo.RoleMgr.Account);
        buffer.WriteStringByUShort(GameInfo.RoleMgr.Password);
        buffer.WriteUShort(VersionInfo.LOGINNUM);
        buffer.WriteByte((byte)GameInfo.RoleMgr.LoginType);
        buffer.WriteByte(VersionInfo.LOGINMODE);
        SendMessage(1, 1, buffer);
    }

    private void DoPing()
    {
        // Ping has an empty payload and serial 0; (1, 199) is exempt from both recording and
        // OrderWait. mIsWaitPing stays true until DoRevPing.
        this.mIsWaitPing = true;
        this.mSendPingTick = DateTime.Now.Ticks;
        this.mIntervalPingTick = DateTime.Now.Ticks + 10000000;
        ByteArrayBuffer buffer = new ByteArrayBuffer();
        SendMessage(1, 199, buffer);
    }

    //接受到Ping完成
    public void DoRevPing()
    {
        this.mIsCanPing = true;
        this.mIsWaitPing = false;
        // Round trip in milliseconds, e.g. 1,500,000 ticks divided by 10,000 ticks per millisecond
        // gives 150.
        this.mLastPingTick = (DateTime.Now.Ticks - this.mSendPingTick) / TimeSpan.TicksPerMillisecond;
        this.mCheckConnectTick = 20;
    }

    public void DoResendMsg()
    {
        // Normal is set first so a resent request that is not exempt can start a fresh OrderWait
        // deadline.
        this.mStatus = TNetStatus.Normal;
        if (mTmpMsg.IsUsed)
        {
            // Sent as a copy with its original serial (vIsResend true); because mTmpMsg is still
            // in use, SendMessage leaves the record as it is.
            TNetMsg mTmpMsg1 = new TNetMsg();
            mTmpMsg1.MainNo = mTmpMsg.MainNo;
            mTmpMsg1.SubNo = mTmpMsg.SubNo;
            mTmpMsg1.SerialNo = mTmpMsg.SerialNo;
            if (mTmpMsg.Msg != null)
                mTmpMsg1.Msg.Write(mTmpMsg.Msg.CopyBuff());

            this.SendMessage(mTmpMsg1.MainNo, mTmpMsg1.SubNo, mTmpMsg1.SerialNo, mTmpMsg1.Msg, true);
        }
        // Repeats a ping whose answer was still outstanding when the line dropped.
        if (this.mIsWaitPing)
            this.DoPing();
    }

    //重新登入
    private void Relogin()
    {
        // Drops the record, marks TimeOut and closes the current socket without replacing it, then
        // offers a button that calls GameMgr.ReLogin.
        this.mTmpMsg.Clear();
        this.mStatus = TNetStatus.TimeOut;
        mSocket.Close();
        GameInfo.UIMgr.HideNet();
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", "線路不穩!!\n請待線路流暢後再重新連線", "重新連線", GameInfo.GameMgr.ReLogin));
    }

    public void ShowUI_ReLogin()
    {
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg("", Const_Common.GetDataString(60264), Const_Common.GetDataString(60265), GameInfo.GameMgr.ReLogin));
        GameInfo.UIMgr.HideNet();
    }

    public void ShowUI_ProtocolTimeOut(Action vCallback)
    {
        GameInfo.UIMgr.ShowNet(Const_Common.GetDataString(60266), false, false);
        // Runs the callback right after showing the notice; Update_Status passes ReConnect.
        vCallback();
    }

    public void ShowUI_WaitConnect(int vSecond1, int vSecond2)
    {
        // Seconds elapsed in the four-second window, e.g. 3 left gives 1 and 0 left gives 4.
        int mSecond = vSecond1 - vSecond2;
        string mCount = "ZERSFWLCBKJ";
        // Each digit 0 to 9 indexes mCount; the digit count follows the value, so MainNo 7 uses
        // index 7, 42 uses 4 then 2, and 199 uses 1, 9, 9.
        byte mTen1 = (byte) (GameInfo.NetMgr.TmpMsg.MainNo % 1000 / 100);
        byte mTen2 = (byte) (GameInfo.NetMgr.TmpMsg.MainNo % 100 / 10);
        byte mTen3 = (byte) (GameInfo.NetMgr.TmpMsg.MainNo % 10);
        byte mAnd1 = (byte) (GameInfo.NetMgr.TmpMsg.SubNo % 1000 / 100);
        byte mAnd2 = (byte) (GameInfo.NetMgr.TmpMsg.SubNo % 100 / 10);
        byte mAnd3 = (byte) (GameInfo.NetMgr.TmpMsg.SubNo % 10);
        string mStr1 = "";
        if (GameInfo.NetMgr.TmpMsg.MainNo < 10)
        {
            mStr1 = mCount[mTen3].ToString();
        }
        else if (GameInfo.NetMgr.TmpMsg.MainNo < 100)
        {
            mStr1 = mCount[mTen2].ToString() + mCount[mTen3];
        }
        else
        {
            mStr1 = mCount[mTen1].ToString() + mCount[mTen2] + mCount[mTen3];
        }

        string mStr2 = "";
        if (GameInfo.NetMgr.TmpMsg.SubNo < 10)
        {
            mStr2 = mCount[mAnd3].ToString();
        }
        else if (GameInfo.NetMgr.TmpMsg.SubNo < 100)
        {
            mStr2 = mCount[mAnd2].ToString() + mCount[mAnd3];
        }
        else
        {
            mStr2 = mCount[mAnd1].ToString() + mCount[mAnd2] + mCount[mAnd3];
        }
        // The code prefix is shown only while a request is pending; under two elapsed seconds
        // ShowNet gets two extra false arguments.
        if (GameInfo.NetMgr.TmpMsg.IsUsed)
        {
            if (mSecond < 2)
            {
                GameInfo.UIMgr.ShowNet(mStr1 + "-" + mStr2 + Const_Common.GetDataString(60267), false, false);
            }
            else
            {
                GameInfo.UIMgr.ShowNet(mStr1 + "-" + mStr2 + Const_Common.GetDataString(60267));
            }
        }
        else
        {
            if (mSecond < 2)
            {
                GameInfo.UIMgr.ShowNet(Const_Common.GetDataString(60267), false, false);
            }
            else
            {
                GameInfo.UIMgr.ShowNet(Const_Common.GetDataString(60267));
            }
        }
    }

    //取得新的SerialNo
    public void SendMessage(byte mainno, byte subno, ByteArrayBuffer msg)
    {
        // A new serial is assigned unless the message is a ping.
        SendMessage(mainno, subno, 0, msg, false);
    }

    //取得既定的SerialNo
    public void SendMessage(byte mainno, byte subno, byte serialno, ByteArrayBuffer msg)
    {
        // Keeps the caller's serial, as a resend does.
        SendMessage(mainno, subno, serialno, msg, true);
    }

    //傳送Protocol或ping
    private void SendMessage(Byte vMainNo, Byte vSubNO, Byte vSerialNo, ByteArrayBuffer vMsg, Boolean vIsResend)
    {
        if (this.mSocket == null)
            return;

        //ping不設定serialno及不放入mTmpMsg紀錄
        if (vMainNo == 1 && vSubNO == 199)
        {
            // Pings always carry 0 and leave mSerialID unchanged.
            vSerialNo = 0;
        }
        else
        {
            if (!vIsResend)
                vSerialNo = this.GetNewSerialID();
        }

        #region 指定Protocol作為發號Protocol

        if (this.CheckProtocol(vMainNo))
        {
            // Only the first tracked request is remembered; later ones go out unrecorded until the
            // record is cleared by a matching answer or CloseSocket with vIsClear.
            if (!this.mTmpMsg.IsUsed)
            {
                this.mTmpMsg.IsUsed = true;
                this.mTmpMsg.MainNo = vMainNo;
                this.mTmpMsg.SubNo = vSubNO;
                this.mTmpMsg.SerialNo = vSerialNo;

                if (vMsg != null)
                    this.mTmpMsg.Msg.Write(vMsg.CopyBuff());
            }
        }

        #endregion

        //如果未連線
        if (this.mSocket.Connected == false)
        {
            this.CloseSocket(0);
            this.StartConnect();
            this.mIsCanPing = false;
        }
        else
        {
            // E.g. (22, 1) is not an exempt pair, so it enters OrderWait, but main 22 is exempt
            // from recording, so any analyzed answer ends the wait.
            if (CheckProtocol(vMainNo, vSubNO))
            {
                this.mStatus = TNetStatus.OrderWait;
                this.mTimeout = DateTime.Now.AddSeconds(5);
            }
            this.mSocket.SendMsg(vMainNo, vSubNO, vMsg, vSerialNo);
        }
    }

    //取號
    private byte GetNewSerialID()
    {
        byte tmpSerialID = this.mSerialID;
        // E.g. 254 becomes 255 and 255 wraps to 1, so 0 never comes from this method.
        if (this.mSerialID < 255)
        {
            tmpSerialID += 1;
        }
        else
        {
            tmpSerialID = 1;
        }
        this.mSerialID = tmpSerialID;

        return this.mSerialID;
    }

    //搶拍操作
    public void SendProRoule(ushort vItemID)
    {
        TUI_Roule tmpUI = (TUI_Roule)GameInfo.UIMgr.GetUI(eUI.Roule);
        // Sends only when no earlier request is marked and GetUI returns null for the roule
        // window.
        if (!mRouleSendCheck && tmpUI == null)
        {
            ByteArrayBuffer tmpMsg = new ByteArrayBuffer();
            tmpMsg.WriteUShort(vItemID);
            // 7-1 is not recorded for the resend (main 7 is exempt), so one made while the line is
            // down is lost and no answer would reset the check: it is set only when the request goes out.
            bool tmpIsSent = this.mSocket.Connected;
            SendMessage(7, 1, tmpMsg);
            mRouleSendCheck = tmpIsSent;
        }
    }
}
