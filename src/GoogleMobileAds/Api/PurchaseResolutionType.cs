namespace GoogleMobileAds.Api {
  // The type of in-app purchase resolution that has occurred.
  public enum PurchaseResolutionType {
    /// <summary>
    /// Failure is zero, so an unset resolution reads as Failure.
    /// </summary>
    Failure = 0,
    Success = 1,
    Cancelled = 2,
    InvalidProduct = 3,
  }
}
