/// <summary>
/// Callback receiving one result as an untyped object, which handlers must cast.
/// </summary>
public delegate void EVT_Result(object vObject);
