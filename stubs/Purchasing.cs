// Stand-in for Unity IAP (UnityEngine.Purchasing): it initializes at once, and every purchase is
// answered unpaid through OnPurchaseFailed. Nothing here ever calls ProcessPurchase.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
		void InitiatePurchase(string productId);
	}

	public interface IExtensionProvider { }
	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule {
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder {
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		/// <summary>
		/// Both module arguments are ignored here; Unity IAP builds its configuration around the
		/// given module.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type) {
			definitions.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public class ProductDefinition {
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
		public string id { get; }
		public ProductType type { get; }
	}

	public class Product {
		public Product(ProductDefinition definition) { this.definition = definition; }
		public ProductDefinition definition { get; }
		/// <summary>
		/// Fixed true in this stub; in Unity IAP it is true only for products the store reported as
		/// purchasable.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
	}

	public class ProductCollection {
		internal ProductCollection(Product[] all) { this.all = all; }
		public Product[] all { get; }
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs {
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
		public Product purchasedProduct { get; }
	}

	public static class UnityPurchasing {
		class Store : IStoreController, IExtensionProvider {
			internal IStoreListener listener;
			public ProductCollection products { get; internal set; }

			public void InitiatePurchase(Product product) {
				bool known = product != null && products.all.Contains(product);
				listener.OnPurchaseFailed(product, known ? PurchaseFailureReason.PaymentDeclined : PurchaseFailureReason.ProductUnavailable);
			}

			public void InitiatePurchase(string productId) {
				InitiatePurchase(products.WithID(productId) ?? new Product(new ProductDefinition(productId, ProductType.Consumable)));
			}
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			var store = new Store { listener = listener, products = new ProductCollection(builder.definitions.Select(d => new Product(d)).ToArray()) };
			listener.OnInitialized(store, store);
		}
	}
}
