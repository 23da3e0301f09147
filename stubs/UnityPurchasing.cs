// Stand-in for Unity's in-app purchase module (UnityEngine.Purchasing): a store that holds the
// products it is given, all available, and answers every purchase unpaid. It never calls
// ProcessPurchase; only a test's own call may, with a PurchaseEventArgs made for a product.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args);
		void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IExtensionProvider { }

	public enum ProductType { NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
		public ProductType type;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;

		public Product (string id, ProductType type)
		{
			definition = new ProductDefinition { id = id, storeSpecificId = id, type = type };
		}
	}

	public class ProductCollection
	{
		internal List<Product> all = new List<Product> ();

		public Product WithID (string id) { return all.FirstOrDefault (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		public PurchaseEventArgs (Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder
	{
		internal ProductCollection products = new ProductCollection ();

		/// <summary>
		/// The module is ignored here; Unity's builder takes its store configuration from it.
		/// </summary>
		public static ConfigurationBuilder Instance (StandardPurchasingModule module) { return new ConfigurationBuilder (); }

		public ConfigurationBuilder AddProduct (string id, ProductType type)
		{
			products.all.Add (new Product (id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		class Store : IStoreController, IExtensionProvider
		{
			public IStoreListener listener;
			public ProductCollection products { get; set; }

			// Unpaid: every purchase is declined.
			public void InitiatePurchase (Product product) { listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined); }
		}

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener, products = builder.products };
			// Answers at once inside Initialize, unlike Unity, where initialization is
			// asynchronous and the listener is called later.
			listener.OnInitialized (store, store);
		}
	}
}
