/*
 * Builds a panel listing small games from a binary table buffer passed to BuildUI. BuildUI loads
 * the panel bundle, attaches the list component and starts Rcv_TableInfo without waiting for it.
 * Rcv_TableInfo reads the table header, runs LoadTex to load one texture per game, then reads one
 * record per game and adds an entry. BuildUI polls once per frame until LoadTex sets mLoadTexEnd,
 * then hides the loading indicator and wires the exit button. CloseUI drops the panel, list and
 * texture references before the base close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Timeline;

public class TUI_LittleGameList : TUI_Base
{
    /// <summary>
    /// Set only by LoadTex when its loop finishes; BuildUI polls it to know textures are in place.
    /// </summary>
    private bool mLoadTexEnd = false;
    public List<Texture> TexList { get { return mTexList; } }
    public bool LoadTexEnd { get { return mLoadTexEnd; } }

    private List<Texture> mTexList = null;

    private GameObject mPanel_LittleGameList = null;

    OUILittleGameList mGameList = null;
	public  OUILittleGameList GameList { get { return mGameList; } }

	public TUI_LittleGameList(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
	base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
        mPanel_LittleGameList = null;
        mTexList = null;
        
        mGameList = null;
	}

	/// <summary>
	/// Empties the texture list before releasing it, then lets the base class finish closing.
	/// </summary>
	public override void CloseUI()
	{
		mPanel_LittleGameList = null;

        mGameList = null;

        if (mTexList != null)
        {
            mTexList.Clear();
            mTexList = null;
        }         

		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;

        object lObj = vValue;
        // T is generic, so the value goes through object before the cast; any value that is not a
        // ByteArrayBuffer throws InvalidCastException here.
        ByteArrayBuffer lTableInfo = (ByteArrayBuffer)lObj;

        TResObject lRO = new TResObject();
		string lPath = string.Empty;        
        
        // The mask is created before the loading indicator appears, so input is blocked while the
        // bundle loads.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);
        mUIMgr.ShowLoading(mShell, true);

        lPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/LittleGameList/UIs/Panels/";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(lPath, "Panel_LittleGameList", lRO, false, true), null);
        mPanel_LittleGameList = lRO.Obj as GameObject;
		if (mPanel_LittleGameList != null)
        {
			AddToBone(mPanel_LittleGameList, string.Empty, eBone.Orginal);

            mGameList = (FindChild("Panel_LittleGameList/InfoContainer/ItemList")).AddComponent<OUILittleGameList>();
            mGameList.Item = (FindChild("Panel_LittleGameList/ItemContainer/Item"));
            Vector4 lB = mGameList.Bounds;

            // Not awaited: this runs alongside BuildUI, which tracks its progress through
            // mLoadTexEnd instead.
            GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableInfo(lTableInfo), null);
        }        

        // A missing panel bundle leaves mGameList null: there is no list to measure or wait for.
        Vector4 lBounds = mGameList != null ? mGameList.Bounds : Vector4.zero;
		SetDepth(mShell);
        // Waits until LoadTex, started from Rcv_TableInfo, sets mLoadTexEnd; if the panel failed
        // to load, Rcv_TableInfo never starts and this loop is skipped.
        while (mGameList != null && mLoadTexEnd != true)
        {
            yield return new WaitForEndOfFrame();
        }
        // SetEventMask needs the panel, so it is skipped when the bundle did not load.
        if (mPanel_LittleGameList != null)
            SetEventMask(mPanel_LittleGameList);
        mUIMgr.HideLoading(mShell);
        lRO.Dispose();

		
        // **********************************************************************
        // 버튼 등록
		// 나가기 버튼
        OnUIClick("Panel_LittleGameList/InfoContainer/Button_Exit", Button_Exit, null);

     }
    private void Button_Exit(object vOjbect)
    {
        GameInfo.UIMgr.CloseUI(eUI.LittleGameList);
    }
    /// <summary>
    /// Textures are named from 1, so Mat_Game1 is the first one loaded.
    /// </summary>
    int mLoadIndex = 1;
    /// <summary>
    /// Replaced by the table's game count in Rcv_TableInfo before LoadTex runs.
    /// </summary>
    int mGameCount = 1;

    IEnumerator LoadTex()
    {
        if (mTexList == null)
            mTexList = new List<Texture>();
        TResObject lRO = new TResObject();
        // The count is checked only after a load, so at least one texture is requested even when
        // the count is 0.
        while (true)
        {
            string lPath = string.Empty;
            lPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/LittleGameList/Mats/";

            string lAssetName = string.Empty;
            lAssetName = "Mat_Game" + mLoadIndex.ToString();
            string lObjName = string.Empty;
            lObjName = "Mat_Game" + mLoadIndex.ToString();


            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(lPath, lAssetName, lObjName, lRO), null);
            Texture lTex = lRO.Obj as Texture;
            // A failed load adds nothing, so later textures sit one slot lower than their number
            // suggests.
            if (lTex != null)
            {
                mTexList.Add(lTex);
            }
            mLoadIndex += 1;
            
            // With a count of 3, textures 1, 2 and 3 load; after the third, the index becomes 4
            // and 3 < 4 ends the loop.
            if (mGameCount < mLoadIndex)
                break;
        }
        mLoadTexEnd = true;
    }

    public IEnumerator Rcv_TableInfo(ByteArrayBuffer vMsg)
    {
        rLittleGameTableInfo lInfo = new rLittleGameTableInfo();
        lInfo.StartTime = vMsg.ReadDateTime();
        lInfo.EndTime  = vMsg.ReadDateTime();
        // Read as a byte, so a table holds at most 255 game records.
        lInfo.GameCount = vMsg.ReadByte();
        mGameCount = lInfo.GameCount;

        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadTex(), null);

        // A table sent to the open list replaces the entries it shows.
        mGameList.Clear();

        rTableCheckLimit[] lList = new rTableCheckLimit[lInfo.GameCount];
        for (int i = 0; i < lInfo.GameCount; i++)
        {
            // Each record is a byte kind, a ushort state and four ints, read in exactly this
            // order; reading them in any other order misreads every later field.
            byte lbGameKind = vMsg.ReadByte();
            ushort lState = vMsg.ReadUShort();
            int leLow = vMsg.ReadInt();
            int leHigh = vMsg.ReadInt();
            int liBuyMoney = vMsg.ReadInt();
            int liMinLimit = vMsg.ReadInt();
            lList[i] = new rTableCheckLimit(lbGameKind, 0, lState, leLow, leHigh, liBuyMoney, liMinLimit, 0, 0);

            rLittleGameList lLittleGameList = new rLittleGameList();
            lLittleGameList.GameIndex = lbGameKind;
            lLittleGameList.Tex = GetTex(lbGameKind);
            lLittleGameList.BuyMoney = liBuyMoney;

            // Only the first entry shows the schedule: it starts if server time falls inside the
            // window, and every later entry waits with an empty start time.
            if (i == 0)
            {
                if ((CheckIsOpen(lInfo) == true))
                {
                    lLittleGameList.Start = true;
                    lLittleGameList.Wait = false;
                }
                else
                {
                    lLittleGameList.Start = false;
                    lLittleGameList.Wait = false;
                }
                lLittleGameList.StartTime = GetStartTime(lInfo);
            }
            else
            {
                lLittleGameList.Start = false;
                lLittleGameList.Wait = true;
                lLittleGameList.StartTime = "";
            }

            mGameList.Add(lLittleGameList, false);
        }
    }

    /// <summary>
    /// Game kind k maps to mTexList[k - 1], so kind 2 gets index 1; kind 0 or a kind past the list
    /// returns null.
    /// </summary>
    Texture GetTex(byte vGameKind)
    {
        Texture lTex = null;
        for (int i = 0; i < mTexList.Count; i++)
        {
            if ((vGameKind - 1) == i)
            {
                lTex = mTexList[i];
                break;
            }
        }
        return lTex;
    }

    /// <summary>
    /// A start of March 5 14:30 and an end of March 6 09:00 give "03/05 14:30", an arrow line, then
    /// "03/06 09:00"; the year is dropped.
    /// </summary>
    string GetStartTime(rLittleGameTableInfo vInfo)
    {
        string lStartTime = string.Empty;
        string lEndTime = string.Empty;

        lStartTime = vInfo.StartTime.Month.ToString("d2") + "/" + vInfo.StartTime.Day.ToString("d2")
                        + " " + vInfo.StartTime.Hour.ToString("d2") + ":" + vInfo.StartTime.Minute.ToString("d2");
        lEndTime = vInfo.EndTime.Month.ToString("d2") + "/" + vInfo.EndTime.Day.ToString("d2")
                        + " " + vInfo.EndTime.Hour.ToString("d2") + ":" + vInfo.EndTime.Minute.ToString("d2");
        return lStartTime + "\n▼\n" + lEndTime;
    }

    /// <summary>
    /// Both bounds are inclusive: a server time equal to the start or the end counts as open.
    /// </summary>
    bool CheckIsOpen(rLittleGameTableInfo vInfo)
    {
        DateTime lCurTime = GameInfo.GameMgr.ServerTime;
        if(lCurTime < vInfo.StartTime)
            return false;

        if(lCurTime > vInfo.EndTime)
            return false;

        return true;
    }

}
