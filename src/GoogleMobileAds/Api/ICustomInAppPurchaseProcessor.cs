namespace GoogleMobileAds.Api
{
    // Interface used to implement a custom type of in-app purchase.
    public interface ICustomInAppPurchaseProcessor
    {
        // Method called when an in-app purchase needs processing.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
