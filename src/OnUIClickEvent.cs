/// <summary>
/// Click handler given one untyped object argument, returning nothing.
/// </summary>
public delegate void OnUIClickEvent(object vObject);
