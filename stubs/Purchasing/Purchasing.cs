// Stand-in for Unity IAP (UnityEngine.Purchasing), written for this project from the game's calls, not the vendor's code.
using System;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, PaymentDeclined }

    public class Product
    {
        public Product(string id, ProductType type)
        {
            Id = id;
            Type = type;
        }

        public string Id { get; private set; }
        public ProductType Type { get; private set; }

        /// <summary>Set by StandInBilling when a purchase is paid; null otherwise.</summary>
        public string TransactionId { get; internal set; }

        public override string ToString() { return Id; }
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct) { PurchasedProduct = purchasedProduct; }

        public Product PurchasedProduct { get; private set; }
    }

    /// <summary>
    /// The billing service: every purchase is declined (unpaid) unless a test's own code sets Approve
    /// and it answers true for that product.
    /// </summary>
    public static class StandInBilling
    {
        public static Func<Product, bool> Approve { get; set; }

        private static int transactions;

        /// <summary>Returns the paid purchase, or null with the failure reason.</summary>
        public static PurchaseEventArgs Purchase(Product product, out PurchaseFailureReason reason)
        {
            reason = PurchaseFailureReason.PaymentDeclined;
            if (product == null)
            {
                reason = PurchaseFailureReason.ProductUnavailable;
                return null;
            }
            if (Approve == null || !Approve(product))
                return null;
            product.TransactionId = "standin-" + (++transactions);
            return new PurchaseEventArgs(product);
        }
    }
}
