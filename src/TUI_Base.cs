/*
 * Serves as the common base for a screen: it holds the screen's manager, camera, shell and a range
 * of panel depths, and gives subclasses helpers that act on the shell. A caller runs OpenUI as a
 * coroutine, which drives the subclass's BuildUI override; that override assigns mShell, attaches
 * loaded panels and calls SetDepth. Input helpers look up a child of the shell and forward the
 * binding to it, returning null when the shell or target is missing. CloseUI frees the shell and
 * resets the state, and OpenSlotAuto turns the public Auto arrays into a request to open another
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_Base
{
	protected TUIMgr mUIMgr;

	protected eCamera mCameraKind;

	protected Camera mCamera;

	protected TShell mShell;

	protected eUI mUI;

	protected int mMinDepth;

	protected int mMaxDepth;

	protected int mRank;

	protected string mUIName = string.Empty;

	/// <summary>
	/// The seven Auto arrays are parallel: OpenSlotAuto reads entry i of each to build item i, so
	/// every array needs at least AutoRules.Length entries.
	/// </summary>
	public int[] AutoMaxValue;

	public int[] AutoMinValue;

	public int[] AutoInitValue;

	public int[] AutoRangeValue;

	public string[] AutoRules;

	public eSlotAutoType[] AutoType;

	public eSlotAutoUseType[] AutoUse;

	/// <summary>
	/// Zero means no slot-auto screen; OpenSlotAuto does nothing unless this is set.
	/// </summary>
	public int GameType;

	public TShell Shell => mShell;

	public eCamera CameraKind => mCameraKind;

	public Camera Camera => mCamera;

	public eUI UI => mUI;

	public string UIName => mUIName;

	public int MinDepth => mMinDepth;

	public int MaxDepth => mMaxDepth;

	public int Rank => mRank;

	/// <summary>
	/// Both depth bounds start one above vDepth, so vDepth 5 gives 6 until SetDepth runs. A camera
	/// kind other than None, Main and Box leaves mCamera at its default of null.
	/// </summary>
	public TUI_Base(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
	{
		mUIMgr = vUIMgr;
		mCameraKind = vCameraKind;
		mShell = null;
		mUI = vUI;
		mUIName = vUIName;
		mMinDepth = vDepth + 1;
		mMaxDepth = vDepth + 1;
		mRank = vRank;
		switch (vCameraKind)
		{
		default:
			break;
		case eCamera.None:
			mCamera = null;
			break;
		case eCamera.Main:
			mCamera = GameInfo.GameMgr.MainCamera;
			break;
		case eCamera.Box:
			mCamera = GameInfo.GameMgr.BoxCamera;
			break;
		}
	}

	/// <summary>
	/// Forwards each value BuildUI yields so the caller's coroutine also waits on nested loads; the
	/// null test lets an override return no enumerator.
	/// </summary>
	public IEnumerator OpenUI(TShell vShell)
	{
		IEnumerator vEnumerator = BuildUI(vShell);
		while (vEnumerator != null && vEnumerator.MoveNext())
		{
			yield return vEnumerator.Current;
		}
	}

	public IEnumerator OpenUI<T>(TShell vShell, T vValue)
	{
		IEnumerator vEnumerator = BuildUI(vShell, vValue);
		while (vEnumerator != null && vEnumerator.MoveNext())
		{
			yield return vEnumerator.Current;
		}
	}

	/// <summary>
	/// Frees the shell before dropping the references, then asks Unity to unload assets no longer
	/// referenced. Rank and camera kind are kept.
	/// </summary>
	public virtual void CloseUI()
	{
		if (mShell != null)
		{
			mShell.Free();
		}
		mUIMgr = null;
		mCamera = null;
		mShell = null;
		mUI = eUI.None;
		mUIName = string.Empty;
		mMinDepth = 0;
		mMaxDepth = 0;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The base builds nothing, so OpenUI finishes at once unless a subclass overrides this.
	/// </summary>
	public virtual IEnumerator BuildUI(TShell vShell)
	{
		yield break;
	}

	public virtual IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		yield break;
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Resets both bounds to vDepth + 1 and renumbers the panels; the return value is one past the
	/// highest depth given, so a caller can stack the next screen on it.
	/// </summary>
	public int Update_Depth(int vDepth)
	{
		mMinDepth = vDepth + 1;
		mMaxDepth = vDepth + 1;
		SetDepth(mShell);
		return mMaxDepth;
	}

	/// <summary>
	/// Gives every UIPanel under the shell a consecutive depth starting at mMaxDepth and leaves
	/// mMaxDepth one past the last. With mMaxDepth 6 and three panels they get 6, 7 and 8, and
	/// mMaxDepth ends at 9. The shell must be set.
	/// </summary>
	protected void SetDepth(TShell vShell)
	{
		UIPanel[] componentsInChildren = vShell.Object.GetComponentsInChildren<UIPanel>();
		UIPanel[] array = componentsInChildren;
		foreach (UIPanel panel in array)
		{
			panel.depth = mMaxDepth;
			mMaxDepth++;
		}
	}

	/// <summary>
	/// Reuses the panel's BoxCollider or adds one, then sets it to a fixed 1326 by 750 size with
	/// zero depth.
	/// </summary>
	protected void SetEventMask(GameObject vPanel)
	{
		BoxCollider boxCollider = vPanel.GetComponent<BoxCollider>();
		if (boxCollider == null)
		{
			boxCollider = vPanel.AddComponent<BoxCollider>();
		}
		boxCollider.size = new Vector3(1326f, 750f, 0f);
	}

	/// <summary>
	/// Returns null when no shell is attached yet, which also holds after CloseUI.
	/// </summary>
	public GameObject FindChild(string vPath)
	{
		if (mShell == null)
		{
			return null;
		}
		return mShell.FindChild(vPath);
	}

	public bool AddToBone(GameObject vObject, string vPath = "", eBone vBone = eBone.Common)
	{
		if (mShell == null)
		{
			return false;
		}
		return mShell.AddToBone(vObject, vPath, vBone);
	}

	public bool DelToBone(GameObject vObject)
	{
		if (mShell == null)
		{
			return false;
		}
		return mShell.DelToBone(vObject);
	}

	/// <summary>
	/// Loads the shared mask panel from the UI panel streaming bundle and attaches it like a full
	/// panel; the resource holder is disposed whether or not the load gave a GameObject.
	/// </summary>
	protected IEnumerator CreateMask()
	{
		TResObject vObject = new TResObject();
		string vStreaminasset = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vStreaminasset, "Panel_Mask", vObject, false, true), null);
		GameObject vMask = vObject.Obj as GameObject;
		if (vMask != null)
		{
			AddToBone(vMask, "", eBone.Orginal);
		}
		vObject.Dispose();
	}

	/// <summary>
	/// The path overloads log a missing child and return null; the GameObject overloads return null
	/// silently for a null target. Otherwise the result is whatever the shell's binding returns.
	/// </summary>
	public GameObject OnUIClick(string vPath, OnUIClickEvent vEvent, object vObject = null)
	{
		if (mShell == null)
		{
			return null;
		}
		GameObject gameObject = mShell.FindChild(vPath);
		if (gameObject == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}
		return mShell.OnUIClick(this, gameObject, vEvent, vObject);
	}

	public GameObject OnUIClick(GameObject vTarget, OnUIClickEvent vEvent, object vObject = null)
	{
		if (mShell == null)
		{
			return null;
		}
		if (vTarget == null)
		{
			return null;
		}
		return mShell.OnUIClick(this, vTarget, vEvent, vObject);
	}

	public GameObject OnUIDoubleClick(string vPath, OnUIClickEvent vEvent, object vObject)
	{
		if (mShell == null)
		{
			return null;
		}
		GameObject gameObject = mShell.FindChild(vPath);
		if (gameObject == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}
		return mShell.OnUIDoubleClick(this, gameObject, vEvent, vObject);
	}

	public GameObject OnUIDoubleClick(GameObject vTarget, OnUIClickEvent vEvent, object vObject)
	{
		if (mShell == null)
		{
			return null;
		}
		if (vTarget == null)
		{
			return null;
		}
		return mShell.OnUIDoubleClick(this, vTarget, vEvent, vObject);
	}

	public GameObject OnUISlide(string vPath, OnUISlideEvent vEvent, Vector3 vCenter, Vector3 vSize)
	{
		if (mShell == null)
		{
			return null;
		}
		GameObject gameObject = mShell.FindChild(vPath);
		if (gameObject == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}
		return mShell.OnUISlide(this, gameObject, vEvent, vCenter, vSize);
	}

	public GameObject OnUISlide(GameObject vTarget, OnUISlideEvent vEvent, Vector3 vCenter, Vector3 vSize)
	{
		if (mShell == null)
		{
			return null;
		}
		if (vTarget == null)
		{
			return null;
		}
		return mShell.OnUISlide(this, vTarget, vEvent, vCenter, vSize);
	}

	/// <summary>
	/// vEvent3 and vValue have no defaults here, unlike the GameObject overload below.
	/// </summary>
	public GameObject OnUIPress(string vPath, OnUIPressShowEvent vEvent1, OnUIPressHideEvent vEvent2, OnUIPressCheckEvent vEvent3, int vValue, long vInterval = 0L)
	{
		if (mShell == null)
		{
			return null;
		}
		GameObject gameObject = mShell.FindChild(vPath);
		if (gameObject == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}
		return mShell.OnUIPress(this, gameObject, vEvent1, vEvent2, vEvent3, vValue, vInterval);
	}

	public GameObject OnUIPress(GameObject vTarget, OnUIPressShowEvent vEvent1, OnUIPressHideEvent vEvent2, OnUIPressCheckEvent vEvent3 = null, int vValue = 0, long vInterval = 0L)
	{
		if (mShell == null)
		{
			return null;
		}
		if (vTarget == null)
		{
			return null;
		}
		return mShell.OnUIPress(this, vTarget, vEvent1, vEvent2, vEvent3, vValue, vInterval);
	}

	public GameObject OnUIEvenPress(string vPath, OnUIEvenPressEvent vEvent, long vInterval = 0L)
	{
		if (mShell == null)
		{
			return null;
		}
		GameObject gameObject = mShell.FindChild(vPath);
		if (gameObject == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}
		return mShell.OnUIEvenPress(this, gameObject, vEvent, vInterval);
	}

	public GameObject OnUIEvenPress(GameObject vTarget, OnUIEvenPressEvent vEvent, long vInterval = 0L)
	{
		if (mShell == null)
		{
			return null;
		}
		if (vTarget == null)
		{
			return null;
		}
		return mShell.OnUIEvenPress(this, vTarget, vEvent, vInterval);
	}

	/// <summary>
	/// Builds one item per rule and opens the slot-auto screen through the global UI manager rather
	/// than mUIMgr. With AutoRules of length 2, items 0 and 1 take entries 0 and 1 of each array.
	/// </summary>
	public void OpenSlotAuto()
	{
		if (GameType != 0)
		{
			List<rUI_SlotAutoItemInfo> list = new List<rUI_SlotAutoItemInfo>();
			for (int i = 0; i < AutoRules.Length; i++)
			{
				rUI_SlotAutoItemInfo item = default(rUI_SlotAutoItemInfo);
				item.AutoType = AutoType[i];
				item.InitValue = AutoInitValue[i];
				item.MaxValue = AutoMaxValue[i];
				item.MinValue = AutoMinValue[i];
				item.RangeValue = AutoRangeValue[i];
				item.RuleTitle = AutoRules[i];
				item.UseType = AutoUse[i];
				list.Add(item);
			}
			rUI_SlotAuto slotAuto = default(rUI_SlotAuto);
			slotAuto.GameKind = GameType;
			slotAuto.ItemInfo = list.ToArray();
			GameInfo.UIMgr.OpenUI(eUI.NewSlotAuto, slotAuto);
		}
	}
}
