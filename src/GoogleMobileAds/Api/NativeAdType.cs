using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Type of ad with a custom native template.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// As the only member, this is also the default value.
        /// </summary>
        CustomTemplate,
    }
}
