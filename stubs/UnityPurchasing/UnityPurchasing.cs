// Stand-in for Unity IAP (UnityEngine.Purchasing): the types PurchaseManager implements and reads.
// There is no store here and nothing initialises one, so no purchase can complete: it stays unpaid.
using System;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Only one reason exists in each of these enums; Unity IAP defines several more.
    /// </summary>
    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class PayoutDefinition
    {
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public PayoutDefinition payout { get; }
    }

    public class ProductMetadata
    {
        public string localizedDescription { get; }
        public string localizedPriceString { get; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public string receipt { get; }
        /// <summary>
        /// Nothing in this stub sets receipt, so this is always false; in Unity IAP the store fills
        /// it for owned products.
        /// </summary>
        public bool hasReceipt
        {
            get { return !string.IsNullOrEmpty(receipt); }
        }
    }

    public class ProductCollection
    {
        public Product[] all { get; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
    }
}
