namespace GoogleMobileAds.Api
{
    // Represents an in-app purchase that needs to be completed by the IAP Mediation Adapter.
    public interface IInAppPurchaseResult
    {
        // Gets the product Id of the in-app purchase.
        string ProductId { get; }

        // Finish the in-app purchase. For a consumable in-app purchase item, this
        // means the in-app purchase item should now be made available again to the
        // user for repurchase. For a non-consumable in-app purchase item, this
        // means the in-app purchase action is completed and the user has obtained
        // the item.
        void FinishPurchase();
    }
}
