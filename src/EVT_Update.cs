/// <summary>
/// Parameterless void callback; handlers added with += run in order.
/// </summary>
public delegate void EVT_Update();
