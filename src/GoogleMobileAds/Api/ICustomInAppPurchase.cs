namespace GoogleMobileAds.Api
{
    // Represents an unfinished in-app purchase that has been initiated by the user.
    public interface ICustomInAppPurchase
    {
        // Gets the SKU of the in-app purchase.
        string ProductId { get; }

        // Record a purchase resolution.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
