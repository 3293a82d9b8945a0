// Stand-in for Unity's billing service (UnityEngine.Purchasing), only what IAPhandler calls: a plain store
// that initialises a frame after it is asked, lists the products it is given (no price data reaches it here:
// each costs 0.00 USD) and answers unpaid: every purchase fails with PaymentDeclined and nothing is owned.
// Only a test's own call to StandIn.Store.MarkPaid makes a product owned, and its purchase go through.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown,
	}

	public enum ProductType { Consumable, NonConsumable }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable }

	public enum PurchaseProcessingResult { Complete, Pending }

	/// <summary>
	/// This interface has no GetExtension, unlike Unity's, so no store-specific extension can be
	/// fetched.
	/// </summary>
	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
			return this;
		}
	}

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}

	public class ProductMetadata
	{
		public decimal localizedPrice;
		public string isoCurrencyCode = "USD";
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata = new ProductMetadata();
		public string receipt;
		public bool hasReceipt { get { return receipt != null; } }
	}

	public class ProductCollection
	{
		public Product[] all { get; internal set; }

		public Product WithID(string id) { return System.Array.Find(all, p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandIn.Engine.NextFrame(() =>
			{
				if (builder.products.Count == 0)
				{
					listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
					return;
				}
				StandIn.Store.Controller store = new StandIn.Store.Controller(listener, builder.products);
				listener.OnInitialized(store, store);
			});
		}
	}
}

namespace StandIn
{
	public static class Store
	{
		static readonly HashSet<string> paid = new HashSet<string>();

		// for tests only: the product is paid for, so it is owned and its purchase goes through
		public static void MarkPaid(string productId) { paid.Add(productId); }

		internal static void Reset() { paid.Clear(); }

		internal class Controller : UnityEngine.Purchasing.IStoreController, UnityEngine.Purchasing.IExtensionProvider
		{
			readonly UnityEngine.Purchasing.IStoreListener listener;

			public UnityEngine.Purchasing.ProductCollection products { get; } = new UnityEngine.Purchasing.ProductCollection();

			internal Controller(UnityEngine.Purchasing.IStoreListener listener, List<UnityEngine.Purchasing.Product> list)
			{
				this.listener = listener;
				products.all = list.ToArray();
				foreach (UnityEngine.Purchasing.Product p in list) Receipt(p);
			}

			static void Receipt(UnityEngine.Purchasing.Product p)
			{
				// This receipt carries only Store and ProductId, unlike Unity's, which also has
				// TransactionID and Payload.
				if (paid.Contains(p.definition.id)) p.receipt = "{\"Store\":\"StandIn\",\"ProductId\":\"" + p.definition.id + "\"}";
			}

			public void InitiatePurchase(string productId)
			{
				UnityEngine.Purchasing.Product product = products.WithID(productId);
				if (product == null)
				{
					listener.OnPurchaseFailed(null, UnityEngine.Purchasing.PurchaseFailureReason.ProductUnavailable);
					return;
				}
				Receipt(product);
				if (!product.hasReceipt)
				{
					listener.OnPurchaseFailed(product, UnityEngine.Purchasing.PurchaseFailureReason.PaymentDeclined);
					return;
				}
				// The returned Complete or Pending is ignored here, whereas Unity keeps a Pending
				// purchase open until it is confirmed.
				listener.ProcessPurchase(new UnityEngine.Purchasing.PurchaseEventArgs { purchasedProduct = product });
			}
		}
	}
}
