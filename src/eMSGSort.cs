/// <summary>
/// Main message numbers of the lobby service group; CIS_GROUP_SERVICE is group 247 of TProtocolMgr.Init.
/// </summary>
public enum eMSGSort
{
    CIS_GROUP_SERVICE = 247,
}
