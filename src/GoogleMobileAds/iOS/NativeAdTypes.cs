using UnityEngine;

namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Flags choosing which native ad kinds to request. The default struct requests none.
    /// </summary>
    public struct NativeAdTypes
    {
        public bool CustomTemplateAd; // custom native template ad
        public bool AppInstallAd;     // app install ad
        public bool ContentAd;        // content ad
    }
}
