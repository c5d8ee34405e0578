// Stand-in for the engine's purchasing API; a billing service is not rebuilt: the store declines every purchase.
// Only a test's own call to StandIn.Host.StorePays(true) makes it pay; no start, setting or example turns that on.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public string storeSpecificId { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		/// <summary>
		/// Always true in this stub, unlike Unity, which reports what the store says about the
		/// product.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }
		public bool hasReceipt { get { return this.receipt != null; } }
	}

	public class ProductCollection
	{
		internal Dictionary<string, Product> byId = new Dictionary<string, Product>();
		public Product WithID(string id) { Product p; return id != null && this.byId.TryGetValue(id, out p) ? p : null; }
		public Product[] all { get { return new List<Product>(this.byId.Values).ToArray(); } }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal List<KeyValuePair<string, ProductType>> products = new List<KeyValuePair<string, ProductType>>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { this.products.Add(new KeyValuePair<string, ProductType>(id, type)); return this; }
	}

	public static class UnityPurchasing
	{
		internal static bool Pays;
		internal static HashSet<string> Remembered = new HashSet<string>();
		internal static int Transactions;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store(listener);
			foreach (KeyValuePair<string, ProductType> p in builder.products)
			{
				Product product = new Product();
				product.definition = new ProductDefinition { id = p.Key, storeSpecificId = p.Key, type = p.Value };
				store.collection.byId[p.Key] = product;
			}
			// The listener hears of success at once, inside Initialize, unlike Unity, which
			// reports the result later and asynchronously.
			listener.OnInitialized(store, store);
		}

		internal static void Reset() { Pays = false; Remembered.Clear(); Transactions = 0; }

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;
			internal ProductCollection collection = new ProductCollection();
			public Store(IStoreListener listener) { this.listener = listener; }
			public ProductCollection products { get { return this.collection; } }
			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

			public void InitiatePurchase(Product product)
			{
				Engine.NextFrame.Add(() =>
				{
					if (!Pays) { this.listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
					if (product.definition.type == ProductType.NonConsumable) Remembered.Add(product.definition.id);
					this.Process(product);
				});
			}

			void Process(Product product)
			{
				product.transactionID = "standin-" + (++Transactions);
				product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\"}";
				this.listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				foreach (Product p in this.collection.byId.Values)
					if (Remembered.Contains(p.definition.id)) this.Process(p);
				// The callback always gets true, and the remembered purchases are processed
				// synchronously before it runs, unlike Unity, which reports the store's result
				// asynchronously.
				callback(true);
			}
		}
	}
}
