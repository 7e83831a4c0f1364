/*
 * Callback receiving a list of rMyCardBillingDetail purchase records.
 */
using System.Collections.Generic;

public delegate void QueryMyCardDelegate(List<rMyCardBillingDetail> purchases);
