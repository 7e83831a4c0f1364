/*
 * Callback receiving Prime31 Google purchase and SKU lists together.
 */
using Prime31;
using System.Collections.Generic;

public delegate void QueryDelegate(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus);
