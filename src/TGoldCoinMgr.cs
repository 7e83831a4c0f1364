/*
 * Gives global access to a gold coin effect: the constructor registers the instance in
 * GameInfo.GoldCoinMgr, and Free clears that registration. Callers first assign GoldCoins, then
 * call the control and setup methods. Each of those forwards to that OUIGoldCoins object only when
 * its AllReady is true, and otherwise does nothing. Nothing is queued, so a call made before the
 * effect is ready is lost rather than replayed.
 */
using UnityEngine;

public class TGoldCoinMgr
{
    MonoBehaviour mMono;

    OUIGoldCoins mGoldCoins;


    /// <summary>
    /// Setting this goes through SetGoldCoins, and it must be assigned before any other method
    /// here, since they read the field without a null check.
    /// </summary>
    public OUIGoldCoins GoldCoins
    {
        get { return mGoldCoins; }
        set { SetGoldCoins(value);}
    }

    

    public TGoldCoinMgr(MonoBehaviour vMono)
    {
        GameInfo.GoldCoinMgr = this;

        mMono = vMono;
    }


    /// <summary>
    /// Clears the global registration but leaves mGoldCoins assigned.
    /// </summary>
    public void Free()
    {
        GameInfo.GoldCoinMgr = null;

        mMono = null;
    }


    private void SetGoldCoins(OUIGoldCoins vMgr)
    {

        mGoldCoins = vMgr;

    }



    /// <summary>
    /// Returns silently while the effect is not ready, the same guard every forwarding method below
    /// uses.
    /// </summary>
    public void Stop()
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.Stop();
    }


    public void Play()
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.Play(1);
    }



    public void AddCoin(int vNum = 1)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.AddCoin(vNum);
    }


    public void BackCoin(float vSec = 0)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.BackCoin(vSec);
    }


    /// <summary>
    /// Reset the amount of gold display numbers directly.
    /// </summary>
    /// <param name="vNum"></param>
    public void ReSetAmount(int vNum)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.ReSetAmount(vNum);
    }



    /// <summary>
    /// 在固定起點區域內噴金幣
    /// </summary>
    /// <param name="vMin"></param>
    /// <param name="vMax"></param>
    public void SetXRange(float vMin, float vMax)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.SetXRange(vMin, vMax);
    }

    /// <summary>
    /// 在固定起點區域內噴金幣
    /// </summary>
    /// <param name="vMin"></param>
    /// <param name="vMax"></param>
    public void SetYRange(float vMin, float vMax)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.SetYRange(vMin, vMax);
    }



    /// <summary>
    /// 主要設置結算時期要噴金幣的 coin 起點
    /// </summary>
    /// <param name="vPos"></param>
    public void SetBeginPos(Vector3 vPos)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.SetBeginPos(vPos);
    }


    /// <summary>
    /// 主要是要設置噴金幣的目標終點
    /// </summary>
    /// <param name="vPos"></param>
    public void SetTargetPos(Vector3 vPos)
    {
        if (!mGoldCoins.AllReady)
        {
            return;
        }
        mGoldCoins.SetTargetPos(vPos);
    }



    /// <summary>
    /// 是否已停止噴金幣
    /// </summary>
    /// <returns></returns>
    public bool GetIsStop()
    {
        // Unlike the other methods, this reads IsStop without checking AllReady.
        return mGoldCoins.IsStop;
    }
}
