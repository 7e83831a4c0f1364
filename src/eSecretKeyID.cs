/// <summary>
/// Keys that Tools.Save/Load take for a saved file (they do not read them); nothing fixes them, numbered from 0.
/// </summary>
public enum eSecretKeyID
{
    NotifiData = 0,
}
