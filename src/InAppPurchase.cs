/*
 * Sets up Unity purchasing with the four coin packs as consumables on Start and keeps the
 * controller and extensions once the store reports it is ready. A purchase request stores the
 * product it was given. When the store processes a purchase with the same id, the success event
 * fires with that product, and failed purchases fire the fail event. Until initialization
 * completes, purchase requests do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchase : MonoBehaviour, IStoreListener
{
    private IStoreController controller;
    private IExtensionProvider extensions;
    ConfigurationBuilder builder;
    private InAppProduct inAppProduct;
    public static event Action<InAppProduct> OnPurchaseSuccess;
    public static event Action OnPurchaseFail;
   
    void Start()
    {
        Init();
    }
    void Init()
    {
        builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(Constant.COIN_100, ProductType.Consumable);
        builder.AddProduct(Constant.COIN_400, ProductType.Consumable);
        builder.AddProduct(Constant.COIN_700, ProductType.Consumable);
        builder.AddProduct(Constant.COIN_1000, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    #region Interface Implementation

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }

    /// <summary>
    /// The product is stored before the store is asked because ProcessPurchase compares the
    /// purchased id against it later. An unknown id, or a product not available to purchase, starts
    /// nothing and raises no event.
    /// </summary>
    public void OnPurchaseClicked(InAppProduct inAppProduct)
    {
        this.inAppProduct = inAppProduct;
        try
        {
            if (IsInitialized())
            {
                Product product = controller.products.WithID(inAppProduct.itemId);
                if (product != null && product.availableToPurchase)
                {
                    //User buy the product
                    controller.InitiatePurchase(product);
                }
                else
                {

                }
            }
            else
            {
            }
        }
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }

    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The ids are compared ordinally. A purchase whose id differs from the last requested one
        // raises no event but is still returned as Complete, which finishes that transaction with
        // the store.
        if (inAppProduct.itemId != null && string.Equals(args.purchasedProduct.definition.id, inAppProduct.itemId, StringComparison.Ordinal))
        {
            if (OnPurchaseSuccess != null)
            {
                OnPurchaseSuccess(inAppProduct);
            }
        }
        else
        {
        }

        return PurchaseProcessingResult.Complete;
    }



    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        if (p == PurchaseFailureReason.PurchasingUnavailable)
        {
        }

        if (OnPurchaseFail != null)
        {
            OnPurchaseFail();
        }
    }

    /// <summary>
    /// Restore runs only on Apple platforms after initialization, and the result passed to the
    /// callback is not used.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {

            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {

            IAppleExtensions apple = extensions.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((bool result) => {



                return;
            });
        }
        else
        {

        }
    }
    private bool IsInitialized()
    {
        return controller != null && extensions != null;
    }


    #endregion
}
