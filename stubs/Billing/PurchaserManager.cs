// Stand-in for the in-app purchase wrapper PurchaserManager: the store never initializes and every purchase fails unless a test pays.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PurchaserManager
{
    // Product ids of this stand-in's own; the shop's ids come from the game's data.
    public const string SMALL_DIAMOND_PACK = "small_diamond_pack";
    public const string MIDDLE_DIAMOND_PACK = "middle_diamond_pack";
    public const string LARGE_DIAMOND_PACK = "large_diamond_pack";
    public const string INCREASE_MAX_LIFE = "increase_max_life";
    public const string ALL_SHELLS_OF_SNAILS = "all_shells_of_snails";

    static PurchaserManager instance;

    public static PurchaserManager Instance { get { return instance ?? (instance = new PurchaserManager()); } }

    readonly Dictionary<string, Action<bool>> productCallbacks = new Dictionary<string, Action<bool>>();

    // Raised when the store is ready, which it never is here.
    public event Action OnInitializedHandler;

    public string GetProductPriceWithId(string productId) { return string.Empty; }

    public void GetIAPButtons() { }

    public void SwitchIAPButtonInteractable(bool interactable) { }

    // The callback hears the next purchase of that product: true when bought.
    public void ProductCallBackAdd(string productId, Action<bool> callback) { productCallbacks[productId] = callback; }

    public void BuyConsumable(string productId) { Buy(productId); }

    public void BuyNonConsumable(string productId) { Buy(productId); }

    // Nothing was ever bought, so nothing is restored.
    public void RestorePurchases() { }

    void Buy(string productId)
    {
        bool paid = BillingTestSwitch.PaymentsSucceed;
        Debug.Log("Purchase " + productId + (paid ? ": paid (test switch)" : ": failed, billing is unavailable"));
        Action<bool> callback;
        if (productId == null || !productCallbacks.TryGetValue(productId, out callback)) return;
        productCallbacks.Remove(productId);
        NextFrame.Post(() => callback(paid));
    }
}
