/// <summary>
/// Three values: None is zero, Main is one and Box is two.
/// </summary>
public enum eCamera
{
    None,
    Main,
    Box
}
