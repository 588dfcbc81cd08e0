namespace GoogleMobileAds.Api
{
    // Enumerates different ad positions.
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    /// Native template IDs.
    public enum NativeAdType
    {
        /// <summary>
        /// The only native ad type here is a custom template.
        /// </summary>
        CustomTemplate
    }
}
