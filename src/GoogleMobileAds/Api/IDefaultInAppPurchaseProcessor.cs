namespace GoogleMobileAds.Api
{
    // Default interface for processing app purchases that don't have a custom type defined.
    public interface IDefaultInAppPurchaseProcessor
    {
        // Method that's called when an in-app purchase is completed.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Method used to validate purchases.
        bool IsValidPurchase(string sku);

        // Android only public key use for validating in-app purchases.
        string AndroidPublicKey { get; }
    }
}
