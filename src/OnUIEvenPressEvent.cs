/// <summary>
/// Press handler given one untyped object argument, returning nothing.
/// </summary>
public delegate void OnUIEvenPressEvent(object vObject);
