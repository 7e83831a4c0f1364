/*
 * Shows one bingo cell: its number label, a hit marker child R whose sprite switches to a bingo
 * sprite, an optional Animation that plays with a sound on hits, and an optional Flash sprite.
 * OBingoCard sets Number, IsBingo and WillBingo and calls SetHit. While WillBingo is set, Update
 * turns the flash colour's hue a step each frame; SetHit and Clear stop this by clearing the flag
 * and setting the colour to white.
 */
using UnityEngine;

public class OBingoGrid : MonoBehaviour
{
    /// <summary>
    /// Hit marker sprites: the normal one, and the one used when the cell is flagged IsBingo.
    /// </summary>
    const string mHitSpriteName = "UI_B_04";
    const string mBingoSpriteName = "UI_B_11";

    int mIndex;
    int mNumber;

    bool mIsBingo;
    bool mWillBingo;

    /// <summary>
    /// Owning card, set by OBingoCard.Awake; SetHit calls back to it for the hit sound.
    /// </summary>
    public OBingoCard mUI;

    public Animation mAnim;
    public GameObject mHit;
    public UILabel mLabel;
    public GameObject mEffect;
    public UISprite mHit_Sprite;
    public UISprite mFlash_Sprite;

    public int Index
    {
        get { return mIndex; }
        set { mIndex = value; }
    }

    public int Number
    {
        get { return mNumber; }
        set { SetNumber(value); }
    }

    public bool IsBingo
    {
        get { return mIsBingo; }
        set { mIsBingo = value; }
    }

    public bool WillBingo
    {
        get { return mWillBingo; }
        set { SetWillBingo(value); }
    }

    #region system

    void Awake()
    {
        mAnim = transform.GetComponent<Animation>();
        // Children R and N are looked up without checks; Flash and P are optional and checked
        // before use.
        mHit = transform.Find("R").gameObject;
        mHit_Sprite = mHit.GetComponent<UISprite>();
        mLabel = transform.Find("N").GetComponent<UILabel>();
        if (transform.Find("Flash") != null)
        {
            mFlash_Sprite = transform.Find("Flash").GetComponent<UISprite>();
        }
        if (transform.Find("P") != null)
        {
            mEffect = transform.Find("P").gameObject;
        }

        if (mHit != null)
        {
            mHit.SetActive(false);
        }
        mIsBingo = false;
        mWillBingo = false;

        if (mFlash_Sprite != null)
        {
            // Starting flash colour, pure red, which has hue 0.
            mFlash_Sprite.color = Color.red;
        }
    }

    void Update()
    {
        // Runs only while flagged, so the hue advances 10 degrees per frame.
        if (mFlash_Sprite != null && mWillBingo == true)
        {
            mFlash_Sprite.color = GetCycleColor(mFlash_Sprite.color);
        }
    }

    /// <summary>
    /// Converts the colour to a hue, adds 10 degrees and converts back, keeping the largest channel
    /// as value and max minus min as chroma, so brightness and saturation stay fixed while the hue
    /// turns. Example: red (1, 0, 0) gives hue 0, which becomes 10 degrees, so hd is 0.167 and x is
    /// 0.167, and the result is (1, 0.167, 0), a slight orange.
    /// </summary>
    Color GetCycleColor(Color vColor)
    {
        float h = 0;
        float min = Mathf.Min(vColor.r, vColor.g, vColor.b);
        float max = Mathf.Max(vColor.r, vColor.g, vColor.b);

        // A grey has no hue and, with chroma 0, comes back unchanged. Otherwise the smallest
        // channel picks the branch: blue smallest gives 0-120 degrees, red smallest 120-240, green
        // smallest 240-360.
        if (min == max)
        {
            h = 0;
        }
        else if (min == vColor.b)
        {
            h = 60 * (vColor.g - vColor.r) / (max - min) + 60;
        }
        else if (min == vColor.r)
        {
            h = 60 * (vColor.b - vColor.g) / (max - min) + 180;
        }
        else if (min == vColor.g)
        {
            h = 60 * (vColor.r - vColor.b) / (max - min) + 300;
        }

        // 360 is the same hue as 0; wrapping it keeps the hue below 360 before the step is added.
        if (h == 360)
        {
            h = 0;
        }

        if (h < 360)
        {
            h += 10;
        }

        h /= 360;

        float v = max;
        float chroma = max - min;
        // hd is the hue's sector from 0 to 6, and x is the middle channel's share of the chroma
        // within that sector.
        float hd = Mod(h, 1) * 6;
        float x = chroma * (1 - Mathf.Abs((Mod(hd, 2) - 1)));

        Vector3 rgb =  (v - chroma) * Vector3.one;
        if (0 <= hd && hd < 1)      rgb += new Vector3(chroma, x, 0);
        else if (1 <= hd && hd < 2) rgb += new Vector3(x, chroma, 0);
        else if (2 <= hd && hd < 3) rgb += new Vector3(0, chroma, x);
        else if (3 <= hd && hd < 4) rgb += new Vector3(0, x, chroma);
        else if (4 <= hd && hd < 5) rgb += new Vector3(x, 0, chroma);
        else if (5 <= hd && hd < 6) rgb += new Vector3(chroma, 0, x);

        return new Color(rgb.x, rgb.y, rgb.z);
    }

    /// <summary>
    /// Floored modulo, so the result takes the sign of b: Mod(-0.5, 1) is 0.5, unlike the %
    /// operator.
    /// </summary>
    float Mod(float a, float b)
    {
        return a - Mathf.Floor(a / b) * b;
    }
    #endregion

    #region public

    public void Free()
    {
        mHit_Sprite = null;
        mAnim = null;
        mHit = null;
        mLabel = null;
    }
    #endregion

    #region set

    void SetNumber(int value)
    {
        mNumber = value;
        mLabel.text = value.ToString();
    }

    /// <summary>
    /// Returns the cell to blank: number 0, empty label, both flags off, normal hit sprite, marker
    /// hidden and flash white.
    /// </summary>
    public void Clear()
    {
        mIsBingo = false;
        mWillBingo = false;
        mNumber = 0;
        mLabel.text = "";
        if (mAnim != null)
        {
            mAnim.Stop();
        }
        if (mFlash_Sprite != null)
        {
            mFlash_Sprite.color = Color.white;
        }
        mHit_Sprite.spriteName = mHitSpriteName;
        mHit.SetActive(false);
    }

    public void SetHit(bool vIsShowParticle)
    {
        // A cell already showing its marker is left alone, so repeated hits replay neither
        // animation nor sound.
        if (mHit.activeSelf == true)
        {
            return;
        }
        if (mIsBingo == true)
        {
            mHit_Sprite.spriteName = mBingoSpriteName;
        }
        mHit.SetActive(true);
        // A hit cell can no longer be one short of a line; clearing the flag and whitening the
        // flash stops the colour cycle.
        mWillBingo = false;
        if (mFlash_Sprite != null)
        {
            mFlash_Sprite.color = Color.white;
        }
        if (mAnim != null)
        {
            // With false, used when restoring a card or while paging, the marker appears without
            // animation or sound.
            if (vIsShowParticle == true)
            {
                mAnim.Play();
                mUI.PlayHitSound();
            }
        }
    }

    public void StopAnim()
    {
        if (mAnim == null)
        {
            return;
        }
        mAnim.Stop();
        if (mEffect != null)
        {
            mEffect.SetActive(false);
        }
    }

    void SetWillBingo(bool value)
    {
        mWillBingo = value;
        if (mFlash_Sprite != null)
        {
            // Starting colour (1, 0.59, 0.59), a light red with hue 0, from which Update cycles.
            mFlash_Sprite.color = new Color(1, 150.0f / 255, 150.0f / 255);
        }
    }
    #endregion
}
