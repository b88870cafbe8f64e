/*
 * Event arguments that pass one settable CustomNativeTemplateAd instance to event handlers.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
