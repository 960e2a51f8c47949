// Stands in for Unity IAP (UnityEngine.Purchasing): a store that knows the products it was given and
// answers unpaid. Every purchase fails unless a test's own call sets UnityPurchasing.StandInPays.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IPurchasingModule
	{
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; }

		public ProductMetadata(string priceString)
		{
			localizedPriceString = priceString;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }

		public Product(ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
		}
	}

	public class ProductCollection
	{
		readonly List<Product> mProducts = new List<Product>();

		public Product[] all { get { return mProducts.ToArray(); } }

		public Product WithID(string id)
		{
			return mProducts.Find(p => p.definition.id == id);
		}

		internal void Add(Product p)
		{
			mProducts.Add(p);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static bool StandInPays;

		/// <summary>
		/// Initialization always succeeds within this call and OnInitializeFailed is never raised,
		/// whereas Unity IAP answers asynchronously once the store replies and can fail.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandInStore store = new StandInStore(listener);
			foreach (ProductDefinition d in builder.products)
				store.products.Add(new Product(d, new ProductMetadata("")));
			listener.OnInitialized(store, store);
		}

		class StandInStore : IStoreController, IExtensionProvider
		{
			readonly IStoreListener mListener;

			public ProductCollection products { get; private set; }

			public StandInStore(IStoreListener listener)
			{
				mListener = listener;
				products = new ProductCollection();
			}

			/// <summary>
			/// The value ProcessPurchase returns is ignored, so a Pending purchase is never kept
			/// for later confirmation as Unity IAP does.
			/// </summary>
			public void InitiatePurchase(string productId)
			{
				Product p = products.WithID(productId);
				if (p == null)
					mListener.OnPurchaseFailed(new Product(new ProductDefinition(productId, ProductType.Consumable), new ProductMetadata("")), PurchaseFailureReason.ProductUnavailable);
				else if (!StandInPays)
					mListener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
				else
					mListener.ProcessPurchase(new PurchaseEventArgs(p));
			}
		}
	}
}
