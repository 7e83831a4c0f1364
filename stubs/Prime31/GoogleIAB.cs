// Stand-in for Prime31's Google Play billing plugin: no store is here, so a purchase ends unpaid
// (purchaseFailedEvent) unless a test's own call to SetNextPurchaseResult hands it a purchase.
using System.Collections.Generic;

namespace Prime31
{
    public static class GoogleIAB
    {
        // Response code Google Play gives for a purchase the player did not pay.
        private const int RESULT_USER_CANCELED = 1;

        private static GooglePurchase sNextPurchase;
        private static readonly List<GooglePurchase> sOwned = new List<GooglePurchase>();

        /// <summary>Test hook: the next purchaseProduct call ends paid with this purchase (null: unpaid).</summary>
        public static void SetNextPurchaseResult(GooglePurchase purchase)
        {
            sNextPurchase = purchase;
        }

        public static void init(string publicKey)
        {
            GoogleIABManager.OnBillingSupported();
        }

        /// <summary>Answers with the owned, not yet consumed purchases of the asked skus; the stand-in lists no products.</summary>
        public static void queryInventory(string[] skus)
        {
            List<GooglePurchase> aPurchases = new List<GooglePurchase>();
            foreach (GooglePurchase aPurchase in sOwned)
            {
                if (skus != null && System.Array.IndexOf(skus, aPurchase.productId) >= 0)
                {
                    aPurchases.Add(aPurchase);
                }
            }
            GoogleIABManager.OnQueryInventorySucceeded(aPurchases, new List<GoogleSkuInfo>());
        }

        public static void purchaseProduct(string sku)
        {
            GooglePurchase aPurchase = sNextPurchase;
            sNextPurchase = null;
            if (aPurchase == null)
            {
                GoogleIABManager.OnPurchaseFailed("Purchase of " + sku + " not paid: no Google Play billing service here", RESULT_USER_CANCELED);
                return;
            }
            if (aPurchase.productId == null)
            {
                aPurchase.productId = sku;
            }
            sOwned.Add(aPurchase);
            GoogleIABManager.OnPurchaseSucceeded(aPurchase);
        }

        public static void consumeProduct(string sku)
        {
            GooglePurchase aPurchase = sOwned.Find(p => p.productId == sku);
            if (aPurchase == null)
            {
                GoogleIABManager.OnConsumePurchaseFailed("Item " + sku + " is not owned");
                return;
            }
            sOwned.Remove(aPurchase);
            GoogleIABManager.OnConsumePurchaseSucceeded(aPurchase);
        }
    }
}
