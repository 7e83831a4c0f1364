/// <summary>
/// A niu niu hand's result as the server sends it: the five cards, the hand kind
/// (Const_NiuNiu.ENiuCardType) and its points.
/// </summary>
public class rNNCompareType
{
    public byte[] mGotCardInfo;
    public byte mCompareKind;
    public byte mComparePoint;

    public rNNCompareType()
    {
        mGotCardInfo = new byte[5];
    }

    public void Clear()
    {
        for (int i = 0; i < mGotCardInfo.Length; i++)
        {
            mGotCardInfo[i] = 0;
        }
        mCompareKind = 0;
        mComparePoint = 0;
    }
}
