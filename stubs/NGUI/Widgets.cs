// Replacement for the NGUI widget kit: rects, widgets, sprites, textures, atlases, fonts, panels and the root.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of widgets and panels: an alpha and four anchors.</summary>
public abstract class UIRect : MonoBehaviour
{
    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    /// <summary>One side's anchor: a target and where on it (relative 0..1 plus absolute pixels).</summary>
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }

    public abstract float alpha { get; set; }

    /// <summary>The nearest rect above this one.</summary>
    public UIRect parent
    {
        get { return transform.parent != null ? NGUITools.FindInParents<UIRect>(transform.parent.gameObject) : null; }
    }

    public bool isAnchored
    {
        get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; }
    }

    /// <summary>Anchors all four sides to the target's edges.</summary>
    public void SetAnchor(Transform t)
    {
        leftAnchor.Set(t, 0f, 0f);
        rightAnchor.Set(t, 1f, 0f);
        bottomAnchor.Set(t, 0f, 0f);
        topAnchor.Set(t, 1f, 0f);
    }

    public void SetAnchor(GameObject go)
    {
        SetAnchor(go != null ? go.transform : null);
    }
}

/// <summary>A rectangle with a size, pivot, depth and colour.</summary>
public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = Mathf.Max(2, value); }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = Mathf.Max(2, value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    /// <summary>Where the pivot sits inside the rect: x 0 left .. 1 right, y 0 bottom .. 1 top.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            float x = (mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft) ? 0f
                : (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? 1f : 0.5f;
            float y = (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) ? 0f
                : (mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight) ? 1f : 0.5f;
            return new Vector2(x, y);
        }
    }

    /// <summary>Corners in the widget's own space: bottom-left, top-left, top-right, bottom-right.</summary>
    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
            float x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public virtual Texture mainTexture
    {
        get { return null; }
        set { }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>Puts the widget on whole pixels.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
    }

    /// <summary>Nothing is drawn here, so there is no geometry to rebuild.</summary>
    public virtual void MarkAsChanged() { }
}

/// <summary>What sprites and textures share: how the image fills the rect.</summary>
public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected float mFillAmount = 1f;

    public virtual Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    public FillDirection fillDirection = FillDirection.Radial360;
    public bool invert;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

/// <summary>One sprite's rectangle in an atlas.</summary>
public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

/// <summary>An atlas: the sprites it holds by name. The art is not here, so an atlas that lists no
/// sprites is a blank placeholder and holds, as a blank sprite, any name that is asked of it.</summary>
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    private bool mBlank;

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in spriteList)
            if (sd.name == name) return sd;
        if (spriteList.Count == 0) mBlank = true;
        if (!mBlank) return null;
        UISpriteData blank = new UISpriteData();
        blank.name = name;
        spriteList.Add(blank);
        return blank;
    }

    public List<string> GetListOfSprites()
    {
        List<string> names = new List<string>();
        foreach (UISpriteData sd in spriteList) names.Add(sd.name);
        return names;
    }
}

/// <summary>A bitmap font; dynamicFont is the TrueType font it draws with when it has one.</summary>
public class UIFont : MonoBehaviour
{
    public Font dynamicFont;
    public int defaultSize = 16;
}

/// <summary>A sprite from an atlas, named by spriteName.</summary>
public class UISprite : UIBasicSprite
{
    [SerializeField] private UIAtlas mAtlas;
    [SerializeField] private string mSpriteName = "";

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value ?? ""; }
    }

    public UISpriteData GetAtlasSprite()
    {
        // A sprite of a placeholder prefab has the prefab's atlas: a placeholder gives a blank one.
        if (mAtlas == null) mAtlas = GetComponent<UIAtlas>();
        return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
    }

    /// <summary>Takes the sprite's own size from the atlas (simple sprites only).</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sd = GetAtlasSprite();
        if (sd == null || (mType != Type.Simple && mType != Type.Filled)) return;
        int w = sd.width + sd.paddingLeft + sd.paddingRight;
        int h = sd.height + sd.paddingTop + sd.paddingBottom;
        if (w > 0) width = w;
        if (h > 0) height = h;
    }
}

/// <summary>A widget that shows a whole texture.</summary>
public class UITexture : UIBasicSprite
{
    [SerializeField] private Texture mTexture;
    public Material material;
    public Shader shader;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

    public override Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture == null) return;
        if (mTexture.width > 0) width = mTexture.width;
        if (mTexture.height > 0) height = mTexture.height;
    }
}

/// <summary>Clipping modes of a panel (NGUI keeps them on the draw call).</summary>
public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

/// <summary>A group of widgets with its own alpha, depth and clip rectangle.</summary>
public class UIPanel : UIRect
{
    [SerializeField] private float mAlpha = 1f;
    [SerializeField] private Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] private Vector2 mClipOffset = Vector2.zero;

    public int depth;
    public int sortingOrder;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector2 clipSoftness = new Vector2(4f, 4f);

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>Centre x, y and size z (width), w (height) of the clip rectangle, in the panel's space.</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>The clip rectangle after the offset: what the panel shows.</summary>
    public Vector4 finalClipRegion
    {
        get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
    }

    public float width
    {
        get { return clipping != UIDrawCall.Clipping.None ? mClipRange.z : ScreenSize().x; }
    }

    public float height
    {
        get { return clipping != UIDrawCall.Clipping.None ? mClipRange.w : ScreenSize().y; }
    }

    private Vector2 ScreenSize()
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float adj = root != null ? root.pixelSizeAdjustment : 1f;
        return new Vector2(Screen.width * adj, Screen.height * adj);
    }
}

/// <summary>The top of the UI: picks the virtual screen height the UI is laid out for.</summary>
public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth;
    public bool fitHeight = true;

    /// <summary>The UI height in virtual pixels for the current screen.</summary>
    public int activeHeight
    {
        get
        {
            int sw = Mathf.Max(1, Screen.width), sh = Mathf.Max(1, Screen.height);
            if (scalingStyle == Scaling.Flexible)
                return Mathf.Clamp(sh, minimumHeight, maximumHeight);
            float aspect = sw / (float)sh;
            float design = manualWidth / (float)manualHeight;
            if (fitWidth && (!fitHeight || aspect < design))
                return Mathf.RoundToInt(manualWidth / aspect);
            return manualHeight;
        }
    }

    /// <summary>Virtual pixels per screen pixel.</summary>
    public float pixelSizeAdjustment
    {
        get { return activeHeight / (float)Mathf.Max(1, Screen.height); }
    }
}

/// <summary>Keeps a camera's view between two corner objects.</summary>
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;
}
