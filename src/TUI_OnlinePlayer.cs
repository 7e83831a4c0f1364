/*
 * Shows a list of online players from a player info packet: it loads the panel from the lobby
 * bundle, attaches a list component that clones the panel's item template, and adds at most twenty
 * players. An exit button closes this UI, and CloseUI drops both references before base teardown.
 */
using System.Collections;
using LanmeLor;
using UnityEngine;

public class TUI_OnlinePlayer : TUI_Base
{
	public TUI_OnlinePlayer(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		this.mPanel_OnlinePlayer = null;
		this.mOnlinePlayerList = null;
	}

	public override void CloseUI()
	{
		this.mPanel_OnlinePlayer = null;
		this.mOnlinePlayerList = null;
		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		this.mShell = vShell;
		object zValue = vValue;
		// A packet of any other type throws InvalidCastException at this cast.
		rCowCowPlayerInfoPacket vData = (rCowCowPlayerInfoPacket)zValue;
		this.mUIMgr.ShowLoading(this.mShell, true);
		TResObject vObject = new TResObject();
		string vFileName = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vFileName, "Panel_OnlinePlayer", vObject, false, true), null);
		this.mPanel_OnlinePlayer = (vObject.Obj as GameObject);
		if (this.mPanel_OnlinePlayer != null)
		{
			base.AddToBone(this.mPanel_OnlinePlayer, "", eBone.Orginal);
			this.mOnlinePlayerList = this.FindChild("Panel_OnlinePlayer/Container").AddComponent<OUIOnlinePlayerList>();
			this.mOnlinePlayerList.Item = this.FindChild("Panel_OnlinePlayer/Item").gameObject;
			this.GameType = vData.GameType;
			for (int i = 0; i < vData.PlayerInfo.Length; i++)
			{
				// Entries past the twentieth are dropped, so a packet with 25 players adds indices
				// 0 to 19.
				if (i >= 20)
				{
					break;
				}
				this.mOnlinePlayerList.Add(vData.PlayerInfo[i], true);
			}
			base.OnUIClick("Panel_OnlinePlayer/Button_Exit", new OnUIClickEvent(this.Button_Exit), null);
		}
		// Depth and loading are still handled when the panel fails to load, so the loading screen
		// is always removed.
		base.SetDepth(this.mShell);
		this.mUIMgr.HideLoading(this.mShell);
		vObject.Dispose();
		yield break;
	}

	private void Button_Exit(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.OnlinePlayer);
	}

	private GameObject mPanel_OnlinePlayer;

	private OUIOnlinePlayerList mOnlinePlayerList;
}
