/// <summary>
/// Sub numbers of the south slot requests; each reply comes back on the same number.
/// </summary>
public enum eSubProtoType
{
    ReqQuitGame = 4,
    ReqStart = 5,
    ReqStopDown = 6,
    ReqGameInCoin = 7,
    ReqKeepAlive = 9,
}
