/// <summary>
/// Main message numbers by module: CowCow_Module is the hundred-player CowCow table, group 44 of TProtocolMgr.Init.
/// System, which nothing fixes, is numbered from 0.
/// </summary>
public enum eNetModule
{
    System = 0,
    CowCow_Module = 44,
}
