/// <summary>
/// Press check taking no arguments and returning a bool.
/// </summary>
public delegate bool OnUIPressCheckEvent();
