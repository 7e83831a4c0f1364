/*
 * Example payments menu: a text field edits payProduct on each GUI pass, and the Call Pay button
 * sends that product to FB.Canvas.Pay as one purchaseitem, with the response going to
 * HandleResult.
 */
using UnityEngine;

namespace Facebook.Unity.Example
{
    // Payments Form
    internal class Pay : MenuBase
    {
        //商品
        string payProduct = string.Empty;

        protected override void GetGui()
        {
            LabelAndTextField("Product: ", ref payProduct);

            if ((Button("Call Pay")))
            {
                this.CallFBPay();
            }

            GUILayout.Space(10);
        }

        private void CallFBPay()
        {
            // Only product, action, quantity and callback are set; every other option is passed as
            // null.
            FB.Canvas.Pay(
                product: this.payProduct,
                action: "purchaseitem",
                quantity: 1,
                quantityMin: null,
                quantityMax: null,
                requestId: null,
                pricepointId: null,
                testCurrency: null,
                callback: this.HandleResult);
        }
    }
}
