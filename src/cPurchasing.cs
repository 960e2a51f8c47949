/*
 * Wraps Unity IAP in a single instance that registers the ruby and package products and passes
 * purchase results to the shop. The constructor starts store setup, and OnInitialized keeps the
 * controller that price lookups and purchases need. ProcessPurchase grants a package or rubies by
 * product id, then shows the shop's completion popup.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases through Unity IAP: the five ruby products grant the rubies their id names and
/// the three packages are the shop's packs, in order. Made on first use.
/// </summary>
public class cPurchasing : IStoreListener
{
    static cPurchasing _inst;
    IStoreController _controller;
    static readonly string[] _packs = { "superm_package_999", "superm_package_2999", "superm_package_4999" };
    const string _ruby = "superm_ruby_";

    public static cPurchasing _GetInst()
    {
        if (_inst == null)
        {
            // Building the instance calls UnityPurchasing.Initialize, so the first _GetInst call
            // starts the store setup.
            _inst = new cPurchasing();
        }
        return _inst;
    }

    cPurchasing()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string id in new string[] { "100", "525", "1100", "6000", "12500" })
            builder.AddProduct(_ruby + id, ProductType.Consumable);
        foreach (string id in _packs)
            builder.AddProduct(id, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// The store's price text for a product, empty until the store is ready.
    /// </summary>
    public string _GetStoreController(string productId)
    {
        if (_controller == null || _controller.products.WithID(productId) == null)
            return string.Empty;
        return _controller.products.WithID(productId).metadata.localizedPriceString;
    }

    public void BuyProductID(string productId)
    {
        // Until OnInitialized has stored the controller, a buy request shows the shop's fail
        // popup.
        if (_controller == null)
        {
            cManagerMainScene._GetInst()._shopManager._PopupFail();
            return;
        }
        _controller.InitiatePurchase(productId);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _controller = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Purchasing init failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string id = e.purchasedProduct.definition.id;
        // IndexOf gives -1 for any id not in _packs, and that id is then read as a ruby product.
        int pack = System.Array.IndexOf(_packs, id);
        if (pack >= 0)
            cManagerMainScene._GetInst()._shopManager._Packs[pack]._PackBuy();
        else
            cRoot._GetInst()._SetRuby(int.Parse(id.Substring(_ruby.Length)));
        cManagerMainScene._GetInst()._shopManager._PopupComPlate();
        // Complete tells Unity IAP the grant is finished, so the purchase is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        cManagerMainScene._GetInst()._shopManager._PopupFail();
    }
}
