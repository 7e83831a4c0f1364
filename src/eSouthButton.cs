/// <summary>
/// Button ids passed to OSouthSlot.DoButton, which takes a bar id; 0 is the start button.
/// </summary>
public static class eSouthButton
{
    public const int START = 0;
}
