namespace LanmeLor
{
    /// <summary>
    /// Connect codes as the myth slot names them; OK is the ready state TNetStatus.Normal,
    /// compared with the int TNetMgr.Status.
    /// </summary>
    public class ThreadSocketLine
    {
        public static class CONNECT_CODE
        {
            public const int OK = TNetStatus.Normal;
        }
    }
}
