// Stand-in for Unity IAP (UnityEngine.Purchasing), reached only through the game's IAPControler. The stand-in store
// answers UNPAID: it initializes with every product on sale, and each InitiatePurchase fails with PaymentDeclined on
// the next frame. Only a test's own call to StandInStore.SetPaidForTest(true) makes a purchase go through.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public enum PurchaseProcessingResult { Complete, Pending }

	public interface IPurchasingModule { }

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	}

	public class ProductDefinition
	{
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }

		public string id { get; private set; }
		public ProductType type { get; private set; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; internal set; }
		public decimal localizedPrice { get; internal set; }
	}

	public class Product
	{
		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			// Every product gets the same fixed price here. Unity fills metadata from the store's
			// answer.
			metadata = new ProductMetadata { localizedPriceString = "$0.99", localizedPrice = 0.99m };
			availableToPurchase = true;
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }
	}

	public class ProductCollection
	{
		private readonly List<Product> m_Products;

		internal ProductCollection(List<Product> products) { m_Products = products; }

		public Product[] all { get { return m_Products.ToArray(); } }

		public Product WithID(string id)
		{
			foreach (Product p in m_Products) if (p.definition.id == id) return p;
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

		public Product purchasedProduct { get; private set; }
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule s_Instance = new StandardPurchasingModule();

		public static StandardPurchasingModule Instance() { return s_Instance; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

		/// <summary>
		/// The modules passed in are ignored.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			m_Products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandInStore store = new StandInStore(listener, builder.m_Products);
			// Initialization always succeeds here, even when no product was added. Unity IAP would
			// report NoProductsAvailable through OnInitializeFailed.
			StandInStore.NextFrame(() => listener.OnInitialized(store, store));
		}
	}

	// The stand-in store itself (no such class in Unity IAP).
	public sealed class StandInStore : IStoreController, IExtensionProvider
	{
		private static bool s_PaidForTest;
		private readonly IStoreListener m_Listener;
		private readonly ProductCollection m_Products;

		internal StandInStore(IStoreListener listener, List<ProductDefinition> definitions)
		{
			m_Listener = listener;
			List<Product> products = new List<Product>();
			foreach (ProductDefinition d in definitions) products.Add(new Product(d));
			m_Products = new ProductCollection(products);
		}

		// For tests only: makes every later purchase succeed (true) or be declined again (false).
		public static void SetPaidForTest(bool paid) { s_PaidForTest = paid; }

		public ProductCollection products { get { return m_Products; } }

		public void InitiatePurchase(Product product)
		{
			bool paid = s_PaidForTest;
			NextFrame(() =>
			{
				// The listener's Complete or Pending answer is dropped. Unity IAP keeps a Pending
				// purchase open and offers it again later.
				if (paid) m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
				else m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			});
		}

		internal static void NextFrame(Action action)
		{
			StandInStoreRunner.Schedule(action);
		}
	}

	// Runs the store's answers on the next frame, on the main thread.
	internal sealed class StandInStoreRunner : MonoBehaviour
	{
		private static StandInStoreRunner s_Runner;
		private static readonly List<KeyValuePair<int, Action>> s_Pending = new List<KeyValuePair<int, Action>>();

		internal static void Schedule(Action action)
		{
			if (s_Runner == null)
			{
				s_Pending.Clear();
				GameObject go = new GameObject("StandInStore");
				go.hideFlags = HideFlags.HideAndDontSave;
				DontDestroyOnLoad(go);
				s_Runner = go.AddComponent<StandInStoreRunner>();
			}
			s_Pending.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
		}

		private void Update()
		{
			List<Action> due = new List<Action>();
			for (int i = 0; i < s_Pending.Count; i++)
			{
				if (s_Pending[i].Key >= Time.frameCount) continue;
				due.Add(s_Pending[i].Value);
				s_Pending.RemoveAt(i--);
			}
			foreach (Action a in due) a();
		}
	}
}
