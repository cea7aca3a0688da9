// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing stand-in, no store, no payment. It lists
// the products asked for, each with a price and description worked out from its id (the number in
// "...pack500b" gives "Pack of 500 coins" at $4.99), and answers EVERY purchase unpaid
// (OnPurchaseFailed with PaymentDeclined). Only a test's own call, StandInBilling.PayForTest, can make a
// purchase pay. Answers come on a later frame, as the real store's do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using StandIns;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled,
        PaymentDeclined, DuplicateTransaction, Unknown
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        /// <summary>
        /// In this stub the store-specific id is always the product id, whereas Unity IAP can take
        /// a separate id per store from the builder.
        /// </summary>
        public string storeSpecificId { get { return id; } }
        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public string localizedTitle { get; internal set; }
        public string localizedDescription { get; internal set; }
        public string isoCurrencyCode { get; internal set; }
        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        /// <summary>
        /// Every product counts as purchasable here, unlike Unity IAP, where this follows what the
        /// store reports for the product.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return receipt != null; } }
    }

    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();
        public Product[] all { get { return list.ToArray(); } }
        public Product WithID(string id) { return list.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IPurchasingModule { }
    /// <summary>
    /// Has no members here, unlike Unity IAP's interface, whose GetExtension gives store-specific
    /// extensions.
    /// </summary>
    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        /// <summary>
        /// The modules passed in are ignored in this stub, while Unity IAP sets up its stores from
        /// them.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            if (products.All(p => p.id != id)) products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInBilling.Store(listener);
            foreach (ProductDefinition d in builder.products) store.products.list.Add(StandInBilling.Describe(d));
            StandInBilling.current = store;
            if (store.products.list.Count == 0) ServiceCallbacks.Later(() => listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable));
            else ServiceCallbacks.Later(() => listener.OnInitialized(store, store));
        }
    }

    /// <summary>The billing stand-in behind UnityPurchasing.Initialize.</summary>
    public static class StandInBilling
    {
        internal static Store current;

        /// <summary>For tests only: completes a paid purchase of the product in the initialized store,
        /// as if the store had charged for it. The program never calls this.</summary>
        public static bool PayForTest(string productId)
        {
            Product p = current == null ? null : current.products.WithID(productId);
            if (p == null) return false;
            current.Paid(p);
            return true;
        }

        internal static Product Describe(ProductDefinition d)
        {
            Match m = Regex.Match(d.id, @"(\d+)\D*$");
            int count = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            decimal price = Math.Max(0.99m, count / 100m - 0.01m);
            return new Product { definition = d, metadata = new ProductMetadata {
                localizedPrice = price, isoCurrencyCode = "USD",
                localizedPriceString = "$" + price.ToString("0.00", CultureInfo.InvariantCulture),
                localizedTitle = d.id,
                localizedDescription = count > 0 ? "Pack of " + count + " coins" : "Stand-in product " + d.id } };
        }

        internal class Store : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            readonly HashSet<Product> pending = new HashSet<Product>();
            internal readonly ProductCollection products = new ProductCollection();

            internal Store(IStoreListener listener) { this.listener = listener; }

            ProductCollection IStoreController.products { get { return products; } }

            public void InitiatePurchase(string productId) { InitiatePurchase(products.WithID(productId)); }

            public void InitiatePurchase(Product product)
            {
                PurchaseFailureReason reason = product == null ? PurchaseFailureReason.ProductUnavailable
                    : pending.Contains(product) ? PurchaseFailureReason.ExistingPurchasePending
                    : PurchaseFailureReason.PaymentDeclined;   // no payment can be made here
                ServiceCallbacks.Later(() => listener.OnPurchaseFailed(product, reason));
            }

            public void ConfirmPendingPurchase(Product product) { pending.Remove(product); }

            internal void Paid(Product p)
            {
                p.transactionID = Guid.NewGuid().ToString("N");
                p.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + p.transactionID + "\",\"Payload\":\"test\"}";
                if (listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p }) == PurchaseProcessingResult.Pending) pending.Add(p);
            }
        }
    }
}
