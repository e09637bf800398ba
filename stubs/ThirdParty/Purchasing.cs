// Stands in for the in-app purchasing service (UnityEngine.Purchasing). It is not the real service: there is
// no shop and no payment, so every purchase fails unpaid. Only a test may make one purchase pay, by calling
// StandInStore.TestPayNextPurchase() itself; nothing in the game or the host calls it.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// The purchasing module the products are configured for.
    /// </summary>
    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    /// <summary>
    /// The list of products to register with the store.
    /// </summary>
    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id)
        {
            products.Add(new Product(id));
            return this;
        }
    }

    public class ProductDefinition
    {
        public readonly string id;

        internal ProductDefinition(string id)
        {
            this.id = id;
        }
    }

    /// <summary>
    /// A registered product.
    /// </summary>
    public class Product
    {
        public readonly ProductDefinition definition;

        internal Product(string id)
        {
            definition = new ProductDefinition(id);
        }
    }

    /// <summary>
    /// A paid purchase.
    /// </summary>
    public class PurchaseEventArgs
    {
        public readonly Product purchasedProduct;

        internal PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }
    }

    /// <summary>
    /// Hears the store: ready, purchase paid, purchase failed.
    /// </summary>
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller);

        void ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product);
    }

    /// <summary>
    /// Buys registered products.
    /// </summary>
    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    /// <summary>
    /// Opens the store for a listener and its products.
    /// </summary>
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            listener.OnInitialized(new StandInStore(listener, builder.products));
        }
    }

    /// <summary>
    /// The store: no payment is ever taken, so each purchase fails unless a test asked for the next one to pay.
    /// </summary>
    public class StandInStore : IStoreController
    {
        static bool payNext;

        readonly IStoreListener listener;
        readonly List<Product> products;

        internal StandInStore(IStoreListener listener, List<Product> products)
        {
            this.listener = listener;
            this.products = products;
        }

        /// <summary>
        /// For tests only: the next purchase (of any store) is paid. Nothing in the game or the host calls this.
        /// </summary>
        public static void TestPayNextPurchase()
        {
            payNext = true;
        }

        public void InitiatePurchase(string productId)
        {
            Product product = products.Find(p => p.definition.id == productId);
            bool paid = payNext;
            payNext = false;
            if (paid)
            {
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
            else
            {
                listener.OnPurchaseFailed(product);
            }
        }
    }
}
