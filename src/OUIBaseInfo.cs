using UnityEngine;
using System.Collections;

/// <summary>
/// Base for one row of an OUIBaseList: the row's position (ID) and the data index it shows
/// (Index), the screen it belongs to, and icon loading that looks in the list's texture pool
/// before it opens a bundle.
/// </summary>
public class OUIBaseInfo : MonoBehaviour
{
	protected TUI_Base mUI;
	protected OUIBaseList mList;
	private int mID;
	private int mIndex;

	public OUIBaseList List
	{
		get
		{
			return mList;
		}
		set
		{
			mList = value;
		}
	}

	public int ID
	{
		get
		{
			return mID;
		}
		set
		{
			mID = value;
		}
	}

	public int Index
	{
		get
		{
			return mIndex;
		}
		set
		{
			SetIndex(value);
		}
	}

	protected virtual void Awake()
	{
		// Rows take part in the drag of the list they sit in (OUIBaseList.HandleItemDrag turns
		// these on and off).
		if (gameObject.GetComponent<UIDragScrollView>() == null)
		{
			gameObject.AddComponent<UIDragScrollView>();
		}
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	/// <summary>
	/// Called whenever the row is given another data index, e.g. by the wrap content.
	/// </summary>
	protected virtual void SetIndex(int vIndex)
	{
		mIndex = vIndex;
	}

	protected IEnumerator LoadTexture(string vPath, string vMat, string vName, EVT_SetTex1 vCallback)
	{
		TResObject rObject = new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadPoolTexture(vPath, vMat, vName, rObject), null);
		if (vCallback != null)
		{
			vCallback(rObject.Obj as Texture);
		}
		rObject.Dispose();
	}

	protected IEnumerator LoadTexture(string vPath, string vMat, string vName, int vIndex, EVT_SetTex2 vCallback)
	{
		TResObject rObject = new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadPoolTexture(vPath, vMat, vName, rObject), null);
		if (vCallback != null)
		{
			vCallback(vIndex, rObject.Obj as Texture);
		}
		rObject.Dispose();
	}

	/// <summary>
	/// A texture of that name already in the list's pool is used as it is; a loaded one is added
	/// to the pool, so rows scrolled in later share it.
	/// </summary>
	private IEnumerator LoadPoolTexture(string vPath, string vMat, string vName, TResObject vObject)
	{
		Texture rTex = (mList != null) ? mList.GetTex(vName) : null;
		if (rTex == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMat, vName, vObject), null);
			rTex = vObject.Obj as Texture;
			if (rTex != null && mList != null)
			{
				mList.AddTex(new rTex(vName, rTex));
			}
		}
		vObject.Obj = rTex;
	}
}
