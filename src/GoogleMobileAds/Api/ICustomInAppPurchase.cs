namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The interface which defines an in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Returns the ID of the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the result of completing the in-app purchase.
        /// </summary>
        /// <param name="resolution">The result of completing the in-app purchase from interaction
        ///     with the user.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Represents resolution status values you can assign to record the a purchase resolution.
    /// Use this in the RecordResolution method.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase cannot complete because of a purchase error.
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase has successfully completed.
        /// </summary>
        Success,

        /// <summary>
        /// The purchase was cancelled before its completion.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The purchase cannot complete because of an invalid product.
        /// </summary>
        InvalidProduct
    }
}
