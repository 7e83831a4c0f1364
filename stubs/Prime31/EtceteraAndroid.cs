// Stand-in for Prime31's EtceteraAndroid inline web view: shows nothing, keeps the URL it was given.
namespace Prime31
{
    public static class EtceteraAndroid
    {
        public static string InlineWebViewUrl { get; private set; }
        public static bool InlineWebViewVisible { get; private set; }

        public static void inlineWebViewShow(string url, int x, int y, int width, int height)
        {
            InlineWebViewUrl = url;
            InlineWebViewVisible = true;
        }

        public static void inlineWebViewSetUrl(string url)
        {
            InlineWebViewUrl = url;
        }

        public static void inlineWebViewClose()
        {
            InlineWebViewVisible = false;
        }
    }
}
