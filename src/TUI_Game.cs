/*
 * Builds the lobby screen that lists the games and plays background music. BuildUI loads the game
 * panel, fills the list's texture pool from two texture sets, hands the list the byte array passed
 * in, starts looping music, then hides the loading screen. When a login UI exists, the loading
 * screen is shown with a different flag and that UI's Login coroutine is started once the lobby is
 * ready. Achievement data is requested and unused assets are unloaded last. The left and right
 * buttons page the list one item at a time.
 */
using UnityEngine;
using System.Collections;

public class TUI_Game : TUI_Base 
{
    #region Panel
    GameObject mPanel_Game = null;
    #endregion
    #region Component
    OUIGameList mGameList;
    #endregion
    #region Property
    public OUIGameList GameList
    {
        get { return mGameList; }
    }
    #endregion
    #region Audio
    TAudio mAud_Background;                  //背景音樂
    #endregion
    #region Effect
    private GameObject mAllGameEffect;
    private GameObject[] mGameEffectList;
    #endregion

    //---------------------------------------------------------------------------
    public TUI_Game(
           TUIMgr vUIMgr,
           eUI vUI,
           string vUIName, 
           eCamera vCameraKind,
           int vDepth,
           int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Game = null;
        mGameList = null;
        mAud_Background = null;
    }
    /// <summary>
    /// Frees the background music source; the panel and list references are only dropped before
    /// base.CloseUI.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Game = null;
        mGameList = null;
        if (mAud_Background != null)
        {
            mAud_Background.Free(); mAud_Background = null;
        }
        base.CloseUI();
    }
    
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = (object)vValue;
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        // Whether the login UI exists decides the loading flag here and whether its Login
        // coroutine is started at the end.
        TUI_Login vUI = (TUI_Login)mUIMgr.GetUI(eUI.Login);
        if (vUI != null)
        {
            mUIMgr.ShowLoading(mShell, false);
        } else {
            mUIMgr.ShowLoading(mShell, true);
        }

        //------------------
        //Panel_Game
        //------------------
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Game", vObject, false));
        mPanel_Game = vObject.Obj as GameObject;

        if (mPanel_Game != null)
        {
            this.AddToBone(mPanel_Game, "", eBone.Orginal);

            //Common Atlas
            TResObject zObject = new TResObject();

            // Textures come from the persistent data folder under the language path, with the
            // language string appended to each set name.
            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, "Mat_Game" + GameInfo.RoleMgr.LanguageString, zObject));
            //Load Game List
            byte[] gameAry = (byte[])zValue;
            mGameList = FindChild("Panel_Game/Panel_List").AddComponent<OUIGameList>();
            mGameList.Item = FindChild("Panel_Game/Item");

            for (int i = 0; i < Const_Common.GAMESET.Length; i++)
            {
                for (int j = 0; j < zObject.Objs.Length; j++)
                {
                    mGameList.TexPool.Add(new rTex(zObject.Objs[j].name, zObject.Objs[j] as Texture));
                }
            }

            //遊戲右上提示 serverName
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, "Mat_LobbyIcon" + GameInfo.RoleMgr.LanguageString, zObject));

            for (int i = 0; i < Const_Common.GAMESET.Length; i++)
            {
                for (int j = 0; j < zObject.Objs.Length; j++)
                {
                    mGameList.TexPool.Add(new rTex(zObject.Objs[j].name, zObject.Objs[j] as Texture));
                }
            }

            zObject.Dispose(); zObject = null;

            // Assigned only after TexPool holds both texture sets.
            mGameList.GameAry = gameAry;
        }

        //------------------------------------
        // Background audio
        //------------------------------------
        vPath = Const_Common.GetLobbyBundle(eBundleKind.Audio);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
            GameInfo.DataMgr.LoadAudio(
                vPath,
                "Aud_Background",
                "BG_001",
                vObject));

        if (vObject.Obj != null)
        {
            // The audio source is added to the game panel and loops until CloseUI frees it.
            mAud_Background = GameInfo.AudioMgr.Add(mPanel_Game, eAudio.Music);
            mAud_Background.clip = vObject.Obj as AudioClip;
            mAud_Background.playOnAwake = false;
            mAud_Background.loop = true;
            mAud_Background.Play();
        }

        SetEventMask(mPanel_Game);

        //------------------------------------

        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);        

        //------------------------------------
        //UnloadResource
        vObject.Dispose(); vObject = null;

        if (vUI != null)
        {
            // Login starts only after the lobby is built, the loading screen is hidden and vObject
            // is released.
            GameInfo.CoroutineMgr.StartCoroutine(vUI.Login());
        }
        //領取所需Achievement
        GameInfo.AchievementMgr.Send_Get_OD_Data();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Linear search by exact name; returns the first match, or null when none matches.
    /// </summary>
    public GameObject GetGameEffect(string vName)
    {
        GameObject obj = null;
        for (int i = 0; i < mGameEffectList.Length; i++)
        {
            if (vName == mGameEffectList[i].name)
            {
                obj = mGameEffectList[i];
                break;
            }
        }

        return obj;
    }
    //---------------------------------------------------------------------------
    // Custom Method
    //---------------------------------------------------------------------------
    public void Button_L(object vObject)
    {
        // Moves one item to the left of the current selection.
        MovePage(mGameList.SelectIndex - 1);
    }
    public void Button_R(object vObject)
    {
        // A negative selection is treated as 0. Paging stops once the items from the selection
        // onward fit in one view: with 8 items and a UnitCount of 5, selection 3 leaves 5 and does
        // not move, while selection 2 leaves 6 and moves to 3.
        if (mGameList.SelectIndex < 0)
        {
            mGameList.SelectIndex = 0;
        }
        if (mGameList.Info.Count - mGameList.SelectIndex <= mGameList.UnitCount)
        {
            return;
        }

        MovePage(mGameList.SelectIndex + 1);
    }

    private void MovePage(int vIndex)
    {
        // The scroll is requested first and SelectIndex is updated after it, so the selection
        // records the last requested item.
        mGameList.MoveToItem(vIndex, 5.0f, true);
        mGameList.SelectIndex = vIndex;
    }
}
