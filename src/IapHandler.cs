using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store's link to Unity IAP. It sets up the products of the user's price cohort, starts purchases
/// and hands the store's answers to MsgStore. A bought product stays pending until the server has
/// confirmed the purchase (ConfirmPurchase).
/// </summary>
public class IapHandler : MonoBehaviour, IStoreListener {
	protected IStoreController controller = null;
	protected string setUpCohort = null; // the price cohort whose products were asked for

	void Update() {
		// The product ids carry the price cohort, which comes with the user's data: set up again when it changes.
		if (User.data != null && User.data.priceCohortString != setUpCohort) {
			setUpCohort = User.data.priceCohortString;
			controller = null;
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (string baseId in Constants.allProductIds) {
				builder.AddProduct(baseId + setUpCohort, ProductType.Consumable);
			}
			UnityPurchasing.Initialize(this, builder);
		}
	}

	public bool IsInitialized() {
		return controller != null;
	}

	public Product GetProduct(string sku) {
		return controller != null ? controller.products.WithID(sku) : null;
	}

	public void BuyProduct(string sku) {
		Product product = GetProduct(sku);
		if (product == null || !product.availableToPurchase) {
			MsgStore.HandleCantPurchase(controller == null ? "IAP is not initialized" : "Product " + sku + " is not available");
			return;
		}
		controller.InitiatePurchase(product);
	}

	// called once the server has recorded the purchase
	public void ConfirmPurchase(string sku) {
		Product product = GetProduct(sku);
		if (product != null) { controller.ConfirmPendingPurchase(product); }
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		this.controller = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error) {
		Log.InfoServer("IAP failed to initialize for price cohort " + setUpCohort + ". Reason was " + error.ToString());
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
		MsgStore.HandlePurchase(e.purchasedProduct);
		return PurchaseProcessingResult.Pending;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
		MsgStore.HandleNonPurchase(product, failureReason);
	}
}
