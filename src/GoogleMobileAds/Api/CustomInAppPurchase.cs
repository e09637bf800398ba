namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the resolution of the ICustomInAppPurchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is the first member, so a default PurchaseResolutionType reads as Failure.
        /// Cancelled keeps user cancellation apart from failure.
        /// </summary>
        Failure, // Purchase resulted in failure.

        Success, // Purchase resulted in success.

        Cancelled, // Purchase was cancelled by the user.

        InvalidProduct, // Product was invalid.
    }

    /// <summary>
    /// Represents a custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Product id of the object implementing this interface.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the custom in app purchase.
        /// </summary>
        /// <param name="resolution">The resolution of the custom InAppPurchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
