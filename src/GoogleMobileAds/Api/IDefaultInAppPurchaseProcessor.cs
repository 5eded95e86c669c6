/*
 * Default purchase handling: it validates SKUs, supplies the Android public key and completes the
 * results.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public interface IDefaultInAppPurchaseProcessor
    {
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
    }
}
