using UnityEngine;

/// <summary>
/// Frame-rate meter read by the debug overlay through GameInfo.FPSMgr: frames counted over each
/// half second of real time.
/// </summary>
public class OUIFPS : MonoBehaviour
{
    private const float INTERVAL = 0.5f;

    private float mFPS;
    private float mTime;
    private int mFrames;

    public float FPS
    {
        get { return mFPS; }
    }

    void Awake()
    {
        GameInfo.FPSMgr = this;
    }

    void Update()
    {
        mFrames++;
        mTime += Time.unscaledDeltaTime;
        if (mTime >= INTERVAL)
        {
            mFPS = mFrames / mTime;
            mFrames = 0;
            mTime = 0f;
        }
    }

    void OnDestroy()
    {
        if (GameInfo.FPSMgr == this)
            GameInfo.FPSMgr = null;
    }
}
