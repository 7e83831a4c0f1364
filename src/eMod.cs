/// <summary>
/// Game kinds as the san go slot passes them to its dialogs (the int value of eGameKind).
/// </summary>
public static class eMod
{
    public const int SanGoSlot = (int)eGameKind.SanGoSlot;
}
