// Stand-in for Unity IAP's UnityPurchasing entry point and the billing store behind it, written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        // Initialises at once with the builder's products.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore(listener, builder.products);
            listener.OnInitialized(store, store);
        }
    }

    // The billing service: no payment can be made here, so every purchase is declined unless a
    // test has switched the store to approve.
    public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener m_Listener;

        internal StandInStore(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            m_Listener = listener;

            List<Product> products = new List<Product>();
            foreach (ProductDefinition definition in definitions)
            {
                products.Add(new Product(definition, new ProductMetadata(PriceText(definition.id))));
            }

            this.products = new ProductCollection(products.ToArray());
        }

        public static bool ApprovePurchases { get; set; }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(Product product)
        {
            if (ApprovePurchases)
            {
                m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
            else
            {
                m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            if (this is T extension)
            {
                return extension;
            }

            return default(T);
        }

        // Nothing was ever bought here, so there is nothing to restore.
        public void RestoreTransactions(Action<bool> callback)
        {
            callback(true);
        }

        // No price table exists here: the label names the product's tier, the number that ends
        // its id ("gold.tier3" gives "Tier 3"), or the id itself when it ends in no number.
        private static string PriceText(string id)
        {
            int start = id.Length;
            while (start > 0 && char.IsDigit(id[start - 1]))
            {
                start--;
            }

            return start < id.Length ? "Tier " + id.Substring(start) : id;
        }
    }
}
