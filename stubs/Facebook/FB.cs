// Stand-in for the Facebook SDK (Facebook.Unity.FB): no sign-in or payment service is here, so a
// sign-in answers with an error and a payment answers unpaid.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public static class FB
    {
        private const string NO_SIGN_IN = "No Facebook sign-in service is here";
        private const string NO_PAYMENT = "No Facebook payment service is here; nothing was paid";

        // Nobody can sign in here, so this stays false.
        public static bool IsLoggedIn { get { return false; } }

        // The app id comes from the SDK's settings, which are not here.
        public static string AppId { get { return string.Empty; } }

        public static void Init(InitDelegate onInitComplete = null)
        {
            onInitComplete?.Invoke();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            callback?.Invoke(new FBResult(NO_SIGN_IN));
        }

        public static void LogOut()
        {
        }

        public static class Canvas
        {
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null,
                int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null,
                FacebookDelegate<IPayResult> callback = null)
            {
                callback?.Invoke(new FBResult(NO_PAYMENT));
            }
        }
    }
}
