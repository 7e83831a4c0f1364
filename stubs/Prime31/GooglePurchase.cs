// Stand-in for Prime31's GooglePurchase: one purchase as Google Play reports it.
namespace Prime31
{
    public class GooglePurchase
    {
        public string productId { get; set; }
        public string orderId { get; set; }
        public string purchaseToken { get; set; }
        public string originalJson { get; set; }
        public string signature { get; set; }
    }
}
