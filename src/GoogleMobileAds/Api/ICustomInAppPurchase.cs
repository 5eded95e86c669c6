/*
 * A purchase that exposes its product ID and records its resolution.
 */
namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase
    {
        void RecordResolution(PurchaseResolutionType resolution);
        string ProductId { get; }
    }
}
