/*
 * Builds the root of the whole UI. It loads the Item_Root prefab from the streaming Items bundle
 * and sets its UIRoot to a constrained 1280 by 720 layout. It records the screen size and a scale
 * factor in the UI manager and hands the main and box cameras to the game manager. It then opens
 * the common box, loading, network and HTTP screens, checks bundles and sets the language, in that
 * order. No loading overlay is shown here, and the Loading UI is only opened near the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class TUI_Root : TUI_Base
{
    GameObject mItem_Root;
    
    public TUI_Root(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mItem_Root = null;
    }
    public override void CloseUI()
    {
        mItem_Root = null;
        base.CloseUI();
    }
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        TResObject vObject = new TResObject();
        string zRes = string.Empty;

        zRes = Const_Common.GetStreamAssetsData(rStreamingKind.Items);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zRes, "Item_Root", vObject));
        mItem_Root = vObject.Obj as GameObject;
        if (mItem_Root != null)
        {
            AddToBone(mItem_Root, "", eBone.Orginal);            
        }

        // Everything from here on assumes the prefab loaded and has a UIRoot plus MainCamera and
        // BoxCamera children.
        UIRoot zUIRoot = mItem_Root.GetComponent<UIRoot>();

        zUIRoot.scalingStyle = UIRoot.Scaling.Constrained;
        zUIRoot.manualHeight = 720;
        zUIRoot.manualWidth = 1280;
        zUIRoot.fitHeight = true;
        zUIRoot.fitWidth = true;
        // Screen pixels are scaled by the root's pixel size adjustment and rounded up to whole
        // units.
        float zWidth  = Mathf.Ceil(Screen.width  * zUIRoot.pixelSizeAdjustment);
        float zHeight = Mathf.Ceil(Screen.height * zUIRoot.pixelSizeAdjustment);

        GameInfo.UIMgr.GameScreenSize = new Vector2(zWidth, zHeight);
       
        // Ratio of that size to the 1280 by 720 design size, never below 1: 1600 by 720 gives 1.25
        // and 1, while 1000 by 600 gives 0.78 and 0.83, both raised to 1.
        zWidth = GameInfo.UIMgr.GameScreenSize.x / zUIRoot.manualWidth;
        zHeight = GameInfo.UIMgr.GameScreenSize.y / zUIRoot.manualHeight;
        if (zHeight < 1)
        {
            zHeight = 1;
        }
        if (zWidth < 1)
        {
            zWidth = 1;
        }

        GameInfo.UIMgr.GameMovePos = new Vector2(zWidth, zHeight);
             
        GameInfo.GameMgr.MainCamera = FindChild("Item_Root/MainCamera").GetComponent<Camera>();
        GameInfo.GameMgr.MainCamera.depth = 0;

        GameInfo.GameMgr.BoxCamera = FindChild("Item_Root/BoxCamera").GetComponent<Camera>();
        // At depth 10 the box camera renders over the main camera at depth 0.
        GameInfo.GameMgr.BoxCamera.depth = 10;
        GameInfo.GameMgr.BoxCamera.transform.localPosition = new Vector3(-5000, 0, 0);

        // Two markers under the main camera, at x of -1000 and 1000 and y of 360 and -360, give
        // the box camera's UIViewport its top-left and bottom-right corners.
        GameObject zObject01 = new GameObject("TopLeft");
        zObject01.transform.parent = GameInfo.GameMgr.MainCamera.transform;
        zObject01.transform.localPosition = new Vector3(-1000f, 360f, 0f);
        zObject01.transform.localRotation = Quaternion.Euler(Vector3.zero);
        zObject01.transform.localScale = new Vector3(1, 1, 1);
        GameObject zObject02 = new GameObject("BottomRight");
        zObject02.transform.parent = GameInfo.GameMgr.MainCamera.transform;
        zObject02.transform.localPosition = new Vector3(1000, -360, 0);
        zObject02.transform.localRotation = Quaternion.Euler(Vector3.zero);
        zObject02.transform.localScale = new Vector3(1, 1, 1);
        UIViewport zViewport = GameInfo.GameMgr.BoxCamera.GetComponent<UIViewport>();
        zViewport.bottomRight = zObject02.transform;
        zViewport.topLeft = zObject01.transform;
        zViewport.fullSize = 0.99f;


        SetDepth(mShell);
        vObject.Dispose();

        mUIMgr.OpenUI(eUI.CommonBox);
        
        mUIMgr.OpenUI<int>(eUI.Loading, 0);
        
        mUIMgr.OpenUI<int>(eUI.Net, 0);
              
        GameInfo.GameMgr.CheckBunndle();
        
        mUIMgr.OpenUI(eUI.HTTP);

        GameInfo.GameMgr.SetLanguage();
    }
   
}
