namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies native ad formats supported by the ad loader.
    /// </summary>
    public enum NativeAdType
    {
        // Specifies a custom native ad format.
        CustomTemplate
    }
}
