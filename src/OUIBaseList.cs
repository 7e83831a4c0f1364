/*
 * Base for scrollable NGUI lists that show many data entries through a small set of reusable item
 * views. Awake creates the scroll view and a child container holding an OUIWrapContent when they
 * are missing, wires their callbacks to the virtual hooks, and records the list's starting
 * position. Subclasses then set the layout properties, add data to mInfo and views to mContainer,
 * and fill a recycled view in OnUpdateItem from the entry at its real index. Unless repeating, the
 * wrap range is kept at 0 to the last index. Reset and MoveToItem place the panel from the
 * recorded position plus the fix offsets.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OUIBaseList : MonoBehaviour
{
	protected TUI_Base mUI;
	protected UIScrollView mScrollView;
	protected OUIWrapContent mWrapContent;
	protected UIPanel mPanel;
	/// <summary>
	/// Data entries, one per logical row; this may hold more entries than there are item views in
	/// mContainer.
	/// </summary>
	protected List<object> mInfo;
	/// <summary>
	/// Item views under the wrap container, in the order they were added; each view's ID matches
	/// its position here.
	/// </summary>
	protected List<OUIBaseInfo> mContainer;
	private List<rTex> mTexPool;
	private GameObject mItem;
	/// <summary>
	/// Clip region applied to the panel in Reset and in the snapping branch of MoveToItem.
	/// </summary>
	private Vector4 mBounds = Vector4.zero;
	private eDirection mDirection;
	private int mUnitCount = 1;
	/// <summary>
	/// Number of rows treated as visible at once; it is compared with mContainer.Count to decide
	/// dragging and view creation, and it limits how far MoveToItem may scroll.
	/// </summary>
	private int mItemCount;
	private float mItemHeight;
	private float mItemWidth;
	/// <summary>
	/// Local position captured in Awake; Reset offsets from it along the scroll axis.
	/// </summary>
	private float mOriginalX;
	private float mOriginalY;
	/// <summary>
	/// Offset along the scroll axis that is added to the original position in Reset and used as the
	/// index-0 position in MoveToItem.
	/// </summary>
	private float mFixX;
	private float mFixY;
	private bool mIsRepeat;
	private bool mIsForceDrag;

	public UIScrollView ScrollView
	{
		get
		{
			return mScrollView;
		}
	}

	public OUIWrapContent WrapContent
	{
		get
		{
			return mWrapContent;
		}
	}

	public UIPanel Panel
	{
		get
		{
			return mPanel;
		}
	}

	public List<object> Info
	{
		get
		{
			return mInfo;
		}
	}

	public List<OUIBaseInfo> Container
	{
		get
		{
			return mContainer;
		}
	}

	public List<rTex> TexPool
	{
		get
		{
			return mTexPool;
		}
		set
		{
			mTexPool = value;
		}
	}

	public GameObject Item
	{
		get
		{
			return mItem;
		}
		set
		{
			SetItem(value);
		}
	}

	public Vector4 Bounds
	{
		get
		{
			return mBounds;
		}
		set
		{
			SetBounds(value);
		}
	}

	public eDirection Direction
	{
		get
		{
			return mDirection;
		}
		set
		{
			SetDirection(value);
		}
	}

	public int UnitCount
	{
		get
		{
			return mUnitCount;
		}
		set
		{
			SetUnitCount(value);
		}
	}

	public int ItemCount
	{
		get
		{
			return mItemCount;
		}
		set
		{
			SetItemCount(value);
		}
	}

	public float ItemHeight
	{
		get
		{
			return mItemHeight;
		}
		set
		{
			SetItemHeight(value);
		}
	}

	public float ItemWidth
	{
		get
		{
			return mItemWidth;
		}
		set
		{
			SetItemWidth(value);
		}
	}

	public float OriginalX
	{
		get
		{
			return mOriginalX;
		}
	}

	public float OriginalY
	{
		get
		{
			return mOriginalY;
		}
	}

	public float FixX
	{
		get
		{
			return mFixX;
		}
		set
		{
			SetFixX(value);
		}
	}

	public float FixY
	{
		get
		{
			return mFixY;
		}
		set
		{
			SetFixY(value);
		}
	}

	public bool IsRepeat
	{
		get
		{
			return mIsRepeat;
		}
		set
		{
			SetIsRepeat(value);
		}
	}

	public bool IsForceDrag
	{
		get
		{
			return mIsForceDrag;
		}
		set
		{
			mIsForceDrag = value;
		}
	}

	/// <summary>
	/// Each part is created only when missing, so a subclass can assign its own first. The original
	/// position is recorded last so that Reset has a base.
	/// </summary>
	protected virtual void Awake()
	{
		if (mScrollView == null)
		{
			mScrollView = gameObject.AddComponent<UIScrollView>();
			mScrollView.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
			mScrollView.onDragStarted = OnDragStarted;
			mScrollView.onDragFinished = OnDragFinished;
			mScrollView.onMomentumMove = OnMomentumMove;
			mScrollView.onStoppedMoving = OnStoppedMoving;
		}
		if (mWrapContent == null)
		{
			// This child holds every item view and is placed at an identity local transform, so
			// item positions are in the list's own space.
			GameObject gameObject = new GameObject("Container");
			gameObject.transform.parent = base.transform;
			gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			mWrapContent = gameObject.AddComponent<OUIWrapContent>();
			mWrapContent.onInitializeItem = OnUpdateItem;
			mWrapContent.isRepeat = false;
			mWrapContent.OnMoving = OnMoving;
		}
		if (mPanel == null)
		{
			mPanel = gameObject.GetComponent<UIPanel>();
		}
		if (mInfo == null)
		{
			mInfo = new List<object>();
		}
		if (mContainer == null)
		{
			mContainer = new List<OUIBaseInfo>();
		}
		if (mTexPool == null)
		{
			mTexPool = new List<rTex>();
		}
		mOriginalX = base.transform.localPosition.x;
		mOriginalY = base.transform.localPosition.y;
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
	}

	protected virtual void OnDragStarted()
	{
	}

	protected virtual void OnDragFinished()
	{
	}

	protected virtual void OnMomentumMove()
	{
	}

	protected virtual void OnStoppedMoving()
	{
	}

	protected virtual void OnMoving()
	{
	}

	/// <summary>
	/// Turns every child UIDragScrollView on when dragging is forced or CheckCanDrag finds more
	/// views than fit, and off otherwise, so a short list cannot be dragged.
	/// </summary>
	public void HandleItemDrag()
	{
		UIDragScrollView[] componentsInChildren = gameObject.GetComponentsInChildren<UIDragScrollView>();
		if (componentsInChildren == null || componentsInChildren.Length == 0)
		{
			return;
		}
		if (mIsForceDrag)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].enabled = true;
			}
		}
		else if (CheckCanDrag())
		{
			for (int j = 0; j < componentsInChildren.Length; j++)
			{
				componentsInChildren[j].enabled = true;
			}
		}
		else
		{
			for (int k = 0; k < componentsInChildren.Length; k++)
			{
				componentsInChildren[k].enabled = false;
			}
		}
	}

	/// <summary>
	/// Updates drag permission, re-lays the wrap content and resets the scroll view. It then moves
	/// the transform to its original position plus the fix offset, along the scroll axis only.
	/// </summary>
	public virtual void Reset()
	{
		HandleItemDrag();
		mWrapContent.SortAlphabetically();
		mScrollView.ResetPosition();
		float x = base.transform.localPosition.x;
		float y = base.transform.localPosition.y;
		if (mDirection == eDirection.Horizontal)
		{
			base.transform.localPosition = new Vector3(mOriginalX + mFixX, y, 0f);
			mPanel.baseClipRegion = mBounds;
			// The clip offset is the negated fix, so the visible region stays where the bounds put
			// it while the transform is shifted; e.g. FixY 10 moves the panel up 10 and offsets
			// the clip by -10.
			mPanel.clipOffset = new Vector2(0f - mFixX, 0f);
		}
		else
		{
			base.transform.localPosition = new Vector3(x, mOriginalY + mFixY, 0f);
			mPanel.baseClipRegion = mBounds;
			mPanel.clipOffset = new Vector2(0f, 0f - mFixY);
		}
		// A second sort runs when all views fit without dragging; for a positive unit count this
		// is the case where CheckCanDrag returns false.
		if (mContainer.Count * mUnitCount <= mItemCount * mUnitCount)
		{
			mWrapContent.SortAlphabetically();
		}
	}

	/// <summary>
	/// True only when there are more item views than mItemCount; mUnitCount scales both sides, so
	/// any positive value leaves the result unchanged.
	/// </summary>
	public bool CheckCanDrag()
	{
		if (mContainer.Count * mUnitCount <= mItemCount * mUnitCount)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Allows new views until the container holds mItemCount + 3. With mItemCount 4, a count of 6
	/// still passes and a seventh view is added; at 7 the check fails.
	/// </summary>
	public bool CheckNeedAddItem()
	{
		if (mContainer.Count > mItemCount + 2)
		{
			return false;
		}
		return true;
	}

	private bool CheckNeedAddTex(string vName)
	{
		for (int i = 0; i < mTexPool.Count; i++)
		{
			if (mTexPool[i].Name == vName)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Linear search by name; returns the first match, or null when no pooled texture has that
	/// name.
	/// </summary>
	public Texture GetTex(string vName)
	{
		for (int i = 0; i < mTexPool.Count; i++)
		{
			if (mTexPool[i].Name == vName)
			{
				return mTexPool[i].Tex;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns default(T) when the list is missing or the index is outside 0..Count-1; an entry of
	/// another type makes the cast throw.
	/// </summary>
	public T GetInfo<T>(int vIndex)
	{
		if (mInfo == null)
		{
			return default(T);
		}
		if (vIndex < 0)
		{
			return default(T);
		}
		if (vIndex > mInfo.Count - 1)
		{
			return default(T);
		}
		return (T)mInfo[vIndex];
	}

	private void SetItem(GameObject vItem)
	{
		mItem = vItem;
	}

	private void SetBounds(Vector4 vBounds)
	{
		mBounds = vBounds;
	}

	/// <summary>
	/// If the scroll view does not exist yet, only the field is stored.
	/// </summary>
	private void SetDirection(eDirection vDirection)
	{
		mDirection = vDirection;
		if (vDirection == eDirection.Horizontal)
		{
			if (mScrollView != null)
			{
				mScrollView.movement = UIScrollView.Movement.Horizontal;
			}
		}
		else if (mScrollView != null)
		{
			mScrollView.movement = UIScrollView.Movement.Vertical;
		}
	}

	private void SetUnitCount(int vUnitCount)
	{
		mUnitCount = vUnitCount;
	}

	private void SetItemCount(int vItemCount)
	{
		mItemCount = vItemCount;
	}

	/// <summary>
	/// The size is pushed to the wrap content only for a vertical list, so Direction must be set
	/// before ItemHeight or ItemWidth. The size is truncated to int, e.g. 40.7 becomes 40.
	/// </summary>
	private void SetItemHeight(float vItemHeight)
	{
		mItemHeight = vItemHeight;
		if (mDirection == eDirection.Vertical)
		{
			mWrapContent.itemSize = (int)vItemHeight;
		}
	}

	private void SetItemWidth(float vItemWidth)
	{
		mItemWidth = vItemWidth;
		if (mDirection == eDirection.Horizontal)
		{
			mWrapContent.itemSize = (int)vItemWidth;
		}
	}

	private void SetFixX(float vFixX)
	{
		mFixX = vFixX;
	}

	private void SetFixY(float vFixY)
	{
		mFixY = vFixY;
	}

	/// <summary>
	/// Mirrored into the wrap content, where Add, Del and Clear read it to decide whether to
	/// rewrite the index range.
	/// </summary>
	private void SetIsRepeat(bool vIsRepeat)
	{
		mIsRepeat = vIsRepeat;
		if (mWrapContent != null)
		{
			mWrapContent.isRepeat = vIsRepeat;
		}
	}

	/// <summary>
	/// Destroys every view immediately and empties both lists; unless repeating, the wrap range
	/// collapses to 0..0. The texture pool is kept.
	/// </summary>
	public void Clear()
	{
		for (int i = 0; i < mContainer.Count; i++)
		{
			OUIBaseInfo oUIBaseInfo = mContainer[i];
			if (!(oUIBaseInfo == null))
			{
				UnityEngine.Object.DestroyImmediate(oUIBaseInfo.gameObject);
			}
		}
		mInfo.Clear();
		mContainer.Clear();
		if (!mWrapContent.isRepeat)
		{
			mWrapContent.minIndex = 0;
			mWrapContent.maxIndex = 0;
		}
		mWrapContent.SortAlphabetically();
	}

	/// <summary>
	/// Pool entries are unique by name: a texture whose name is already present is dropped, even if
	/// its Tex differs.
	/// </summary>
	public void AddTex(rTex vTex)
	{
		if (CheckNeedAddTex(vTex.Name))
		{
			mTexPool.Add(vTex);
		}
	}

	/// <summary>
	/// Numbers the appended view by its position: ID, Index and a four-digit name, e.g. the sixth
	/// view gets 5 and "0005", so names compare in numeric order as strings up to 9999. Unless
	/// repeating, the range end becomes that position.
	/// </summary>
	protected void Add(OUIBaseInfo vInfo, bool vIsSort)
	{
		mContainer.Add(vInfo);
		int num = mContainer.Count - 1;
		vInfo.ID = num;
		vInfo.Index = num;
		vInfo.transform.name = num.ToString("D4");
		vInfo.transform.parent = mWrapContent.transform;
		vInfo.transform.localPosition = new Vector3(0f, 0f, 0f);
		vInfo.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		vInfo.transform.localScale = new Vector3(1f, 1f, 1f);
		if (!mWrapContent.isRepeat)
		{
			mWrapContent.minIndex = 0;
			mWrapContent.maxIndex = num;
		}
		if (vIsSort)
		{
			mWrapContent.SortAlphabetically();
		}
	}

	/// <summary>
	/// Removes the data entry first. A view is destroyed only when views now outnumber entries, and
	/// it is the view at the same index; the remaining views then get IDs and names renumbered from
	/// 0. Deleting the last entry of a non-repeating list gives maxIndex -1.
	/// </summary>
	public void Del(int vIndex, bool vIsSort = true)
	{
		mInfo.RemoveAt(vIndex);
		if (mInfo.Count < mContainer.Count)
		{
			OUIBaseInfo oUIBaseInfo = mContainer[vIndex];
			mContainer.RemoveAt(vIndex);
			UnityEngine.Object.DestroyImmediate(oUIBaseInfo.gameObject);
			for (int i = 0; i < mContainer.Count; i++)
			{
				mContainer[i].ID = i;
				mContainer[i].name = i.ToString("D4");
			}
		}
		if (!mWrapContent.isRepeat)
		{
			mWrapContent.minIndex = 0;
			mWrapContent.maxIndex = mInfo.Count - 1;
		}
		if (vIsSort)
		{
			mWrapContent.SortAlphabetically();
		}
	}

	/// <summary>
	/// Removes only data entries; views are kept, and the range end follows the new entry count.
	/// </summary>
	public void Del(int vIndex, int vCount)
	{
		mInfo.RemoveRange(vIndex, vCount);
		if (!mWrapContent.isRepeat)
		{
			mWrapContent.minIndex = 0;
			mWrapContent.maxIndex = mInfo.Count - 1;
		}
		mWrapContent.SortAlphabetically();
	}

	/// <summary>
	/// Clamps a target so that a full page of mItemCount rows stays in range: with 10 entries and
	/// mItemCount 4, index 8 becomes 6. With fewer entries than mItemCount the result is negative,
	/// e.g. 3 entries give -1.
	/// </summary>
	protected int FixMoveItemIndex(int vIndex)
	{
		if (vIndex < 0)
		{
			return 0;
		}
		if (vIndex + mItemCount > mInfo.Count)
		{
			return mInfo.Count - mItemCount;
		}
		return vIndex;
	}

	/// <summary>
	/// Target is fixX - index*width horizontally or fixY + index*height vertically; e.g. FixY 10,
	/// ItemHeight 40 and index 3 give y 130. A negative clamped index leaves the list where it is.
	/// </summary>
	public virtual void MoveToItem(int vIndex, float vSpeed = 1f, bool vIsSpring = true)
	{
		float x = base.transform.localPosition.x;
		float y = base.transform.localPosition.y;
		float z = base.transform.localPosition.z;
		vIndex = FixMoveItemIndex(vIndex);
		if (vIndex < 0)
		{
			return;
		}
		if (mDirection == eDirection.Horizontal)
		{
			x = mFixX - (float)vIndex * mItemWidth;
		}
		else
		{
			y = mFixY + (float)vIndex * mItemHeight;
		}
		// With spring, the panel animates toward the target offset by 10 units. Without it, the
		// panel first jumps to the target, matches the clip offset to that spot, and then springs
		// the last 10 units.
		if (vIsSpring)
		{
			if (mDirection == eDirection.Horizontal)
			{
				SpringPanel.Begin(gameObject, new Vector3(x + 10f, y, z), vSpeed);
			}
			else
			{
				SpringPanel.Begin(gameObject, new Vector3(x, y + 10f, z), vSpeed);
			}
		}
		else if (mDirection == eDirection.Horizontal)
		{
			base.transform.localPosition = new Vector3(x, y, 0f);
			mPanel.baseClipRegion = mBounds;
			mPanel.clipOffset = new Vector2(0f - x, 0f);
			SpringPanel.Begin(gameObject, new Vector3(x + 10f, y, z), vSpeed);
		}
		else
		{
			base.transform.localPosition = new Vector3(x, y, 0f);
			mPanel.baseClipRegion = mBounds;
			mPanel.clipOffset = new Vector2(0f, 0f - y);
			SpringPanel.Begin(gameObject, new Vector3(x, y + 10f, z), vSpeed);
		}
	}
}
