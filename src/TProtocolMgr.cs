/*
 * Publishes this protocol manager globally through GameInfo with its MonoBehaviour, and Free
 * clears both references.
 */
using UnityEngine;

//协议管理器
public partial class TProtocolMgr
{
 
    //Mono
    MonoBehaviour mMono;

    public TProtocolMgr(MonoBehaviour vMono)
    {
        GameInfo.ProtocolMgr = this;
        mMono = vMono;
        // Init runs only after the global registration and the MonoBehaviour are set.
        Init();
    }

     public void Free()
    {
        GameInfo.ProtocolMgr = null;
        mMono = null;
    }
}
