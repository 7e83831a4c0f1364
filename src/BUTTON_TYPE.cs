/// <summary>
/// Button ids passed to OIslandSlot.DoButton, which takes a bar id; 0 is the start button.
/// </summary>
public static class BUTTON_TYPE
{
    public const int START = 0;
}
