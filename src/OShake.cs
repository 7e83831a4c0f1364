using UnityEngine;

/// <summary>
/// Shakes its object: for the given time the local position jumps each frame by up to the given
/// amount on x and y around where it stood, then it is put back.
/// </summary>
public class OShake : MonoBehaviour
{
    private Vector3 mOrigin;        // 震動前的位置
    private float mTime;            // 剩餘時間
    private float mValue;           // 震幅
    private bool mIsShake;          // 震動中

    public bool IsShake { get { return mIsShake; } }

    /// <summary>
    /// A new shake during a shake keeps the first origin, so the object always returns home.
    /// </summary>
    public void DoShake(float vTime, float vValue)
    {
        if (!mIsShake)
        {
            mOrigin = transform.localPosition;
        }
        mTime = vTime;
        mValue = vValue;
        mIsShake = vTime > 0f;
        if (!mIsShake)
        {
            transform.localPosition = mOrigin;
        }
    }

    private void Update()
    {
        if (!mIsShake)
            return;

        mTime -= Time.deltaTime;
        if (mTime <= 0f)
        {
            mIsShake = false;
            transform.localPosition = mOrigin;
            return;
        }

        transform.localPosition = mOrigin + new Vector3(Random.Range(-mValue, mValue), Random.Range(-mValue, mValue), 0f);
    }

    private void OnDisable()
    {
        if (mIsShake)
        {
            mIsShake = false;
            transform.localPosition = mOrigin;
        }
    }
}
