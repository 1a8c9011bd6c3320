// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that initialises with the products the
// game configures and declines every purchase. Only a test's own call to
// StandardPurchasingModule.TestStorePays makes it pay.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined,
		DuplicateTransaction,
		UnknownError
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	/// <summary>
	/// No member: the store here always initialises.
	/// </summary>
	public enum InitializationFailureReason
	{
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
		void ConfirmPendingPurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IUnityChannelExtensions
	{
		string GetLastPurchaseError();
	}

	public interface IAppleConfiguration
	{
		string appReceipt { get; }
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
	}

	/// <summary>
	/// The store has no prices: every product costs 0 USD.
	/// </summary>
	public class ProductMetadata
	{
		public string isoCurrencyCode { get { return "USD"; } }
		public decimal localizedPrice { get { return 0m; } }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		public bool availableToPurchase { get { return true; } }
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }
		public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
	}

	public class ProductCollection
	{
		public Product[] all { get; internal set; }

		public Product WithID(string id)
		{
			return Array.Find(all, p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class StandardPurchasingModule
	{
		/// <summary>
		/// Set by a test only: while true, every purchase is paid and handed to ProcessPurchase
		/// with a receipt; otherwise every purchase is declined.
		/// </summary>
		public static bool TestStorePays { get; set; }

		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		/// <summary>
		/// A product added twice is kept once.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			if (!definitions.Exists(d => d.id == id))
				definitions.Add(new ProductDefinition { id = id });
			return this;
		}

		public T Configure<T>()
		{
			return (T)(object)new AppleConfiguration();
		}

		class AppleConfiguration : IAppleConfiguration
		{
			public string appReceipt { get { return string.Empty; } }
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// OnInitialized is called at once, before this returns.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store(listener, builder);
			listener.OnInitialized(store, store);
		}
	}

	/// <summary>
	/// The store, its controller and every extension the game asks for.
	/// </summary>
	class Store : IStoreController, IExtensionProvider, IAppleExtensions, IUnityChannelExtensions
	{
		readonly IStoreListener listener;
		int transactions;

		public Store(IStoreListener listener, ConfigurationBuilder builder)
		{
			this.listener = listener;
			List<Product> all = new List<Product>();
			foreach (ProductDefinition definition in builder.definitions)
				all.Add(new Product { definition = definition, metadata = new ProductMetadata() });
			products = new ProductCollection { all = all.ToArray() };
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase(Product product)
		{
			if (!StandardPurchasingModule.TestStorePays)
			{
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			transactions++;
			product.transactionID = "test-" + transactions;
			product.receipt = "{\"Store\":\"TestStore\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
			listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
		}

		public void ConfirmPendingPurchase(Product product)
		{
		}

		public T GetExtension<T>()
		{
			return (T)(object)this;
		}

		/// <summary>
		/// There is nothing to restore.
		/// </summary>
		public void RestoreTransactions(Action<bool> callback)
		{
			callback(false);
		}

		public string GetLastPurchaseError()
		{
			return string.Empty;
		}
	}
}
