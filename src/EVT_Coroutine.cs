/// <summary>
/// Callback taking a single bool, vManual, and returning nothing.
/// </summary>
public delegate void EVT_Coroutine(bool vManual);
