// Stand-in for the UniClipboard plugin (the device clipboard): holds the copied text in memory.
public static class UniClipboard
{
    private static string sText = string.Empty;

    public static string GetText()
    {
        return sText;
    }

    public static void SetText(string text)
    {
        sText = text ?? string.Empty;
    }
}
