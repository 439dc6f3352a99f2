// Stand-in for Stan's Assets iOS Native: StoreKit purchases; there is no App Store here, so every purchase starts and then ends Failed with an error (never Purchased).
using System;
using UnityEngine;

public enum InAppPurchaseState { Purchased, Restored, Deferred, Failed }

public class IOSStoreKitResult : SA.Common.Models.Result
{
    public string ProductIdentifier { get; private set; }
    public InAppPurchaseState State { get; private set; }
    public string Receipt { get; private set; }

    public IOSStoreKitResult(string productIdentifier, SA.Common.Models.Error error) : base(error)
    {
        ProductIdentifier = productIdentifier;
        State = InAppPurchaseState.Failed;
        // Receipt is always empty in this stub, unlike iOS Native, where a purchased transaction
        // carries its App Store receipt.
        Receipt = string.Empty;
    }
}

public class IOSInAppPurchaseManager
{
    public const int StoreUnavailable = 1;
    static IOSInAppPurchaseManager instance;
    public static IOSInAppPurchaseManager Instance { get { return instance ?? (instance = new IOSInAppPurchaseManager()); } }

    public static event Action<string> OnTransactionStarted;
    public static event Action<IOSStoreKitResult> OnTransactionComplete;

    public void LoadStore(bool forceLoad)
    {
        // This stub only logs, unlike iOS Native, which requests the products from the App Store.
        ISN_Logger.Log("StoreKit is not available on this platform; the store has no products");
    }

    public void BuyProduct(string productId)
    {
        var error = new SA.Common.Models.Error(StoreUnavailable, "StoreKit is not available on this platform: " + productId + " can't be bought");
        ISN_Dispatcher.Post(() =>
        {
            OnTransactionStarted?.Invoke(productId);
            ISN_Dispatcher.Post(() => OnTransactionComplete?.Invoke(new IOSStoreKitResult(productId, error)));
        });
    }
}

public static class ISN_Logger
{
    public static void Log(string message) { Debug.Log("ISN: " + message); }
}

public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message) { Debug.Log("ISN popup (no native UI here): " + title + ": " + message); }
}
