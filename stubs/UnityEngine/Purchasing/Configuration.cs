// Stand-in for Unity IAP configuration (ConfigurationBuilder, StandardPurchasingModule, IDs, store names), written from the game's calls.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule : IPurchasingModule
    {
        private static StandardPurchasingModule s_Instance;

        private StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            if (s_Instance == null)
            {
                s_Instance = new StandardPurchasingModule();
            }

            return s_Instance;
        }
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public static class WinRT
    {
        public const string Name = "WinRTStore";
    }

    // A product's id in each named store. The stand-in store is none of the named stores, so a
    // product's store-specific id is its own id.
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> m_IdByStore = new Dictionary<string, string>();

        public void Add(string id, string store)
        {
            m_IdByStore[store] = id;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return m_IdByStore.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ConfigurationBuilder
    {
        private readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        internal IEnumerable<ProductDefinition> products
        {
            get { return m_Products; }
        }

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// storeIDs is ignored here, so storeSpecificId is always id. Unity IAP takes the
        /// store-specific id from the storeIDs entry for the running store when there is one.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            m_Products.Add(new ProductDefinition(id, id, type));
            return this;
        }
    }
}
