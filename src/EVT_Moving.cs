/// <summary>
/// Parameterless void callback; several handlers can be combined on it.
/// </summary>
public delegate void EVT_Moving();
