/// <summary>
/// Callback taking one int value and four OnUIClickEvent handlers.
/// </summary>
public delegate void EVT_Show(int vValue1, OnUIClickEvent vEvent1, OnUIClickEvent vEvent2, OnUIClickEvent vEvent3, OnUIClickEvent vEvent4);
