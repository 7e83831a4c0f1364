/*
 * Loads and caches a Unity client's data tables, fonts and asset bundles, and releases them again.
 * The constructor registers the instance as GameInfo.DataMgr. Init and LoadData(TResObject,
 * string) fill shared state: the UIFont fields on GameInfo.GameMgr and the private table fields
 * read through the properties at the end of the class. Each coroutine loader takes a TResObject,
 * clears it, and returns its result in Obj, Objs, Data, Name, IsErr or Bundle, so it must be run
 * with StartCoroutine and waited on before that TResObject is read. AddFont restyles each loaded
 * prefab with whichever Chinese font is already present, so the order in which fonts load decides
 * the font later prefabs get.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 以IEnumerator Load開頭是直接加載資源 IEnumerator Get開頭是加載資源並強制Load
/// </summary>
public class TDataMgr 
{
    /// <summary>
    /// MonoBehaviour passed to the constructor and dropped by Free; the loaders here start their
    /// nested coroutines through GameInfo.CoroutineMgr rather than through this reference.
    /// </summary>
    MonoBehaviour mMono;

    /// <summary>
    /// Registers this instance as the global GameInfo.DataMgr and sets the listed table fields to
    /// null, so each of those tables reads as not yet loaded and LoadData(TResObject, string)
    /// builds it on its first call.
    /// </summary>
    public TDataMgr(MonoBehaviour vMono)
    {
        GameInfo.DataMgr = this;
        mMono = vMono;
        mData_ItemData = null;
        mData_Level = null;
        mData_Message = null;
        mData_RandomName = null;
        mData_ShowMeMoney = null;
        mData_Market = null;
        mData_Prize = null;
        mData_Rank = null;
        mData_Achievement = null;
        mData_KeepLogInItem = null;
        mData_KeepLogInTime = null;
        mData_HeroBaseProb = null;
        mData_HeroBaseRate = null;
        mData_HeroMode = null;
        mData_HeroVideoProb = null;
        mData_HeroVideoData = null;
        mData_EffortPic = null;
        mData_Activity = null;
        mData_LuckEffect = null;
        mData_Exchange = null;
        mData_ServerIP = null;
        mData_DirtyWord = null;
        mData_News = null;
        mData_Notification = null;
        mData_Scratch = null;
        mData_FirstStored = null;
        mData_LuckyCardPrize = null;
        mData_String = null;
        mData_TrunSlot = null;
        mData_Mahjong = null;
        mData_GameCountryData = null;
        mData_ASetting = null;
        mData_SportGameTeam = null;
        mData_LuckyCardComment = null;
        mData_GameString = null;
        mData_HorseRacingSpeed = null;
        mData_HorseNamePercentage = null;
    }

    /// <summary>
    /// Tears down in this order: the global GameInfo.DataMgr slot is cleared first so other code
    /// stops reaching this instance, then the MonoBehaviour reference, then every loaded table
    /// through FreeData.
    /// </summary>
    public void Free()
    {
        GameInfo.DataMgr = null;
        mMono = null;
        FreeData();

    }
    /// <summary>
    /// Frees each loaded table and nulls its field. The null matters because LoadData(TResObject,
    /// string) only builds a table whose field is null, so a reload after FreeData rebuilds every
    /// table cleared here. Tables that were never loaded are skipped, and a second call in a row
    /// finds every field null and does nothing.
    /// </summary>
    public void FreeData()
    {
        if (mData_ItemData != null)
        {
            mData_ItemData.Free();
            mData_ItemData = null;
        }

        if (mData_Level != null)
        {
            mData_Level.Free();
            mData_Level = null;
        }
        if (mData_Message != null)
        {
            mData_Message.Free();
            mData_Message = null;
        }
        if (mData_RandomName != null)
        {
            mData_RandomName.Free();
            mData_RandomName = null;
        }

        if (mData_ShowMeMoney != null)
        {
            mData_ShowMeMoney.Free();
            mData_ShowMeMoney = null;
        }

        if (mData_Market != null)
        {
            mData_Market.Free();
            mData_Market = null;
        }

        if (mData_Prize != null)
        {
            mData_Prize.Free();
            mData_Prize = null;
        }

        if(mData_Rank!=null)
        {
            mData_Rank.Free();
            mData_Rank = null;
        }

        if(mData_Achievement!=null)
        {
            mData_Achievement.Free();
            mData_Achievement = null;
        }

        if(mData_KeepLogInItem!=null)
        {
            mData_KeepLogInItem.Free();
            mData_KeepLogInItem = null;
        }

        if (mData_KeepLogInTime != null)
        {
            mData_KeepLogInTime.Free();
            mData_KeepLogInTime = null;
        }

        if(mData_HeroBaseProb!=null)
        {
            mData_HeroBaseProb.Free();
            mData_HeroBaseProb = null;
        }

        if (mData_HeroBaseRate != null)
        {
            mData_HeroBaseRate.Free();
            mData_HeroBaseRate = null;
        }

        if (mData_HeroMode != null)
        {
            mData_HeroMode.Free();
            mData_HeroMode = null;
        }
        if(mData_HeroVideoProb!=null)
        {
            mData_HeroVideoProb.Free();
            mData_HeroVideoProb = null;
        }

        if(mData_HeroVideoData!=null)
        {
            mData_HeroVideoData.Free();
            mData_HeroVideoData = null;
        }
        if (mData_EffortPic != null)
        {
            mData_EffortPic.Free();
            mData_EffortPic = null;
        }
        if (mData_Activity != null)
        {
            mData_Activity.Free();
            mData_Activity = null;
        }

        if(mData_LuckEffect!=null)
        {
            mData_LuckEffect.Free();
            mData_LuckEffect = null;
        }

        if(mData_Exchange != null)
        {
            mData_Exchange.Free();
            mData_Exchange = null;
        }

        if (mData_ServerIP != null)
        {
            mData_ServerIP.Free();
            mData_ServerIP = null;
        }

        
        if (mData_DirtyWord != null)
        {
            mData_DirtyWord.Free();
            mData_DirtyWord = null;
        }

        if (mData_News != null)
        {
            mData_News.Free();
            mData_News = null;
        }

        if (mData_Notification != null)
        {
            mData_Notification.Free();
            mData_Notification = null;
        }

        if (mData_Scratch != null)
        {
            mData_Scratch.Free();
            mData_Scratch = null;
        }

        if (mData_FirstStored != null)
        {
            mData_FirstStored.Free();
            mData_FirstStored = null;
        }

        if (mData_LuckyCardPrize != null)
        {
            mData_LuckyCardPrize.Free();
            mData_LuckyCardPrize = null;
        }
        if (mData_String != null)
        {
            mData_String.Free();
            mData_String = null;
        }

        if (mData_TrunSlot != null)
        {
            mData_TrunSlot.Free();
            mData_TrunSlot = null;
        }

        if (mData_Mahjong != null)
        {
            mData_Mahjong.Free();
            mData_Mahjong = null;
        }

        if (mData_GameCountryData != null)
        {
            mData_GameCountryData.Free();
            mData_GameCountryData = null;
        }
        if (mData_ASetting != null)
        {
            mData_ASetting.Free();
            mData_ASetting = null;
        }

        if (mData_SportGameTeam != null)
        {
            mData_SportGameTeam.Free();
            mData_SportGameTeam = null;
        }

        if (mData_LuckyCardComment != null)
        {
            mData_LuckyCardComment.Free();
            mData_LuckyCardComment = null;
        }

        if (mData_GameString != null)
        {
            mData_GameString.Free();
            mData_GameString = null;
        }

        if (mData_HorseRacingSpeed != null)
        {
            mData_HorseRacingSpeed.Free();
            mData_HorseRacingSpeed = null;
        }

        if (mData_HorseNamePercentage != null)
        {
            mData_HorseNamePercentage.Free();
            mData_HorseNamePercentage = null;
        }

        // This field is not in the constructor's reset list; until LoadData builds it, it holds
        // the language default of null for a reference field, so this check behaves the same as
        // for the others.
        if (mData_ViewProductTokenPrize != null)
        {
            mData_ViewProductTokenPrize.Free();
            mData_ViewProductTokenPrize = null;
        }
    }

    /// <summary>
    /// 是否需要加载图集
    /// </summary>
    /// <returns></returns>
    private bool CheckNeedLoadAtlas(string vName)
    {
        // Returns true only when the name contains "Panel_" and GameInfo.UIMgr.AtlasMap has no
        // entry under that name. "Panel_Shop" with no entry gives true, the same name once stored
        // gives false, and "Icon_Shop" gives false without any lookup; the Contains test is case
        // sensitive.
        if (vName.Contains("Panel_") == false)
        {
            return false;
        }

        UIAtlas val = null;

        if (GameInfo.UIMgr.AtlasMap.TryGetValue(vName, out val) == true)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public IEnumerator Init()
    {
        {
            // Loads the Word_Chinese01 font from the streaming-assets words folder once; if
            // GameMgr already holds it, only the debug message runs. The yield waits for the whole
            // LoadBundle coroutine, so vObject.Obj holds the instantiated font prefab by the next
            // line.
            TResObject vObject = new TResObject();

            string vPath = Const_Common.GetStreamAssetsData(rStreamingKind.Words);

            if (GameInfo.GameMgr.Word_Chinese01 == null)
            {
                // vIsFont is true, but AddFont runs inside LoadBundle before Word_Chinese01 is
                // assigned on the next line, so the font prefab's own labels are restyled only
                // when Word_Chinese02 is already loaded.
                yield return GameInfo.CoroutineMgr.StartCoroutine(LoadBundle(vPath, "Word_Chinese01", vObject, true, true));
                // GameMgr keeps the UIFont from the instantiated clone that LoadBundle left in
                // vObject.Obj; that clone outlives the bundle, which LoadBundle releases with
                // Unload(false).
                GameInfo.GameMgr.Word_Chinese01 = (vObject.Obj as GameObject).GetComponent<UIFont>();
            }

            GameInfo.DebugMsg("DataMgr Init!");

            // vObject is local to Init, so it is disposed here once the font has been handed to
            // GameMgr.
            vObject.Dispose();
        }
    }

    /// <summary>
    /// Load UI摰绰撣琿”
    /// </summary>
    public IEnumerator LoadAtlasAndFree(string vPath, string vName, TResObject vObject)
    {
        // Runs LoadAtlas, then releases the WWW and bundle that LoadAtlas left in vObject.Bundle.
        // Unload(false) drops the bundle data but keeps objects already loaded from it, so
        // vObject.Obj stays usable after this returns. On a failed load Bundle was never set and
        // nothing is released.
        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAtlas(vPath, vName, vObject));

        if (vObject.Bundle != null)
        {
            vObject.Bundle.assetBundle.Unload(false);
            vObject.Bundle.Dispose();
            vObject.Bundle = null;
        }
    }

    /// <summary>
    /// Load UI picture
    /// </summary>
    public IEnumerator LoadAtlas(string vPath, string vName, TResObject vObject)
    {
        // Builds the address from vPath, vName and ".unity3d" and turns it into an absolute URI so
        // WWW can read it; an absolute local path becomes a file URI. On an error the WWW is
        // disposed and vObject keeps whatever Clear left in it.
        vObject.Clear();
        string vURL = string.Format("{0}{1}.unity3d", vPath, vName);
        vURL = new System.Uri(vURL).AbsoluteUri;

        WWW vBundle = new WWW(vURL);

        while (!vBundle.isDone)
        {
            if (vBundle.error != null)
            {
                GameInfo.DebugMsg(vBundle.error);
                vBundle.Dispose();
                yield break;
            }
            // Yielding the WWW waits until it is done, so in practice the loop body runs once and
            // the check after the loop is the one that sees download errors.
            yield return vBundle;
        }

        //檢查是否有Error
        if (vBundle.error != null)
        {
            GameInfo.DebugMsg(vBundle.error);
            vBundle.Dispose();
            yield break;
        }

        // Returns the prefab asset itself, not an instance; Obj and Name are set only when a
        // GameObject asset with exactly this name exists.
        GameObject obj = vBundle.assetBundle.LoadAsset(vName, typeof(GameObject)) as GameObject;

        if (obj != null)
        {
            vObject.Obj = obj;
            vObject.Name = vName;
        }

        // The WWW is stored in vObject.Bundle even when no prefab was found, so the caller owns it
        // and must unload and dispose it, as LoadAtlasAndFree does; LoadBundle, LoadMat or
        // LoadTexture run later with the same vObject also release it.
        vObject.Bundle = vBundle;
    }


    ////////////////////////////////////////////     Spine  readfile
    ///  
    /// 
    /// <summary>
    /// Load 
    /// </summary>
    public IEnumerator LoadBundle_Spine(string vPath, string vName, TResObject vObject, bool vIsStreamAsset = false, bool vIsFont = true)
    {
        // Takes the same steps as LoadBundle. The file name is lower-cased while the asset inside
        // is looked up by vName as given, so "Spine_Boss" opens "spine_boss.unity3d" and loads the
        // asset "Spine_Boss". The path goes straight to AssetBundle.LoadFromFileAsync, so vPath
        // must be a file-system path, not a URL.
        vObject.Clear();
        string StrvName = vName.ToLower();

        string vURL = string.Format("{0}{1}.unity3d", vPath, StrvName);

        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(vURL);
        yield return request;

        var loadbundle = request.assetBundle;
        if (loadbundle == null)
        {
            Debug.Log("Failed to load :" + StrvName + " AssetBundle!");
            yield break;
        }

        // Waiting on the async request before reading prefabe.asset lets the main thread keep
        // running frames while the prefab loads.
        var prefabe = loadbundle.LoadAssetAsync<GameObject>(vName); //assetBundle
        yield return prefabe;
        // vObject.Obj receives a scene instance of the prefab, not the asset, so the caller owns
        // that GameObject; it survives the Unload(false) below.
        vObject.Obj = Object.Instantiate(prefabe.asset) as GameObject;
        vObject.Name = vName;
        if (vIsFont == true)
        {
            AddFont(vObject.Obj as GameObject);
        }

        // Unload(false) frees the bundle's file data but leaves loaded assets and the instance in
        // place; Unload(true) here would strip the instance of the meshes, materials and textures
        // it uses from the bundle.
        loadbundle.Unload(false);

        // Releases a WWW-backed bundle still parked in vObject.Bundle, such as one left by
        // LoadAtlas, so a TResObject reused across loaders does not keep it alive.
        if (vObject.Bundle != null)
        {
            vObject.Bundle.assetBundle.Unload(false);
            vObject.Bundle.Dispose();
            vObject.Bundle = null;
        }
    }
    /// <summary>
    /// Looks the renderer's shader up again by its own name with Shader.Find and assigns the
    /// result, so the material uses the shader the running player has under that name. Reading
    /// .material gives the renderer its own material instance. A missing MeshRenderer or material
    /// throws, and any exception is swallowed after the log message.
    /// </summary>
    public void SetShader(GameObject iObj)
    {
        try
        {
            Shader Shaders = Shader.Find(iObj.GetComponent<MeshRenderer>().material.shader.name);
            iObj.GetComponent<MeshRenderer>().material.shader = Shaders;
        }
        catch
        {
            GameInfo.DebugMsg("Spine Shader ERRRROR");
        }
    }

    /// <summary>
    /// Load 
    /// </summary>
    public IEnumerator LoadBundle(string vPath, string vName, TResObject vObject, bool vIsStreamAsset = false, bool vIsFont = true)
    {
        // Loads one prefab from a bundle file and returns an instance of it in vObject.Obj. The
        // file name is vName lower-cased plus ".unity3d", while the asset is requested by vName
        // unchanged: "Word_Symbol" opens "word_symbol.unity3d" and loads "Word_Symbol". If the
        // file cannot be opened, the coroutine logs and ends with vObject as Clear left it.
        vObject.Clear();
        string StrvName = vName.ToLower();

        string vURL = string.Format("{0}{1}.unity3d", vPath, StrvName);

        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(vURL);
        // The yield waits until the file is opened; request.assetBundle is null when the file is
        // absent, is not a bundle, or that bundle is already loaded, and the check below ends the
        // coroutine in each of those cases.
        yield return request;

        var loadbundle =request.assetBundle;
        if(loadbundle == null)
        {
            Debug.Log("Failed to load :" + StrvName + " AssetBundle!");
            yield break;
        }

        // The GameObject type filter means an asset of another type with the same name is not
        // found.
        var prefabe = loadbundle.LoadAssetAsync<GameObject>(vName); //assetBundle
        yield return prefabe;
        vObject.Obj = Object.Instantiate(prefabe.asset) as GameObject;
        vObject.Name = vName;
        // With vIsFont true, every active UILabel and UIPopupList under the instance is pointed at
        // the currently loaded Chinese font before the caller sees it; pass false for prefabs
        // whose fonts must stay as authored.
        if (vIsFont == true)
        {
            AddFont(vObject.Obj as GameObject);
        }

        // Unloading here also lets a later call open the same bundle file again, which
        // LoadFromFileAsync refuses while the bundle is still loaded.
        loadbundle.Unload(false);
            
        if(vObject.Bundle != null)
        {
            vObject.Bundle.assetBundle.Unload(false);
            vObject.Bundle.Dispose();
            vObject.Bundle = null;
        }
    }

    /// <summary>
    /// 摰绰撣琿”
    /// </summary>
    public IEnumerator LoadData(TResObject vObject, string iName = "datas")
    {
        // Opens persistentDataPath + "/Resources/" + GameInfo.LangPath + "Data/" + iName +
        // ".unity3d"; with the default iName and a LangPath of "en/" that is
        // ".../Resources/en/Data/datas.unity3d". Each asset in it becomes UTF-8 bytes handed to
        // the table class chosen by the asset's name. A missing bundle logs and ends the coroutine
        // before any table or font is loaded.
        vObject.Clear();

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Data/";

        string vURL = string.Format("{0}{1}.unity3d", vPath, iName);

        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(vURL);
        yield return request;

        var loadbundle = request.assetBundle;
        if (loadbundle == null)
        {
            Debug.Log("Failed to load :" + iName + " AssetBundle!");
            yield break;
        }

        var prefabe = loadbundle.LoadAllAssetsAsync(); //assetBundle
        yield return prefabe;
        // allAssets is read only after the yield, once the request has finished.
        Object[] prefabeObj = prefabe.allAssets;

        if (true)
        {
            byte[] data;
            for (int i = 0; i < prefabeObj.Length; i++)
            {
                // Each asset's ToString result is encoded, which for a TextAsset is its text. The
                // bytes are built for every asset, including names the switch ignores.
                data = System.Text.Encoding.UTF8.GetBytes(prefabeObj[i].ToString());
                // The asset name, not its type, picks the table, and matching is exact and case
                // sensitive; unknown names fall through with no effect. A table is built only
                // while its field is null, so the first asset of a given name wins, and a second
                // LoadData call leaves loaded tables untouched until FreeData clears them.
                switch (prefabeObj[i].name)
                {
                    case "ItemData":
                        {
                            if (mData_ItemData == null)
                            {
                                mData_ItemData = new Data_ItemData();
                                mData_ItemData.LoadJson(data);
                            }
                        }
                        break;
                    case "Level":
                        {
                            if (mData_Level == null)
                            {
                                mData_Level = new Data_Level();
                                mData_Level.LoadJson(data);
                            }
                        }
                        break;
                    case "Message":
                        {
                            if (mData_Message == null)
                            {
                                mData_Message = new Data_Message();
                                mData_Message.LoadJson(data);
                            }
                        }
                        break;
                    case "RandomName":
                        {
                            if (mData_RandomName == null)
                            {
                                mData_RandomName = new Data_RandomName();
                                mData_RandomName.LoadJson(data);
                                // RandomName alone gets an Analyze pass after LoadJson, and both
                                // run before this coroutine yields again.
                                mData_RandomName.Analyze();
                            }
                        }
                        break;

                    case "ShowMeMoney":
                        {
                            if (mData_ShowMeMoney == null)
                            {
                                mData_ShowMeMoney = new Data_ShowMeMoney();
                                mData_ShowMeMoney.LoadJson(data);
                            }
                        }
                        break;

                    case "Market":
                        {
                            if (mData_Market == null)
                            {
                                mData_Market = new Data_Market();
                                mData_Market.LoadJson(data);
                            }
                        }
                        break;

                    case "Prize":
                        {
                            if (mData_Prize == null)
                            {
                                mData_Prize = new Data_Prize();
                                mData_Prize.LoadJson(data);
                            }
                        }
                        break;
                    case "Rank":
                        {
                            if (mData_Rank == null)
                            {
                                mData_Rank = new Data_Rank();
                                mData_Rank.LoadJson(data);
                            }
                        }
                        break;

                    case "KeepLogInItem":
                        {
                            if (mData_KeepLogInItem == null)
                            {
                                mData_KeepLogInItem = new Data_KeepLogInItem();
                                mData_KeepLogInItem.LoadJson(data);
                            }
                        }
                        break;

                    case "KeepLogInTime":
                        {
                            if (mData_KeepLogInTime == null)
                            {
                                mData_KeepLogInTime = new Data_KeepLogInTime();
                                mData_KeepLogInTime.LoadJson(data);
                            }
                        }
                        break;
                    case "Activity":
                        {
                            if (mData_Activity == null)
                            {
                                mData_Activity = new Data_Activity();
                                mData_Activity.LoadJson(data);
                            }
                        }
                        break;

                    case "Exchange":
                        {
                            if (mData_Exchange == null)
                            {
                                mData_Exchange = new Data_Exchange();
                                mData_Exchange.LoadJson(data);
                            }
                        }
                        break;

                    case "ServerIP":
                        {
                            if (mData_ServerIP == null)
                            {
                                mData_ServerIP = new Data_ServerIP();
                                mData_ServerIP.LoadJson(data);
                            }
                        }
                        break;

                    

                    case "DirtyWord":
                        {
                            if (mData_DirtyWord == null)
                            {
                                mData_DirtyWord = new Data_DirtyWord();
                                mData_DirtyWord.LoadJson(data);
                            }
                        }
                        break;
                    case "News":
                        {
                            if (mData_News == null)
                            {
                                mData_News = new Data_News();
                                mData_News.LoadJson(data);
                            }
                        }
                        break;
                    case "Notification":
                        {
                            if (mData_Notification == null)
                            {
                                mData_Notification = new Data_Notification();
                                mData_Notification.LoadJson(data);
                            }
                        }
                        break;
                    
                    case "FirstStored":
                        {
                            if (mData_FirstStored == null)
                            {
                                mData_FirstStored = new Data_FirstStored();
                                mData_FirstStored.LoadJson(data);
                            }
                        }
                        break;
                    case "String":
                        {
                            if (mData_String == null)
                            {
                                mData_String = new Data_String();
                                mData_String.LoadJson(data);
                            }
                        }
                        break;
                    

                    case "TrunSlot":
                        {
                            if (mData_TrunSlot == null)
                            {
                                mData_TrunSlot = new Data_TrunSlot();
                                mData_TrunSlot.LoadJson(data);
                            }
                        }
                        break;

                    //英雄磁台
                    case "HeroSlotBaseProb":
                        {
                            // In several cases below the asset name differs from the table name:
                            // "HeroSlotBaseProb" fills Data_HeroBaseProb, "LuckyCardData" fills
                            // Data_Scratch and "MahjongScoringData" fills Data_Mahjong. These
                            // cases assign through the public setters, which write the same
                            // private fields that FreeData clears.
                            if (Data_HeroBaseProb == null)
                            {
                                Data_HeroBaseProb = new Data_HeroBaseProb();
                                Data_HeroBaseProb.LoadJson(data);
                            }
                        }
                        break;

                    case "HeroSlotBaseRate":
                        {
                            if (Data_HeroBaseRate == null)
                            {
                                Data_HeroBaseRate = new Data_HeroBaseRate();
                                Data_HeroBaseRate.LoadJson(data);
                            }
                        }
                        break;

                    case "HeroSlotMode":
                        {
                            if (Data_HeroMode == null)
                            {
                                Data_HeroMode = new Data_HeroMode();
                                Data_HeroMode.LoadJson(data);
                            }
                        }
                        break;

                    //刮刮樂
                    case "LuckyCardData":
                        {
                            if (Data_Scratch == null)
                            {
                                Data_Scratch = new Data_Scratch();
                                Data_Scratch.LoadJson(data);
                            }
                        }
                        break;


                    case "LuckyCardPrize":
                        {
                            if (Data_LuckyCardPrize == null)
                            {
                                Data_LuckyCardPrize = new Data_LuckyCardPrize();
                                Data_LuckyCardPrize.LoadJson(data);
                            }
                        }
                        break;

                    //麻將胡
                    case "MahjongScoringData":
                        {
                            if (Data_Mahjong == null)
                            {
                                Data_Mahjong = new Data_Mahjong();
                                Data_Mahjong.LoadJson(data);
                            }
                        }
                        break;

                    //國家資料
                    case "GameCountryData":
                        {
                            if (Data_GameCountryData == null)
                            {
                                Data_GameCountryData = new Data_GameCountryData();
                                Data_GameCountryData.LoadJson(data);
                            }
                        }
                        break;

                    case "ASetting":
                        {
                            if (Data_ASetting == null)
                            {
                                Data_ASetting = new Data_ASetting();
                                Data_ASetting.LoadJson(data);
                                // Right after parsing, the row with key 1 supplies its Version and
                                // ServerSite to GameInfo.HTTPMgr, so the ASetting asset must
                                // contain a row with key 1.
                                GameInfo.HTTPMgr.SetIOSHTTPInfo(Data_ASetting.GetDataByKey(1).Version, Data_ASetting.GetDataByKey(1).ServerSite);

                            }
                        }
                        break;

                    case "SportGameTeam":
                        {
                            if (Data_SportGameTeam == null)
                            {
                                Data_SportGameTeam = new Data_SportGameTeam();
                                Data_SportGameTeam.LoadJson(data);
                            }
                        }
                        break;

                    

                    case "LuckyCardComment":
                        {
                            if (Data_LuckyCardComment == null)
                            {
                                Data_LuckyCardComment = new Data_LuckyCardComment();
                                Data_LuckyCardComment.LoadJson(data);
                            }

                        }
                        break;

                    case "GameString":
                        {
                            if (Data_GameString == null)
                            {
                                Data_GameString = new Data_GameString();
                                Data_GameString.LoadJson(data);
                            }
                        }
                        break;

                    case "ViewProductTokenPrize":
                        {
                            if (mData_ViewProductTokenPrize == null)
                            {
                                mData_ViewProductTokenPrize = new Data_ViewProductTokenPrize();
                                mData_ViewProductTokenPrize.LoadJson(data);
                            }
                        }
                        break;
                }

            }
        }

        // The bundle is unloaded with false once every asset has been encoded and parsed, which
        // also lets the next call open the same file again.
        loadbundle.Unload(false);


        // The lobby word fonts load after the tables, each only once. The order matters for
        // AddFont: while Word_Chinese02 loads it is still null, so its own labels get
        // Word_Chinese01 if that exists; Word_Symbol loads after Word_Chinese02 is set and is
        // restyled with it.
        vPath = Const_Common.GetLobbyBundle(eBundleKind.Words);
        if (GameInfo.GameMgr.Word_Chinese02 == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadBundle(vPath, "Word_Chinese02", vObject,false,true));
            // The caller's vObject is reused for both fonts, so its Obj ends up as the last font
            // instance loaded here.
            GameInfo.GameMgr.Word_Chinese02 = (vObject.Obj as GameObject).GetComponent<UIFont>();
        }
        if (GameInfo.GameMgr.Word_Symbol == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadBundle(vPath, "Word_Symbol", vObject, false, true));
            GameInfo.GameMgr.Word_Symbol = (vObject.Obj as GameObject).GetComponent<UIFont>();
        }
        
    }

    /// <summary>
    /// 摰絲銵
    /// </summary>
    public IEnumerator LoadData(string vPath, string vName, TResObject vObject)
    {
        // Reads vPath + vName + ".txt" through WWW as raw bytes, with a local path turned into a
        // file URI first. On any error IsErr is set and Data nulled; success does not touch IsErr.
        vObject.Clear();
        string vURL = string.Format("{0}{1}.txt", vPath, vName);
        vURL = new System.Uri(vURL).AbsoluteUri;
        // The using block disposes the WWW on every exit, including each yield break, because
        // ending the iterator runs its finally blocks.
        using (WWW vBundle = new WWW(vURL))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Data = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }

            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Data = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }

            // The bytes go into a new array owned by vObject before the WWW is disposed at the end
            // of the using block; an empty file gives a zero-length array rather than null.
            vObject.Data = new byte[vBundle.bytes.Length];
            System.Array.Copy(vBundle.bytes, 0, vObject.Data, 0, vBundle.bytes.Length);
        }
    }

    /// <summary>
    /// 摰
    /// </summary>
    public IEnumerator LoadMat(string vPath, string vName, string vMatName, TResObject vObject)
    {
        // Opens the bundle named by vMatName exactly as given, not lower-cased, and loads the
        // Material named vName from it. vObject.Obj receives an instantiated copy, so changes to
        // it do not reach the bundle's material asset.
        vObject.Clear();

        string vURL = string.Format("{0}{1}.unity3d", vPath, vMatName);

        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(vURL);
        yield return request;

        var loadbundle = request.assetBundle;
        if (loadbundle == null)
        {
            Debug.Log("Failed to load :" + vMatName + " AssetBundle!");
            yield break;
        }

        var prefabe = loadbundle.LoadAssetAsync<Material>(vName); //assetBundle
        yield return prefabe;

        vObject.Obj = Object.Instantiate(prefabe.asset) as Material;
        vObject.Name = vName;

        loadbundle.Unload(false);

        if (vObject.Bundle != null)
        {
            vObject.Bundle.assetBundle.Unload(false);
            vObject.Bundle.Dispose();
            vObject.Bundle = null;
        }

        loadbundle.Unload(false);
    }

    /// <summary>
    /// 摰瘀絲敹怠”
    /// </summary>
    public IEnumerator LoadAllMat(string vPath, string vName, TResObject vObject)
    {
        // Loads every Material in the bundle file named vName. The path uses vName exactly as
        // given, so the file name's case must match it.
        vObject.Clear();
        string StrvName = vName.ToLower();

        string vURL = string.Format("{0}{1}.unity3d", vPath, vName);

        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(vURL);
        yield return request;

        var loadbundle = request.assetBundle;
        if (loadbundle == null)
        {
            Debug.Log("Failed to LoadAllMat :" + vName + " AssetBundle!");
            yield break;
        }

        var prefabe = loadbundle.LoadAllAssetsAsync<Material>(); //assetBundle
        yield return prefabe;
        Object[] prefabeObj = prefabe.allAssets;

        List<Material> vMatList = new List<Material>();

        for (int i = 0; i < prefabeObj.Length; i++)
        {
            // The is test also drops null entries, so Objs holds only real Material references.
            if (prefabeObj[i] is Material)
            {
                Material aMat = prefabeObj[i] as Material;
                vMatList.Add(aMat);
            }
        }

        // The array holds the bundle's own Material assets, not copies; Unload(false) below leaves
        // them loaded, so editing one changes it for everything that uses that asset.
        vObject.Objs = vMatList.ToArray();

        vMatList.Clear();
        vMatList = null;

        loadbundle.Unload(false);
    }

    /// <summary>
    /// 摰
    /// </summary>
    public IEnumerator LoadTexture(string vPath, string vName, string vTextureName, TResObject vObject)
    {
        // An empty name or the literal "none" means no texture: IsErr is set, Obj is nulled and
        // nothing is opened. The bundle file is vName lower-cased. It is opened with the
        // synchronous AssetBundle.LoadFromFile, so the whole load finishes within one step of the
        // coroutine.
        vObject.Clear();
        string StrvName = vName.ToLower();

        if (vTextureName == "")
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            yield break;
        }

        if (vTextureName == "none")
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            yield break;
        }

        string vURL = string.Format("{0}{1}.unity3d", vPath, StrvName);

        AssetBundle loadbundle = AssetBundle.LoadFromFile(vURL);

        if (loadbundle == null)
        {
            Debug.Log("Failed to LoadTexture :" + vName + " AssetBundle!");
            yield break;
        }

        // If the texture is absent from a bundle whose name contains "Mat_Object", the texture
        // "slot_00000" from the same bundle is used instead, with Name still set to the requested
        // vTextureName. For any other bundle the coroutine unloads and ends without setting IsErr.
        Texture texture = loadbundle.LoadAsset<Texture>(vTextureName);

        if (texture == null)
        {
            if (vName.Contains("Mat_Object"))
            {
                texture = loadbundle.LoadAsset<Texture>("slot_00000");
                vObject.Obj = Object.Instantiate(texture) as Texture;
                vObject.Name = vTextureName;
            }
            else
            {
                loadbundle.Unload(false);
                yield break;
            }
        }
        else
        {
            vObject.Obj = Object.Instantiate(texture) as Texture;
            vObject.Name = vTextureName;
        }

        

        if (vObject.Bundle != null)
        {
            vObject.Bundle.assetBundle.Unload(false);
            vObject.Bundle.Dispose();
            vObject.Bundle = null;
        }
        // Unload(true) destroys every asset loaded from this bundle, including the original
        // texture, which is why only an Instantiate copy is handed back in vObject.Obj.
        loadbundle.Unload(true);
    }

    /// <summary>
    /// 摰瘀絲瘀琿
    /// </summary>
    public IEnumerator LoadAllTexture(string vPath, string vName, TResObject vObject)
    {
        // Returns copies of every Texture in the bundle file named by vName lower-cased; for
        // example "Icons" opens "icons.unity3d".
        vObject.Clear();
        string StrvName = vName.ToLower();
        string vURL = string.Format("{0}{1}.unity3d", vPath, StrvName);

        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(vURL);
        yield return request;

        var loadbundle = request.assetBundle;
        if (loadbundle == null)
        {
            Debug.Log("Failed to LoadAllTexture :" + vName + " AssetBundle!");
            yield break;
        }

        var prefabe = loadbundle.LoadAllAssetsAsync<Texture>(); //assetBundle
        yield return prefabe;
        Object[] prefabeObj = prefabe.allAssets;

        List<Texture> vMatList = new List<Texture>();

        for (int i = 0; i < prefabeObj.Length; i++)
        {
            if (prefabeObj[i] is Texture)
            {
                // Instantiate gives the copy a "(Clone)" suffix, so the asset name is restored for
                // anything that looks textures up by name in vObject.Objs.
                Texture aMat = Object.Instantiate(prefabeObj[i]) as Texture;
                aMat.name = prefabeObj[i].name;
                vMatList.Add(aMat);
            }
        }

        vObject.Objs = vMatList.ToArray();

        vMatList.Clear();
        vMatList = null;

        loadbundle.Unload(false);
    }

    /// <summary>
    /// 摰
    /// </summary>
    public IEnumerator LoadAudio(string vPath, string vName, string vAudioName, TResObject vObject)
    {
        // Empty or "none" audio names fail at once with IsErr set and Obj nulled. The bundle file
        // is vName lower-cased; vAudioName does not choose the asset and only becomes
        // vObject.Name.
        vObject.Clear();
        string StrvName = vName.ToLower();

        if (vAudioName == "")
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            yield break;
        }

        if (vAudioName == "none")
        {
            vObject.IsErr = true;
            vObject.Obj = null;
            yield break;
        }

        string vURL = string.Format("{0}{1}.unity3d", vPath, StrvName);

        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(vURL);
        yield return request;

        var loadbundle = request.assetBundle;
        if (loadbundle == null)
        {
            Debug.Log("Failed to LoadAudio :" + vName + " AssetBundle!");
            yield break;
        }

        var aPrefabe = loadbundle.LoadAllAssetsAsync(); //assetBundle
        yield return aPrefabe;
        Object[] aAssetBundle = aPrefabe.allAssets;

        // The clip is taken from the first asset in the bundle; if that asset is not an AudioClip,
        // the as cast gives null and Obj is null. Unload(false) keeps the clip usable after the
        // bundle is released.
        AudioClip audio = aAssetBundle[0] as AudioClip;
        vObject.Obj = audio;
        vObject.Name = vAudioName;
        loadbundle.Unload(false);
    }


    /// <summary>
    /// 摰瘀絲敹怠絲
    /// </summary>
    public IEnumerator LoadAllAudio(string vPath, string vName, TResObject vObject)
    {
        // Collects every AudioClip in the bundle file named by vName lower-cased into vObject.Objs
        // and skips other asset types. The clips are the bundle's own assets, kept loaded by
        // Unload(false).
        vObject.Clear();
        string StrvName = vName.ToLower();

        string vURL = string.Format("{0}{1}.unity3d", vPath, StrvName);

        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(vURL);
        yield return request;

        var loadbundle = request.assetBundle;
        if (loadbundle == null)
        {
            Debug.Log("Failed to LoadAllAudio :" + vName + " AssetBundle!");
            yield break;
        }

        var aPrefabe = loadbundle.LoadAllAssetsAsync(); //assetBundle
        yield return aPrefabe;
        Object[] aAssetBundle = aPrefabe.allAssets;
        List< AudioClip> vMatList = new List<AudioClip>();

        for (int i = 0; i < aAssetBundle.Length; i++)
        {
            if (aAssetBundle[i] is AudioClip)
            {
                AudioClip aMat = aAssetBundle[i] as AudioClip;
                vMatList.Add(aMat);
            }
        }

        vObject.Objs = vMatList.ToArray();

        vMatList.Clear();
        vMatList = null;

        loadbundle.Unload(false);
    }

    #region 

    /// <summary>
    /// 靘?U3D?批捆蝣箸?暹?
    /// </summary>
    private void AddFont(GameObject vObject)
    {
        // Restyles a freshly instantiated prefab with the loaded Chinese font, preferring
        // Word_Chinese02 and falling back to Word_Chinese01; with neither loaded, nothing changes.
        // GetComponentsInChildren with no argument skips inactive children, so labels under
        // inactive objects keep their authored font.
        if (GameInfo.GameMgr.Word_Chinese02 != null)//null paly old word_chinese01
        {
            UILabel[] ary = vObject.GetComponentsInChildren<UILabel>();
            foreach (UILabel aLab in ary)
            {
                aLab.bitmapFont = GameInfo.GameMgr.Word_Chinese02;
            }

            UIPopupList[] aryo = vObject.GetComponentsInChildren<UIPopupList>();

            for (int i = 0; i < aryo.Length; i++)
            {
                // The null test on Word_Chinese02 repeats the branch condition; what decides is
                // whether the font carries a dynamicFont. If it does, the popup list uses that as
                // a TrueType font; otherwise it gets the bitmap font.
                if (GameInfo.GameMgr.Word_Chinese02 != null && GameInfo.GameMgr.Word_Chinese02.dynamicFont != null)
                {
                    aryo[i].trueTypeFont = GameInfo.GameMgr.Word_Chinese02.dynamicFont;
                }
                else
                {
                    aryo[i].bitmapFont = GameInfo.GameMgr.Word_Chinese02;
                }
            }
        }
        else if (GameInfo.GameMgr.Word_Chinese01 != null)
        {
            UILabel[] ary = vObject.GetComponentsInChildren<UILabel>();
            foreach (UILabel aLab in ary)
            {
                aLab.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
            }

            UIPopupList[] aryo = vObject.GetComponentsInChildren<UIPopupList>();

            for (int i = 0; i < aryo.Length; i++)
            {
                if (GameInfo.GameMgr.Word_Chinese01 != null && GameInfo.GameMgr.Word_Chinese01.dynamicFont != null)
                {
                    aryo[i].trueTypeFont = GameInfo.GameMgr.Word_Chinese01.dynamicFont;
                }
                else
                {
                    aryo[i].bitmapFont = GameInfo.GameMgr.Word_Chinese01;
                }
            }
        }
    }
    #endregion


    /// <summary>
    /// 摰
    /// </summary>
    public IEnumerator LoadAudioMP3(string vPath, string vName, TResObject vObject)
    {
        // Reads vPath + vName + ".mp3" through WWW and builds a clip of type MPEG that is neither
        // 3D nor streamed, so it is made only from the finished download. Errors set IsErr and
        // null Obj, and the using block disposes the WWW on every exit.
        vObject.Clear();
        string vURL = string.Format("{0}{1}.mp3", vPath, vName);
        vURL = new System.Uri(vURL).AbsoluteUri;

        using (WWW vBundle = new WWW(vURL))
        {
            while (!vBundle.isDone)
            {
                if (vBundle.error != null)
                {
                    vObject.IsErr = true;
                    vObject.Obj = null;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }

            if (vBundle.error != null)
            {
                vObject.IsErr = true;
                vObject.Obj = null;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            AudioClip aAudioObj = vBundle.GetAudioClip(false, false, AudioType.MPEG);
            vObject.Obj = aAudioObj;
            vObject.Name = vName;
        }
    }
    /// <summary>
    /// Each table is a private field behind a property. LoadData(TResObject, string) creates a
    /// table only while its field is null, and FreeData frees and nulls it; properties with setters
    /// also let outside code replace or clear a table.
    /// </summary>
    private Data_ItemData mData_ItemData;
    public Data_ItemData Data_ItemData { get { return mData_ItemData; } }

    private Data_Level mData_Level;
    public Data_Level Data_Level { get { return mData_Level; } }

    private Data_Message mData_Message;
    public Data_Message Data_Message { get { return mData_Message; } }

    private Data_RandomName mData_RandomName;
    public Data_RandomName Data_RandomName { get { return mData_RandomName; } }

    private Data_ShowMeMoney mData_ShowMeMoney;
    public Data_ShowMeMoney Data_ShowMeMoney { get { return mData_ShowMeMoney; } }

    private Data_Market mData_Market;
    /// <summary>
    /// The property is spelled Data_Markrt while the field is mData_Market; callers must use the
    /// property name as spelled.
    /// </summary>
    public Data_Market Data_Markrt { get { return mData_Market; } }

    private Data_Prize mData_Prize;
    public Data_Prize Data_Prize { get { return mData_Prize; } }

    private Data_Rank mData_Rank;
    /// <summary>
    /// Rank is filled by LoadData through its field, and this setter can also replace it from
    /// outside; FreeData frees whatever object the field holds at that time.
    /// </summary>
    public Data_Rank Data_Rank { get { return mData_Rank; }set { mData_Rank = value; } }

    private Data_Achievement mData_Achievement;
    public Data_Achievement Data_Achievement { get { return mData_Achievement; } }

    private Data_KeepLogInItem mData_KeepLogInItem;
    public Data_KeepLogInItem Data_KeepLogInItem { get { return mData_KeepLogInItem; } }

    private Data_KeepLogInTime mData_KeepLogInTime;
    public Data_KeepLogInTime Data_KeepLogInTime { get { return mData_KeepLogInTime; } }

    private Data_HeroBaseProb mData_HeroBaseProb;
    /// <summary>
    /// LoadData's "HeroSlotBaseProb" case writes this field through the setter, so a value set from
    /// outside before that call makes LoadData skip the asset.
    /// </summary>
    public Data_HeroBaseProb Data_HeroBaseProb { get { return mData_HeroBaseProb; } set { mData_HeroBaseProb = value; } }

    private Data_HeroBaseRate mData_HeroBaseRate;
   public Data_HeroBaseRate Data_HeroBaseRate { get { return mData_HeroBaseRate; } set { mData_HeroBaseRate = value; } }

    private Data_HeroMode mData_HeroMode;
    public Data_HeroMode Data_HeroMode { get { return mData_HeroMode; } set { mData_HeroMode = value; } }

    private Data_HeroVideoProb mData_HeroVideoProb;
    public Data_HeroVideoProb Data_HeroVideoProb { get { return mData_HeroVideoProb; } set { mData_HeroVideoProb = value; } }
    private Data_HeroVideoData mData_HeroVideoData;
    public Data_HeroVideoData Data_HeroVideoData { get { return mData_HeroVideoData; } set { mData_HeroVideoData = value; } }


    private Data_EffortPic mData_EffortPic;
    public Data_EffortPic Data_EffortPic { get { return mData_EffortPic; }}

    private Data_Activity mData_Activity;
    public Data_Activity Data_Activity { get { return mData_Activity; } }

    private Data_LuckEffect mData_LuckEffect;
    public Data_LuckEffect Data_LuckEffect { get { return mData_LuckEffect; } }

    private Data_Exchange mData_Exchange;
    public Data_Exchange Data_Exchange{ get { return mData_Exchange; } set { mData_Exchange = value; } }

    private Data_ServerIP mData_ServerIP;
    public Data_ServerIP Data_ServerIP { get { return mData_ServerIP; } set { mData_ServerIP = value; } }


    private Data_DirtyWord mData_DirtyWord;
    public Data_DirtyWord Data_DirtyWord { get { return mData_DirtyWord; } set { mData_DirtyWord = value; } }

    private Data_News mData_News;
    public Data_News Data_News { get { return mData_News; } set { mData_News = value; } }

    private Data_Notification mData_Notification;
    public Data_Notification Data_Notification { get { return mData_Notification; } set { mData_Notification = value; } }

    private Data_Scratch mData_Scratch;
    public Data_Scratch Data_Scratch { get { return mData_Scratch; } set { mData_Scratch = value; } }

    private Data_FirstStored mData_FirstStored;
    public Data_FirstStored Data_FirstStored { get { return mData_FirstStored; } set { mData_FirstStored = value; } }

    private Data_LuckyCardPrize mData_LuckyCardPrize;
    public Data_LuckyCardPrize Data_LuckyCardPrize{ get { return mData_LuckyCardPrize; } set { mData_LuckyCardPrize = value; } }

    private Data_String mData_String;
    public Data_String Data_String { get { return mData_String; } set { mData_String = value; } }

    private Data_TrunSlot mData_TrunSlot;
    public Data_TrunSlot Data_TrunSlot { get { return mData_TrunSlot; } set { mData_TrunSlot = value; } }

    private Data_Mahjong mData_Mahjong;   
    public Data_Mahjong Data_Mahjong { get { return mData_Mahjong; } set { mData_Mahjong = value; } }

    private Data_GameCountryData mData_GameCountryData;
    public Data_GameCountryData Data_GameCountryData { get { return mData_GameCountryData; } set { mData_GameCountryData = value; } }

    private Data_ASetting mData_ASetting;
    /// <summary>
    /// LoadData reads row key 1 of this table right after building it, so replacing it through the
    /// setter later does not resend the HTTP settings.
    /// </summary>
    public Data_ASetting Data_ASetting { get { return mData_ASetting; } set { mData_ASetting = value; } }


    private Data_SportGameTeam mData_SportGameTeam;
    public Data_SportGameTeam Data_SportGameTeam { get { return mData_SportGameTeam; } set { mData_SportGameTeam = value; } }

    private Data_LuckyCardComment mData_LuckyCardComment;
    public Data_LuckyCardComment Data_LuckyCardComment { get { return mData_LuckyCardComment; } set { mData_LuckyCardComment = value; } }
    private Data_GameString mData_GameString;
    public Data_GameString Data_GameString { get { return mData_GameString; } set { mData_GameString = value; } }

    private Data_HorseRacingSpeed mData_HorseRacingSpeed;
    public Data_HorseRacingSpeed Data_HorseRacingSpeed { get { return mData_HorseRacingSpeed; } set { mData_HorseRacingSpeed = value; } }

    private Data_HorseNamePercentage mData_HorseNamePercentage;
    public Data_HorseNamePercentage Data_HorseNamePercentage { get { return mData_HorseNamePercentage; } set { mData_HorseNamePercentage = value; } }

    private Data_ViewProductTokenPrize mData_ViewProductTokenPrize;
    public Data_ViewProductTokenPrize Data_ViewProductTokenPrize { get { return mData_ViewProductTokenPrize; } set { mData_ViewProductTokenPrize = value; } }

    Dictionary<string, AssetBundle> mAssetDic = new Dictionary<string, AssetBundle>();
}
