/*
 * Event arguments holding one settable message string, raised when an ad fails to load.
 */
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
