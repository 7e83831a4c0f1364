/// <summary>
/// Hide handler receiving one int value and returning nothing.
/// </summary>
public delegate void OnUIPressHideEvent(int vValue);
