// Stand-in for the Facebook SDK's results (IResult, ILoginResult, IPayResult, AccessToken).
namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IPayResult : IResult
    {
    }

    public class AccessToken
    {
        public string UserId { get; private set; }
        public string TokenString { get; private set; }
    }

    // The one answer the stand-in gives: an error, no token, no payment.
    internal class FBResult : ILoginResult, IPayResult
    {
        public FBResult(string error)
        {
            Error = error;
            RawResult = string.Empty;
        }

        public string Error { get; private set; }
        public string RawResult { get; private set; }
        public AccessToken AccessToken { get { return null; } }
    }
}
