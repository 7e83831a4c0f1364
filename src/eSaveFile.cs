/// <summary>
/// Keys that Tools.Save takes for a saved file (it does not read them); nothing fixes them, numbered from 0.
/// </summary>
public enum eSaveFile
{
    BackUp = 0,
}
