/*
 * Registers one non-consumable product with Unity IAP and records its purchase in PlayerPrefs.
 * Start asks UnityPurchasing to initialize with this object as the listener, and the store answers
 * through OnInitialized or OnInitializeFailed. BuyRemoveAds and RestorePurchases can act only
 * after OnInitialized has stored the controller and extension provider; before that they log and
 * return. Bought and restored transactions both arrive through ProcessPurchase.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Billing for the remove-ads product (on the "AdsCanvas" object). A bought or restored product
/// sets PlayerPrefs "remove_ads" to 1.
/// </summary>
public class IAP : MonoBehaviour, IStoreListener
{
    public const string RemoveAdsProduct = "remove_ads";

    private IStoreController storeController;
    private IExtensionProvider storeExtensions;

    void Start()
    {
        if (storeController == null)
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct(RemoveAdsProduct, ProductType.NonConsumable);
            UnityPurchasing.Initialize(this, builder);
        }
    }

    public void BuyRemoveAds()
    {
        if (storeController == null)
        {
            Debug.Log("IAP: store not initialized");
            return;
        }
        // WithID gives null for an id the store does not know, and a missing or unavailable
        // product is skipped without any log.
        Product product = storeController.products.WithID(RemoveAdsProduct);
        if (product != null && product.availableToPurchase)
        {
            storeController.InitiatePurchase(product);
        }
    }

    public void RestorePurchases()
    {
        if (storeExtensions == null)
        {
            Debug.Log("IAP: store not initialized");
            return;
        }
        // The callback only logs the outcome, because restored products come back through
        // ProcessPurchase, which sets the flag.
        storeExtensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("IAP: restore finished " + result));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeExtensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP: initialization failed " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (args.purchasedProduct.definition.id == RemoveAdsProduct)
        {
            PlayerPrefs.SetInt("remove_ads", 1);
            Debug.Log("IAP: ads removed");
        }
        // Complete is returned for every product, whatever its id, so the store records each
        // transaction as finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("IAP: purchase of " + product.definition.id + " failed: " + reason);
    }
}
