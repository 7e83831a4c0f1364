/*
 * Runs the login screen. BuildUI loads the Panel_Login prefab, caches its containers, wires the
 * button handlers, fills in localised labels and reads the saved accounts file. It then either
 * shows the entry screens or replays the most recent saved login. Screens are switched by parking
 * every container at _ORIGNAL and moving the wanted one to _OFFSET. Each login path copies the
 * account, password, server IP and web address into GameInfo.RoleMgr, writes them back through
 * Save_Account and starts the connection through GameInfo.NetMgr. The chosen server lives in the
 * IP input field and the server-name label, so IP and ServerName read empty once those widgets are
 * released.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LanmeLor.Memory;
using Facebook.Unity;
using UnityEngine;

public class TUI_Login : TUI_Base
{
	/// <summary>
	/// Root of the loaded prefab. Every other widget reference is found beneath it, and Load_Effect
	/// parents the logo effect to it.
	/// </summary>
	private GameObject mPanel_Login;

	private GameObject mContainer_Select;

	private GameObject mContainer_Diamond;

	private GameObject mContainer_Create;

	private GameObject mContainer_Role;

	private GameObject mContainer_China;

	private GameObject mContainer_IP;

	/// <summary>
	/// Logo effect instance, set asynchronously by Load_Effect. Reset only starts a load while this
	/// is still null. Button_Diamond and Button_BackToSelect move it between y = 1075 and y = 75.
	/// </summary>
	private GameObject mEffect_Logo;

	private GameObject mObj_Light;

	private GameObject mObj_Person;

	private GameObject mObj_Name;

	private GameObject mObj_Signname;

	/// <summary>
	/// Backing widget for the IP property, so the server address is whatever text this input holds.
	/// </summary>
	private UIInput mIP;

	/// <summary>
	/// Backing widget for the ServerName property, the label on the select-server button.
	/// </summary>
	private UILabel mServerName;

	private string mWebIP;

	private string mRecentIP;

	/// <summary>
	/// Recent* fields record the address passed to ResetConnectData and the name and web address
	/// looked up for it. They stay empty when the address was not found in the server list.
	/// </summary>
	private string mRecentServerName;

	private string mRecentWebIP;

	private UILabel mRecent_Label;

	private UILabel mVersion_Label;

	/// <summary>
	/// Local position of the container on show: the panel origin.
	/// </summary>
	private static Vector3 _OFFSET = new Vector3(0f, 0f, 0f);

	private string mFacebookTempCode = string.Empty;

	/// <summary>
	/// Parking position for containers that are not on show. Every screen switch first moves all
	/// containers here, then moves one back to _OFFSET.
	/// </summary>
	private static Vector3 _ORIGNAL = new Vector3(1150f, 1000f, 0f);

	private float mFacebookConnectT = 5f;

	private TAudio mAudClip_Logo;

	/// <summary>
	/// Base index into the text table used by SetWords. Each label reads String_Num plus a fixed
	/// offset, so changing this shifts every label together.
	/// </summary>
	public int String_Num = 45811;

	/// <summary>
	/// Component added at runtime to Container_IP/Container1. Its mServerList is the source for
	/// every server lookup here and may still be null right after BuildUI.
	/// </summary>
	private OUILogin UILogin;

	/// <summary>
	/// Gate for the tail of BuildUI, which spins until this is true. Reset and LoginStage set it;
	/// StopAutoLogin clears it.
	/// </summary>
	private bool mCanAutoLogin;

	/// <summary>
	/// Saved logins, at most one per login type, because Save_Account replaces any entry with the
	/// same type. Load_Account fills it and Save_Account serialises it back to the file.
	/// </summary>
	private List<rLoginInfo> mLoginInfo;

	/// <summary>
	/// Saved login with the greatest LoginTime, or a NONE entry with time 0 when there is no file.
	/// Guest login may replace it with a stored QUICK entry.
	/// </summary>
	private rLoginInfo mUseLoginInfo;

	/// <summary>
	/// Countdown in seconds that Update decrements once. When it crosses zero it triggers
	/// AutoLogin. StopAutoLogin sets it to 0 so the countdown never fires.
	/// </summary>
	private float mAutoLoginTime = 5f;

	private bool mStopAutoLogin;

	/// <summary>
	/// Reads and writes the text of the IP input. Reads return an empty string when the input is
	/// not bound, for example after CloseUI.
	/// </summary>
	public string IP
	{
		get
		{
			return this.GetIP();
		}
		set
		{
			this.SetIP(value);
		}
	}

	/// <summary>
	/// Reads and writes the select-server label text, with the same empty-string fallback as IP.
	/// </summary>
	public string ServerName
	{
		get
		{
			return this.GetServerName();
		}
		set
		{
			this.SetServerName(value);
		}
	}

	public string WebIP
	{
		get
		{
			return mWebIP;
		}
		set
		{
			mWebIP = value;
		}
	}

	public string RecentIP
	{
		get
		{
			return mRecentIP;
		}
		set
		{
			mRecentIP = value;
		}
	}

	public string RecentServerName
	{
		get
		{
			return mRecentServerName;
		}
		set
		{
			mRecentServerName = value;
		}
	}

	public string RecentWebIP
	{
		get
		{
			return mRecentWebIP;
		}
		set
		{
			mRecentWebIP = value;
		}
	}

	public GameObject Container_IP => mContainer_IP;

	public TUI_Login(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_Login = null;
		mContainer_Select = null;
		mContainer_Diamond = null;
		mContainer_Create = null;
		mContainer_Role = null;
		mContainer_IP = null;
		mEffect_Logo = null;
		mObj_Light = null;
		mObj_Person = null;
		mObj_Name = null;
		mObj_Signname = null;
		mIP = null;
		mServerName = null;
		mVersion_Label = null;
		mContainer_China = null;
	}

	/// <summary>
	/// Drops every cached widget before the base close. Afterwards IP and ServerName read empty and
	/// their setters do nothing.
	/// </summary>
	public override void CloseUI()
	{
		mPanel_Login = null;
		mContainer_Select = null;
		mContainer_Diamond = null;
		mContainer_Create = null;
		mContainer_Role = null;
		mContainer_IP = null;
		mEffect_Logo = null;
		mObj_Light = null;
		mObj_Person = null;
		mObj_Name = null;
		mObj_Signname = null;
		mIP = null;
		mServerName = null;
		mVersion_Label = null;
		mContainer_China = null;
		base.CloseUI();
	}

	/// <summary>
	/// vValue is unboxed to bool below, so T must be bool or the cast throws. True means replay the
	/// most recent saved login when there is one; false shows the manual entry screens and marks
	/// auto-login as stopped.
	/// </summary>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;
		object mValue = vValue;
		TResObject vObject = new TResObject();
		string vBundleName = Const_Common.GetLobbyBundle(eBundleKind.None);
		// The prefab load must finish before any Find below. If it yields no GameObject,
		// everything up to SetDepth is skipped.
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vBundleName, "Panel_Login", vObject));
		mPanel_Login = vObject.Obj as GameObject;
		if (mPanel_Login != null)
		{
			AddToBone(mPanel_Login, "");
			mContainer_Select = mPanel_Login.transform.Find("Container_Select").gameObject;
			mContainer_Diamond = mPanel_Login.transform.Find("Container_Diamond").gameObject;
			mContainer_Create = mPanel_Login.transform.Find("Container_Create").gameObject;
			mContainer_Role = mPanel_Login.transform.Find("Container_Role").gameObject;
			mContainer_China = mPanel_Login.transform.Find("Container_China").gameObject;
			mContainer_IP = mPanel_Login.transform.Find("Container_IP").gameObject;
			// The input and label read by the IP and ServerName properties are bound here. Until
			// then IP reads empty.
			mIP = mContainer_IP.transform.Find("Container0/Item_IP/Input").GetComponent<UIInput>();
			mServerName = mContainer_Select.transform.Find("Container/Button_SelectServer/Name").GetComponent<UILabel>();
			// The Person group is optional. When it is missing, the four person objects stay null
			// and Login and PersonAni skip them.
			if (mPanel_Login.transform.Find("Person") != null)
			{
				mObj_Light = mPanel_Login.transform.Find("Person/Light").gameObject;
				mObj_Light.SetActive(value: false);
				mObj_Person = mPanel_Login.transform.Find("Person/Person").gameObject;
				mObj_Person.SetActive(value: false);
				mObj_Name = mPanel_Login.transform.Find("Person/Name").gameObject;
				mObj_Name.SetActive(value: false);
				mObj_Signname = mPanel_Login.transform.Find("Person/Signname").gameObject;
				mObj_Signname.SetActive(value: false);
			}
			mRecent_Label = mContainer_IP.transform.Find("Button_Recent/Label").GetComponent<UILabel>();
			mVersion_Label = mPanel_Login.transform.Find("Version/Label").GetComponent<UILabel>();
			// Added before Load_Account runs, because Load_Account's call to ResetConnectData
			// reads UILogin.mServerList.
			UILogin = FindChild("Panel_Login/Container_IP/Container1").AddComponent<OUILogin>();
			OnUIClick("Panel_Login/Container_Select/Container/Button_Diamond", Button_Diamond);
			OnUIClick("Panel_Login/Container_Select/Container/Button_Facebook", Button_Facebook);
			OnUIClick("Panel_Login/Container_Select/Container/Button_SelectServer", Button_SelectServer);
			OnUIClick("Panel_Login/Container_Diamond/Container/Button_Login", Button_Login);
			OnUIClick("Panel_Login/Container_Diamond/Container/Button_Back", Button_BackToSelect);
			OnUIClick("Panel_Login/Container_Create/Container/Button_Login", Button_LoginNCreate);
			OnUIClick("Panel_Login/Container_Create/Container/Button_Back", Button_BackToDiamond);
			OnUIClick("Panel_Login/Container_Role/Container/Button_Rand", Button_Rand);
			OnUIClick("Panel_Login/Container_Role/Container/Button_Start", Button_Start);
			OnUIClick("Panel_Login/Reset/Button_Reset", Button_Reset);
			OnUIClick("Panel_Login/Container_China/Container/Button_Account_Login", Button_Diamond);
			OnUIClick("Panel_Login/Container_China/Container/Button_Guest_Login", Button_Guest_Login);
			SetWords();
			// Must exist before Load_Account, which appends the saved entries to it.
			mLoginInfo = new List<rLoginInfo>();
			Load_Account();
			mStopAutoLogin = false;
			// With auto-login requested but no saved entry (type NONE), the normal entry screens
			// are shown. Otherwise Reset(true) keeps every container parked so nothing is
			// clickable while the saved login is replayed.
			if ((bool)mValue)
			{
				if (mUseLoginInfo.LoginType == eLoginType.NONE)
				{
					Reset();
				}
				else
				{
					Reset(iAutoLogin: true);
				}
			}
			else
			{
				mStopAutoLogin = true;
				Reset();
			}
			SetVersion();
			vBundleName = Const_Common.GetLobbyBundle(eBundleKind.Audio);
			// The logo sound is played only if its clip loaded; a failed audio load leaves the
			// screen silent but otherwise unchanged.
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAudio(vBundleName, "Aud_Logo2", "Logo2", vObject));
			if (!vObject.IsErr)
			{
				mAudClip_Logo = GameInfo.AudioMgr.Add(mPanel_Login, eAudio.Sound);
				mAudClip_Logo.clip = vObject.Obj as AudioClip;
				mAudClip_Logo.loop = false;
				mAudClip_Logo.playOnAwake = false;
				mAudClip_Logo.Play();
			}
		}
		SetDepth(mShell);
		mUIMgr.HideLoading(mShell);
		// Pushes the shell back along z to -300.
		mShell.Transform.localPosition = new Vector3(0f, 0f, -300f);
		vObject.Dispose();
		GameInfo.UIMgr.CloseUI(eUI.HTTP);
		GameObject mReset = FindChild("Panel_Login/Reset");
		if (mReset != null)
		{
			mReset.SetActive(value: false);
		}
		// Reset has already set mCanAutoLogin on every path above, so this normally exits at once.
		// The loop waits a frame at a time when the flag was cleared by StopAutoLogin.
		while (!mCanAutoLogin)
		{
			yield return new WaitForEndOfFrame();
		}
		// One-second pause before replaying the saved login. The condition repeats the check from
		// above, so only a true vValue with a saved login type connects automatically.
		yield return new WaitForSeconds(1f);
		if ((bool)mValue && mUseLoginInfo.LoginType != eLoginType.NONE)
		{
			AutoButton_Login(mUseLoginInfo);
		}
	}

	/// <summary>
	/// Fills the placeholder labels from the text table. Account and password fields share offsets
	/// 7 and 8, and the confirm field reuses 8. Each label is resized with MakePixelPerfect after
	/// its text changes.
	/// </summary>
	private void SetWords()
	{
		UILabel component = mContainer_Select.transform.Find("Container/Button_SelectServer/Select").GetComponent<UILabel>();
		component.text = Const_Common.GetDataString(String_Num + 2);
		component.MakePixelPerfect();
		UILabel component2 = mContainer_Diamond.transform.Find("Container/Item_Account/Input/Label").GetComponent<UILabel>();
		component2.text = Const_Common.GetDataString(String_Num + 7);
		component2.MakePixelPerfect();
		UILabel component3 = mContainer_Diamond.transform.Find("Container/Item_Password/Input/Label").GetComponent<UILabel>();
		component3.text = Const_Common.GetDataString(String_Num + 8);
		component3.MakePixelPerfect();
		UILabel component4 = mContainer_Create.transform.Find("Container/Item_Account/Input/Label").GetComponent<UILabel>();
		component4.text = Const_Common.GetDataString(String_Num + 7);
		component4.MakePixelPerfect();
		UILabel component5 = mContainer_Create.transform.Find("Container/Item_Password/Input/Label").GetComponent<UILabel>();
		component5.text = Const_Common.GetDataString(String_Num + 8);
		component5.MakePixelPerfect();
		UILabel component6 = mContainer_Create.transform.Find("Container/Item_Confirm/Input/Label").GetComponent<UILabel>();
		component6.text = Const_Common.GetDataString(String_Num + 8);
		component6.MakePixelPerfect();
		UILabel component7 = mContainer_Role.transform.Find("Container/Item_Name/Input/Label").GetComponent<UILabel>();
		component7.text = Const_Common.GetDataString(String_Num + 10);
		component7.MakePixelPerfect();
		UILabel component8 = mContainer_IP.transform.Find("Container0/Item_IP/Button_InPut/Label").GetComponent<UILabel>();
		component8.text = Const_Common.GetDataString(40001);
		component8.MakePixelPerfect();
		UILabel component9 = mContainer_IP.transform.Find("Container0/Label_Recent").GetComponent<UILabel>();
		component9.text = Const_Common.GetDataString(String_Num + 11);
		component9.MakePixelPerfect();
		UILabel component10 = mContainer_IP.transform.Find("Container0/Label_List").GetComponent<UILabel>();
		component10.text = Const_Common.GetDataString(String_Num + 12);
		component10.MakePixelPerfect();
		UILabel component11 = mPanel_Login.transform.Find("Reset/Button_Reset/Label").GetComponent<UILabel>();
		component11.text = Const_Common.GetDataString(String_Num + 13);
		component11.MakePixelPerfect();
		UILabel component12 = mPanel_Login.transform.Find("Reset/Label_Reset").GetComponent<UILabel>();
		component12.text = Const_Common.GetDataString(String_Num + 14);
		component12.MakePixelPerfect();

        // The Button_GameFirst button is always hidden, and no click handler is wired to it in
        // BuildUI.
        mContainer_Select.transform.Find("Container/Button_GameFirst").gameObject.SetActive(false);
	}

	public override void Update()
	{
		base.Update();
		// Runs once per screen: the countdown only moves while positive. Example: at 60 fps the 5
		// s start reaches zero after about 300 frames, calls AutoLogin, and then stays at or below
		// zero.
		if (mAutoLoginTime > 0f)
		{
			mAutoLoginTime -= Time.deltaTime;
			if (mAutoLoginTime <= 0f)
			{
				AutoLogin(null);
			}
		}
	}

	/// <summary>
	/// Puts the screen back to its starting state. With an empty IP it first starts the server
	/// lookup; ResetConnectData("") defers to ResetServer, which waits for the server list.
	/// </summary>
	public void Reset(bool iAutoLogin = false)
	{
		if (IP == "")
		{
			ResetConnectData(IP);
		}
		// The manual path shows Container_China at the origin and loads the logo effect once. The
		// auto-login path parks Container_China too, so no entry screen is visible.
		if (!iAutoLogin)
		{
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
			mContainer_IP.transform.localPosition = new Vector3(0f, -40f, 0f);
			mContainer_China.transform.localPosition = _OFFSET;
			if (mEffect_Logo == null)
			{
				GameInfo.CoroutineMgr.StartCoroutine(Load_Effect("Effect_Logo" + GameInfo.RoleMgr.LanguageString, 9999f));
			}
		}
		else
		{
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
			mContainer_IP.transform.localPosition = new Vector3(0f, -40f, 0f);
			mContainer_China.transform.localPosition = _ORIGNAL;
		}
		// Closes the server picker and lets BuildUI's wait loop continue.
		mContainer_IP.SetActive(value: false);
		mCanAutoLogin = true;
	}

	private void AutoLogin(object iObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(LoginStage());
	}

	/// <summary>
	/// Closes the one-button message, then waits a frame before setting the gate flag read by
	/// BuildUI.
	/// </summary>
	private IEnumerator LoginStage()
	{
		GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
		yield return new WaitForEndOfFrame();
		mCanAutoLogin = true;
	}

	/// <summary>
	/// Cancels the countdown and gate, closes the one-button message and returns to the manual
	/// screens. Reset sets mCanAutoLogin back to true at its end.
	/// </summary>
	private void StopAutoLogin(object iObject)
	{
		mCanAutoLogin = false;
		mAutoLoginTime = 0f;
		GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
		mStopAutoLogin = true;
		Reset();
	}

	/// <summary>
	/// Parks all four entry containers and then shows the role container.
	/// </summary>
	public void ResetCreate()
	{
		mContainer_Select.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _OFFSET;
	}

	/// <summary>
	/// An empty address defers to ResetServer. Otherwise the address is looked up in the server
	/// list. When it is not found, the last entry in the list is used for IP, ServerName and WebIP,
	/// while the Recent fields still record the requested address with an empty name and web
	/// address. This path reads the list directly, so it must already hold at least one entry.
	/// </summary>
	public void ResetConnectData(string vIPAddress)
	{
		if (vIPAddress == "")
		{
			GameInfo.CoroutineMgr.StartCoroutine(ResetServer());
			return;
		}
		string serverNameByIP = GetServerNameByIP(vIPAddress);
		string webIPByIP = GetWebIPByIP(vIPAddress);
		if (serverNameByIP == "")
		{
			rServerIPList rServerIPList = UILogin.mServerList[UILogin.mServerList.Count - 1];
			IP = rServerIPList.ServerIP;
			ServerName = rServerIPList.Name;
			WebIP = rServerIPList.WebIP;
			mRecent_Label.text = ServerName;
		}
		else
		{
			IP = vIPAddress;
			ServerName = serverNameByIP;
			WebIP = webIPByIP;
			mRecent_Label.text = serverNameByIP;
		}
		RecentIP = vIPAddress;
		RecentServerName = serverNameByIP;
		RecentWebIP = webIPByIP;
	}

	/// <summary>
	/// Linear search returning the first entry whose ServerIP equals the address exactly, or an
	/// empty string. The comparison is case-sensitive and does not trim.
	/// </summary>
	private string GetServerNameByIP(string vIPAddress)
	{
		foreach (rServerIPList mServer in UILogin.mServerList)
		{
			if (mServer.ServerIP == vIPAddress)
			{
				return mServer.Name;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Same search as GetServerNameByIP, returning the web address of the first match or an empty
	/// string.
	/// </summary>
	private string GetWebIPByIP(string vIPAddress)
	{
		foreach (rServerIPList mServer in UILogin.mServerList)
		{
			if (mServer.ServerIP == vIPAddress)
			{
				return mServer.WebIP;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Waits a frame at a time until OUILogin publishes its server list, then uses the last entry
	/// as both the current and the recent server. A list with no entries makes the index -1 and the
	/// indexer throws.
	/// </summary>
	private IEnumerator ResetServer()
	{
		while (UILogin.mServerList == null)
		{
			yield return new WaitForEndOfFrame();
		}
		rServerIPList vServer = UILogin.mServerList[UILogin.mServerList.Count - 1];
		IP = vServer.ServerIP;
		ServerName = vServer.Name;
		WebIP = vServer.WebIP;
		mRecent_Label.text = vServer.Name;
		RecentIP = vServer.ServerIP;
		RecentServerName = vServer.Name;
		RecentWebIP = vServer.WebIP;
	}

	/// <summary>
	/// Empty-field check: both account and password must be non-empty.
	/// </summary>
	private bool CheckAccount(string vAcc, string vPwd)
	{
		if (vAcc == "")
		{
			return false;
		}
		if (vPwd == "")
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Rejects an account equal to its password, including matches that differ only in letter case.
	/// Example: "Abc12" against "abc12" gives false.
	/// </summary>
	private bool CheckAccount2(string vAcc, string vPwd)
	{
		if (vAcc == vPwd)
		{
			return false;
		}
		if (vAcc.ToLower() == vPwd.ToLower())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Length rule for passwords: 6 to 18 characters inclusive. Example: a 5-character password
	/// gives false and an 18-character one gives true.
	/// </summary>
	private bool CheckPassWord(string iPwd)
	{
		if (iPwd.Length < 6 || iPwd.Length > 18)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Length rule for accounts: 4 to 15 characters inclusive.
	/// </summary>
	private bool CheckAccount(string iAcc)
	{
		if (iAcc.Length < 4 || iAcc.Length > 15)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Create-account form check: account and password non-empty, and the confirm field exactly
	/// equal to the password.
	/// </summary>
	private bool CheckAccount(string vAcc, string vPwd, string zPwd)
	{
		if (vAcc == "")
		{
			return false;
		}
		if (vPwd == "")
		{
			return false;
		}
		if (vPwd != zPwd)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Rejects null, empty, or names whose Tools.GetStringLength exceeds 14.
	/// </summary>
	private bool CheckName(string vName)
	{
		if (vName == null)
		{
			return false;
		}
		if (vName == "")
		{
			return false;
		}
		if (Tools.GetStringLength(vName) > 14)
		{
			return false;
		}
		return true;
	}

	private string GetIP()
	{
		if (mIP != null)
		{
			return mIP.value;
		}
		return string.Empty;
	}

	private void SetIP(string vIP)
	{
		if (mIP != null)
		{
			mIP.value = vIP;
		}
	}

	private string GetServerName()
	{
		if (mServerName != null)
		{
			return mServerName.text;
		}
		return string.Empty;
	}

	private void SetServerName(string vServerName)
	{
		if (mServerName != null)
		{
			mServerName.text = vServerName;
		}
	}

	/// <summary>
	/// Stamps the login with DateTime.Now as an OLE Automation date, a double counting days, so
	/// later logins compare greater. An existing entry with the same login type is overwritten in
	/// place; otherwise the entry is appended. The whole list is then serialised and saved as UTF-8
	/// Account.txt under the language-specific Lobby data folder.
	/// </summary>
	private void Save_Account(string vAcc, string vPwd, string vIP, eLoginType vLoginType)
	{
		string text = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
		string pName = "Account.txt";
		rLoginInfo item = new rLoginInfo(vAcc, vPwd, vIP, vLoginType, DateTime.Now.ToOADate());
		bool flag = true;
		string s;
		if (mLoginInfo.Count > 0)
		{
			for (int i = 0; i < mLoginInfo.Count; i++)
			{
				// The loop does not stop at the first match, so every entry of this type is
				// overwritten.
				if (mLoginInfo[i].LoginType == item.LoginType)
				{
					mLoginInfo[i] = item;
					flag = false;
				}
			}
			if (flag)
			{
				mLoginInfo.Add(item);
			}
			s = Tools.SerializeObject((rLoginInfo[])mLoginInfo.ToArray());
		}
		else
		{
			mLoginInfo.Add(item);
			s = Tools.SerializeObject((rLoginInfo[])mLoginInfo.ToArray());
		}
		Encoding.UTF8.GetBytes(s);
		Tools.Save(text, pName, Encoding.UTF8.GetBytes(s), 0);
	}

	/// <summary>
	/// Reads the file written by Save_Account. mUseLoginInfo becomes the entry with the greatest
	/// LoginTime; the &gt;= comparison lets a later entry win a tie. Example: COMMON at 45000.5 and
	/// QUICK at 45001.2 selects QUICK. With no file, mUseLoginInfo stays a NONE entry and no server
	/// is chosen here.
	/// </summary>
	private void Load_Account()
	{
		string pPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
		string pName = "Account.txt";
		byte[] array = Tools.Load(pPath, pName);
		mUseLoginInfo = new rLoginInfo("", "", "", eLoginType.NONE, 0.0);
		if (array != null)
		{
			rLoginInfo[] array2 = Tools.DeserializeObject<rLoginInfo[]>(Encoding.UTF8.GetString(array));
			for (int i = 0; i < array2.Length; i++)
			{
				if (array2[i].LoginTime >= mUseLoginInfo.LoginTime)
				{
					mUseLoginInfo = array2[i];
				}
				mLoginInfo.Add(array2[i]);
			}
			// Only a saved common login pre-fills the account field; guest and other types leave
			// it blank.
			if (mUseLoginInfo.LoginType == eLoginType.COMMON)
			{
				mContainer_Diamond.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>().value = mUseLoginInfo.Account;
				mContainer_Diamond.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>().validation = UIInput.Validation.LoginName;
			}
			// An entry with an empty ServerIP takes the deferred ResetServer path; an address
			// missing from the list falls back to the last server.
			ResetConnectData(mUseLoginInfo.ServerIP);
		}
	}

	/// <summary>
	/// Shows "Ver " followed by the bundle version, the bundle type and the code in parentheses,
	/// when the label exists.
	/// </summary>
	private void SetVersion()
	{
		if (!(mVersion_Label == null))
		{
			mVersion_Label.text = $"Ver {VersionInfo.BUNDLEVERSION}{VersionInfo.BUNDLETYPE}({VersionInfo.BUNLELECODE})";
		}
	}

	/// <summary>
	/// Fades the background texture to alpha 0 over one second and hides the logo and person
	/// objects. It then waits 1.5 s, long enough for the fade to finish, before closing this UI.
	/// </summary>
	public IEnumerator Login()
	{
		Debug.Log("-----Login Enter-----");
		TweenAlpha.Begin(mPanel_Login.transform.Find("Background/Texture").gameObject, 1f, 0f);
		if (mEffect_Logo != null)
		{
			mEffect_Logo.SetActive(value: false);
		}
		if (mObj_Light != null)
		{
			mObj_Light.SetActive(value: false);
			mObj_Person.SetActive(value: false);
			mObj_Name.SetActive(value: false);
			mObj_Signname.SetActive(value: false);
		}
		yield return new WaitForSeconds(1.5f);
		mUIMgr.CloseUI(mUI);
	}

	/// <summary>
	/// Does nothing until a server address is set. Otherwise it parks all containers, shows the
	/// account/password screen and moves the logo up to y = 1075.
	/// </summary>
	private void Button_Diamond(object vObject)
	{
		if (!(IP == ""))
		{
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
			mContainer_China.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _OFFSET;
			if (mEffect_Logo != null)
			{
				mEffect_Logo.transform.localPosition = new Vector3(0f, 1075f);
			}
		}
	}

	/// <summary>
	/// Requires a server address. It records the server in RoleMgr with the FACEBOOK type and hands
	/// off to FBMgr.Login, which reports back through Event_Login. Every entry container is parked
	/// while the result is pending.
	/// </summary>
	private void Button_Facebook(object vObject)
	{
		if (!(IP == ""))
		{
			GameInfo.RoleMgr.IP = IP;
			GameInfo.RoleMgr.LoginType = eLoginType.FACEBOOK;
			GameInfo.RoleMgr.WebIP = WebIP;
			GameInfo.FBMgr.Login(Event_Login);
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
		}
	}

	private void Button_GameFirst(object vObject)
	{
	}

	/// <summary>
	/// Toggles the server picker. Opening it also hides the manual IP entry row, leaving only the
	/// recent and list parts.
	/// </summary>
	private void Button_SelectServer(object vObject)
	{
		if (mContainer_IP.activeSelf)
		{
			mContainer_IP.SetActive(value: false);
			return;
		}
		mContainer_IP.SetActive(value: true);
		mContainer_IP.transform.Find("Container0/Item_IP").gameObject.SetActive(value: false);
	}

	private void Button_Create(object vObject)
	{
		mContainer_Select.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _OFFSET;
	}

	/// <summary>
	/// Checks run in order: fields non-empty, account length 4 to 15, then password length 6 to 18.
	/// The first failure opens a message and stops. On success the credentials go into RoleMgr and
	/// are saved as a COMMON login before the connection starts.
	/// </summary>
	private void Button_Login(object vObject)
	{
		UIInput component = mContainer_Diamond.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>();
		UIInput component2 = mContainer_Diamond.transform.Find("Container/Item_Password/Input").GetComponent<UIInput>();
		string value = component.value;
		string value2 = component2.value;
		if (!CheckAccount(value, value2))
		{
			mUIMgr.OpenUI(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60279)));
		}
		else if (!CheckAccount(value))
		{
			// Message shown when the account length falls outside 4 to 15.
			mUIMgr.OpenUI(eUI.Msg, new rUI_Msg("", "帐号请输入4 -15位英文数字/数字"));
		}
		else if (!CheckPassWord(value2))
		{
			// Message shown when the password length falls outside 6 to 18.
			mUIMgr.OpenUI(eUI.Msg, new rUI_Msg("", "密码请输入6 -18位英文数字/数字"));
		}
		else
		{
			GameInfo.RoleMgr.IP = IP;
			GameInfo.RoleMgr.Account = value;
			GameInfo.RoleMgr.Password = value2;
			GameInfo.RoleMgr.WebIP = WebIP;
			GameInfo.RoleMgr.LoginType = eLoginType.COMMON;
			Save_Account(GameInfo.RoleMgr.Account, GameInfo.RoleMgr.Password, GameInfo.RoleMgr.IP, eLoginType.COMMON);
			GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, eLoginType.COMMON);
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
			// Hides the reset area once a connection attempt begins.
			GameObject gameObject = FindChild("Panel_Login/Reset");
			if (gameObject != null)
			{
				gameObject.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Returns to the manual screens and puts the logo back at y = 75, the height Load_Effect gives
	/// it.
	/// </summary>
	private void Button_BackToSelect(object vObject)
	{
		Reset();
		if (mEffect_Logo != null)
		{
			mEffect_Logo.transform.localPosition = new Vector3(0f, 75f);
		}
	}

	/// <summary>
	/// Validates the create form (filled in, confirm matches, account differs from password
	/// ignoring case), then stores the credentials in RoleMgr and moves on to the role-name screen.
	/// No connection is made here; RoleMgr.IP and LoginType keep their earlier values.
	/// </summary>
	private void Button_LoginNCreate(object vObject)
	{
		UIInput component = mContainer_Create.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>();
		UIInput component2 = mContainer_Create.transform.Find("Container/Item_Password/Input").GetComponent<UIInput>();
		UIInput component3 = mContainer_Create.transform.Find("Container/Item_Confirm/Input").GetComponent<UIInput>();
		string value = component.value;
		string value2 = component2.value;
		string value3 = component3.value;
		if (!CheckAccount(value, value2, value3))
		{
			mUIMgr.OpenUI(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(60279)));
		}
		else if (!CheckAccount2(value, value2))
		{
			mUIMgr.OpenUI(eUI.Msg, new rUI_Msg("", "帳號密碼不能相同"));
		}
		else
		{
			GameInfo.RoleMgr.Account = value;
			GameInfo.RoleMgr.Password = value2;
			GameInfo.RoleMgr.WebIP = WebIP;
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _OFFSET;
		}
	}

	private void Button_BackToDiamond(object vObject)
	{
		mContainer_Select.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _OFFSET;
	}

	private void Button_Rand(object vObject)
	{
		// Fills the role-name input with a random name from the data manager; the player can still
		// edit it before Button_Start.
		string randomName = GameInfo.DataMgr.Data_RandomName.GetRandomName();
		mContainer_Role.transform.Find("Container/Item_Name/Input").GetComponent<UIInput>().value = randomName;
	}

	/// <summary>
	/// An invalid name opens a message and keeps the role screen. A valid name is sent with
	/// Send_CreateRole, and all containers are then parked.
	/// </summary>
	private void Button_Start(object vObject)
	{
		string value = mContainer_Role.transform.Find("Container/Item_Name/Input").GetComponent<UIInput>().value;
		if (!CheckName(value))
		{
			mUIMgr.OpenUI(eUI.Msg, new rUI_Msg("", Const_Common.GetDataString(45043)));
			return;
		}
		Send_CreateRole();
		mContainer_Select.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _ORIGNAL;
	}

	private void Button_Reset(object vObject)
	{
	}

	/// <summary>
	/// Brings the reset label back to x = 0, from the x = 20000 set in ResetButton. It then closes
	/// the confirm dialog, flags RoleMgr.ResetData and starts a DATA download through HTTPMgr.
	/// </summary>
	private void Button_Reset_Confirm(object vObject)
	{
		mContainer_Select.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _ORIGNAL;
		GameObject gameObject = FindChild("Panel_Login/Reset/Label_Reset");
		if (gameObject != null)
		{
			Vector3 localPosition = gameObject.transform.localPosition;
			localPosition.x = 0f;
			gameObject.transform.localPosition = localPosition;
		}
		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
		GameInfo.RoleMgr.ResetData = true;
		GameInfo.CoroutineMgr.StartCoroutine(StartResetData());
	}

	/// <summary>
	/// Facebook login callback with three outcomes: an error is only logged; a live session stores
	/// the user id and token and passes them to FBLogin; a cancel returns to the manual screens.
	/// </summary>
	private void Event_Login(ILoginResult vResult)
	{
		if (vResult.Error != null)
		{
			GameInfo.DebugMsg("Error Response: " + vResult.Error);
		}
		else if (GameInfo.FBMgr.IsLoggedIn)
		{
			GameInfo.FBMgr.UserID = vResult.AccessToken.UserId;
			GameInfo.FBMgr.Token = vResult.AccessToken.TokenString;
			FBLogin(GameInfo.FBMgr.UserID, GameInfo.FBMgr.Token);
		}
		else
		{
			Reset();
			GameInfo.DebugMsg("Login cancelled by Player!");
		}
	}

	public void FBLogin(string iUid, string iToken)
	{
	}

	public void GameFirstLogin(string iUid, string iToken)
	{
	}

	/// <summary>
	/// Chooses the screen after a role is found to be needed. A COMMON login shows the create form
	/// pre-filled with the current account and password, with both inputs' colliders disabled so
	/// they take no clicks. Every other type goes straight to the role-name screen.
	/// </summary>
	public void Rcv_CreatRole()
	{
		if (GameInfo.RoleMgr.LoginType == eLoginType.COMMON)
		{
			mContainer_Create.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>().value = GameInfo.RoleMgr.Account;
			mContainer_Create.transform.Find("Container/Item_Password/Input").GetComponent<UIInput>().value = GameInfo.RoleMgr.Password;
			mContainer_Create.transform.Find("Container/Item_Account/Input").GetComponent<BoxCollider>().enabled = false;
			mContainer_Create.transform.Find("Container/Item_Password/Input").GetComponent<BoxCollider>().enabled = false;
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
			mContainer_China.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _OFFSET;
		}
		else if (GameInfo.RoleMgr.LoginType == eLoginType.QUICK)
		{
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
			mContainer_China.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _OFFSET;
		}
		else
		{
			mContainer_Select.transform.localPosition = _ORIGNAL;
			mContainer_Diamond.transform.localPosition = _ORIGNAL;
			mContainer_Create.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _ORIGNAL;
			mContainer_China.transform.localPosition = _ORIGNAL;
			mContainer_Role.transform.localPosition = _OFFSET;
		}
	}

	/// <summary>
	/// Saves the account first, so the stored entry matches what is sent. It then writes a JSON
	/// rCreateRole with the typed name, PlayerKind 1 and the password, and sends it with message
	/// ids 1 and 4.
	/// </summary>
	private void Send_CreateRole()
	{
		ByteArrayBuffer msg = new ByteArrayBuffer();
		rCreateRole jsonData = default(rCreateRole);
		Save_Account(GameInfo.RoleMgr.Account, GameInfo.RoleMgr.Password, GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);
		jsonData.Name = mContainer_Role.transform.Find("Container/Item_Name/Input").GetComponent<UIInput>().value;
		jsonData.PlayerKind = 1;
		jsonData.Passwd = GameInfo.RoleMgr.Password;
		msg.WriteJson<rCreateRole>(jsonData);
		GameInfo.NetMgr.SendMessage(1, 4, msg);
	}

	/// <summary>
	/// Loads the effect bundle from the persistent Lobby effects folder and places it under the
	/// login panel at (0, 75, 0). A failed load leaves mEffect_Logo null, so a later Reset tries
	/// again.
	/// </summary>
	private IEnumerator Load_Effect(string vName, float vTime)
	{
		TResObject vObj = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj));
		GameObject mEffect = vObj.Obj as GameObject;
		if (mEffect != null)
		{
			_ = mEffect.transform.localPosition;
			// Rotation and scale are captured before reparenting because assigning
			// transform.parent keeps the world transform, which would change these local values;
			// they are written back afterwards.
			Vector3 localEulerAngles = mEffect.transform.localEulerAngles;
			Vector3 localScale = mEffect.transform.localScale;
			mEffect.transform.parent = mPanel_Login.transform;
			mEffect.transform.localPosition = new Vector3(0f, 75f, 0f);
			mEffect.transform.localEulerAngles = localEulerAngles;
			mEffect.transform.localScale = localScale;
			mEffect_Logo = mEffect;
			// Only particle systems on the direct children get sorting order 2; deeper descendants
			// keep their own order.
			foreach (Transform item in mEffect.transform)
			{
				Transform transform = item.transform;
				ParticleSystem[] components = transform.GetComponents<ParticleSystem>();
				foreach (ParticleSystem particleSystem in components)
				{
					if (particleSystem != null)
					{
						particleSystem.gameObject.GetComponent<Renderer>().sortingOrder = 2;
					}
				}
			}
		}
		vObj.Dispose();
	}

	/// <summary>
	/// Staged reveal. After 2 s the light fades in over 0.2 s while the person slides in from 50
	/// units left and goes from black to white over 0.5 s. After 0.3 s more the name slides in and
	/// the signature fades in. Each zero-length tween snaps to the start value, and the tween after
	/// it animates to the target.
	/// </summary>
	private IEnumerator PersonAni()
	{
		yield return new WaitForSeconds(2f);
		if (mObj_Light != null)
		{
			mObj_Light.SetActive(value: true);
			TweenAlpha.Begin(mObj_Light, 0f, 0f);
			TweenAlpha.Begin(mObj_Light, 0.2f, 1f);
		}
		if (mObj_Person != null)
		{
			mObj_Person.SetActive(value: true);
			Vector3 localPosition = mObj_Person.transform.localPosition;
			TweenPosition.Begin(mObj_Person, 0f, localPosition - new Vector3(50f, 0f, 0f));
			TweenPosition.Begin(mObj_Person, 0.5f, localPosition);
			TweenColor.Begin(mObj_Person, 0f, Color.black);
			TweenColor.Begin(mObj_Person, 0.5f, Color.white);
		}
		yield return new WaitForSeconds(0.3f);
		if (mObj_Name != null)
		{
			mObj_Name.SetActive(value: true);
			Vector3 localPosition2 = mObj_Name.transform.localPosition;
			TweenPosition.Begin(mObj_Name, 0f, localPosition2 - new Vector3(50f, 0f, 0f));
			TweenPosition.Begin(mObj_Name, 0.5f, localPosition2);
		}
		if (mObj_Signname != null)
		{
			mObj_Signname.SetActive(value: true);
			TweenAlpha.Begin(mObj_Signname, 0f, 0f);
			TweenAlpha.Begin(mObj_Signname, 0.5f, 1f);
		}
	}

	private IEnumerator StartResetData()
	{
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.DATA, null, null, null));
	}

	/// <summary>
	/// Parks the reset label at x = 20000 and shows the server/login select container with the
	/// others parked.
	/// </summary>
	public void ResetButton()
	{
		GameObject gameObject = FindChild("Panel_Login/Reset/Label_Reset");
		if (gameObject != null)
		{
			Vector3 localPosition = gameObject.transform.localPosition;
			localPosition.x = 20000f;
			gameObject.transform.localPosition = localPosition;
		}
		mContainer_Select.transform.localPosition = _OFFSET;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
	}

	private void Button_Account_Login(object vObject)
	{
	}

	private void Button_WeChat_Login(object vObject)
	{
	}

	/// <summary>
	/// Creates a guest login. Two fresh GUIDs in "N" format (32 hex digits) are cut to 10
	/// characters each for the account and password. When a QUICK entry was saved earlier, its
	/// credentials are used instead, so the same guest account is kept across sessions.
	/// </summary>
	private void Button_Guest_Login(object vObject)
	{
		string text = Guid.NewGuid().ToString("N");
		string text2 = Guid.NewGuid().ToString("N");
		text = text.Substring(0, 10);
		text2 = text2.Substring(0, 10);
		// Takes the first saved QUICK entry. If there is none, mUseLoginInfo keeps whatever
		// Load_Account chose, and the type check below decides whether its credentials are reused.
		for (int i = 0; i < mLoginInfo.Count; i++)
		{
			if (mLoginInfo[i].LoginType == eLoginType.QUICK)
			{
				mUseLoginInfo = mLoginInfo[i];
				break;
			}
		}
		if (mUseLoginInfo.LoginType == eLoginType.QUICK)
		{
			text = mUseLoginInfo.Account;
			text2 = mUseLoginInfo.Password;
		}
		GameInfo.RoleMgr.IP = IP;
		GameInfo.RoleMgr.Account = text;
		GameInfo.RoleMgr.Password = text2;
		GameInfo.RoleMgr.WebIP = WebIP;
		GameInfo.RoleMgr.LoginType = eLoginType.QUICK;
		Save_Account(GameInfo.RoleMgr.Account, GameInfo.RoleMgr.Password, GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);
		GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);
		mContainer_Select.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _ORIGNAL;
		GameObject gameObject = FindChild("Panel_Login/Reset");
		if (gameObject != null)
		{
			gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Replays a saved login: it uses the saved server address for RoleMgr.IP but the current
	/// WebIP. It re-saves the entry, so its LoginTime becomes now, then connects with the saved
	/// type. The WECHAT branch and the other branch take the same steps.
	/// </summary>
	private void AutoButton_Login(rLoginInfo iInfo)
	{
		// Container_China is parked first so no entry screen shows while connecting.
		mContainer_China.transform.localPosition = _ORIGNAL;
		string account = iInfo.Account;
		string password = iInfo.Password;
		GameInfo.RoleMgr.IP = iInfo.ServerIP;
		GameInfo.RoleMgr.Account = account;
		GameInfo.RoleMgr.Password = password;
		GameInfo.RoleMgr.WebIP = WebIP;
		if (iInfo.LoginType == eLoginType.WECHAT)
		{
			GameInfo.RoleMgr.LoginType = eLoginType.WECHAT;
			Save_Account(GameInfo.RoleMgr.Account, GameInfo.RoleMgr.Password, GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);
			GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);
		}
		else
		{
			GameInfo.RoleMgr.LoginType = iInfo.LoginType;
			Save_Account(GameInfo.RoleMgr.Account, GameInfo.RoleMgr.Password, GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);
			GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);
		}
		mContainer_Select.transform.localPosition = _ORIGNAL;
		mContainer_Diamond.transform.localPosition = _ORIGNAL;
		mContainer_Create.transform.localPosition = _ORIGNAL;
		mContainer_Role.transform.localPosition = _ORIGNAL;
		GameObject gameObject = FindChild("Panel_Login/Reset");
		if (gameObject != null)
		{
			gameObject.SetActive(value: false);
		}
	}
}
