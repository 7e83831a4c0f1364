/// <summary>
/// Slide handler given one bool, vIsLeft, returning nothing.
/// </summary>
public delegate void OnUISlideEvent(bool vIsLeft);
