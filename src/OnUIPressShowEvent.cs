/// <summary>
/// Show handler receiving one int value and returning nothing.
/// </summary>
public delegate void OnUIPressShowEvent(int vValue);
