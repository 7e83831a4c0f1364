// Stand-in for Prime31's GoogleSkuInfo: a product as the store lists it, with its display price.
namespace Prime31
{
    public class GoogleSkuInfo
    {
        public string productId { get; set; }
        public string price { get; set; }
    }
}
